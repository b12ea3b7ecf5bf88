// Stand-in for DataBaseIslemleri, the generated client of the company's web service that runs SQL
// on the server's databases (TelvenorFirma's Web mode). The server can't be had, so each call runs
// on the database file that firmaDatabase names, through the SQL Server Compact replacement.
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace Telvenor.CeClass.DataBaseIslemleri
{
    public class DataBaseIslemleri
    {
        private string url;

        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        public void DbKomut(int dataTuru, string firmaDatabase, string subeKodu, string kullanici, string sifre, string sqlCommand)
        {
            DbKomut_(dataTuru, firmaDatabase, subeKodu, kullanici, sifre, new string[] { sqlCommand }, false);
        }

        /// <summary>
        /// With transaction, a failing command leaves none written: the connection closes uncommitted.
        /// </summary>
        public void DbKomut_(int dataTuru, string firmaDatabase, string subeKodu, string kullanici, string sifre, string[] sqlCommand, bool transaction)
        {
            using (SqlCeConnection Baglanti = Ac(firmaDatabase))
            {
                SqlCeCommand Komut = Baglanti.CreateCommand();
                if (transaction) Komut.Transaction = Baglanti.BeginTransaction();
                for (int i = 0; i < sqlCommand.Length; i++)
                {
                    Komut.CommandText = sqlCommand[i];
                    Komut.ExecuteNonQuery();
                }
                if (transaction) Komut.Transaction.Commit();
            }
        }

        public DataTable DbTableDataTable(int dataTuru, string firmaDatabase, string subeKodu, string kullanici, string sifre, string sqlCommand)
        {
            using (SqlCeConnection Baglanti = Ac(firmaDatabase))
            {
                SqlCeCommand Komut = Baglanti.CreateCommand();
                Komut.CommandText = sqlCommand;
                using (SqlCeDataReader Okuyucu = Komut.ExecuteReader())
                {
                    DataTable Tablo = new DataTable();
                    foreach (DataRow Kolon in Okuyucu.GetSchemaTable().Rows)
                        Tablo.Columns.Add((string)Kolon["ColumnName"], (Type)Kolon["DataType"]);
                    while (Okuyucu.Read())
                    {
                        DataRow Satir = Tablo.NewRow();
                        for (int i = 0; i < Okuyucu.FieldCount; i++)
                            Satir[i] = Okuyucu.GetValue(i);
                        Tablo.Rows.Add(Satir);
                    }
                    return Tablo;
                }
            }
        }

        /// <summary>
        /// The values of veriListesi are bound in order to the command's "?" parameters; the first
        /// value of the result comes back as text.
        /// </summary>
        public string DbKomutProcedure(int dataTuru, string firmaDatabase, string subeKodu, string kullanici, string sifre, string sqlCommand, string[] veriListesi)
        {
            using (SqlCeConnection Baglanti = Ac(firmaDatabase))
            {
                SqlCeCommand Komut = Baglanti.CreateCommand();
                Komut.CommandText = sqlCommand;
                for (int i = 0; i < veriListesi.Length; i++)
                    Komut.Parameters.AddWithValue(null, veriListesi[i]);
                return Convert.ToString(Komut.ExecuteScalar());
            }
        }

        private static SqlCeConnection Ac(string firmaDatabase)
        {
            SqlCeConnection Baglanti = new SqlCeConnection("Data Source=" + firmaDatabase);
            Baglanti.Open();
            return Baglanti;
        }
    }
}
