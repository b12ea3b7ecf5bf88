using System;
using System.Data;
using System.Data.SqlClient;
using Telvenor.CeOrtak;

namespace Telvenor.CeData
{
    /// <summary>
    ///     SQL Server veritabanı sınıfı (CeVeriTabanı'nın SQL Server karşılığı)
    /// </summary>
    public class VeriTabanı
    {
        #region Değişkenler

        private SqlConnection sqlConn;
        private SqlCommand sqlComm;

        #endregion

        #region Constructorlar

        /// <summary>
        ///     Bağlantı stringi ile oluşturur; bağlantı Ac ile ya da ilk komutla açılır.
        /// </summary>
        public VeriTabanı(string Con)
        {
            sqlConn = new SqlConnection(Con);
        }

        #endregion

        #region Metodlar

        /// <summary>
        /// Veritabanı bağlantısı açar
        /// </summary>
        public void Ac()
        {
            if (sqlConn.State == ConnectionState.Broken) sqlConn.Close();
            if (sqlConn.State == ConnectionState.Closed) sqlConn.Open();
        }

        /// <summary>
        ///     SqlCommand çalışır.
        /// </summary>
        /// <param name="SqlCommand">Çalışacak Sql Command</param>
        public void Komut(string SqlCommand)
        {
            try
            {
                this.Ac(); //Bağlantı kapalı ise bağlantı aç
                sqlComm = sqlConn.CreateCommand(); //Yeni Command oluştur
                sqlComm.CommandText = SqlCommand; //Gelen commandı yükle
                sqlComm.ExecuteNonQuery(); //Çalıştır
            }
            catch (SqlException ex)
            {
                throw new Exception(ex.Errors[0].Message);
            }
        }

        /// <summary>
        /// String Dizi elemanlarındaki komutları çalıştırır; Transaction ise hepsi ya da hiçbiri yazılır.
        /// </summary>
        /// <param name="SqlCommand">Çalışacak komutlar</param>
        /// <param name="Transaction">Transaction(true false)</param>
        public void Komut(string[] SqlCommand, bool Transaction)
        {
            SqlTransaction sqlTrans = null;
            try
            {
                if (SqlCommand == null) throw new Exception("SqlCommand null olamaz!");
                this.Ac(); //Bağlantı kapalı ise bağlantı aç

                sqlComm = sqlConn.CreateCommand(); //Yeni Command oluştur
                if (Transaction) //Transaction varsa başlat
                {
                    sqlTrans = sqlConn.BeginTransaction();
                    sqlComm.Transaction = sqlTrans;
                }
                for (Int32 i = 0; i < SqlCommand.Length; i++)
                {
                    sqlComm.CommandText = SqlCommand[i]; //Gelen commandı yükle
                    sqlComm.ExecuteNonQuery(); //Çalıştır
                }
                if (Transaction) sqlTrans.Commit();//Transactionı kapat
            }
            catch (Exception ex)
            {
                String Rollback = "";
                if (sqlTrans != null)//Transaction Hatası varsa
                {
                    try
                    {
                        sqlTrans.Rollback(); //Eğer işlem var ise tekrar at
                    }
                    catch (Exception ex2)
                    {
                        Rollback = ex2.Message;
                    }
                }
                throw new Exception(ex.Message + " \r\nTransaction Hatası!\r\n" + Rollback);
            }
        }

        /// <summary>
        ///     SqlCommand çalışır. Tabloyu dataReader olarak verir; okuyucuyu çağıran kapatır.
        /// </summary>
        /// <param name="SqlCommand">Çalışacak Sql Command</param>
        public SqlDataReader TableDataSource(string SqlCommand)
        {
            this.Ac(); //Bağlantı kapalı ise bağlantı aç
            sqlComm = sqlConn.CreateCommand(); //Yeni Command oluştur
            sqlComm.CommandText = SqlCommand; //Gelen commandı yükle
            return sqlComm.ExecuteReader(); //Çalıştır
        }

        /// <summary>
        ///     SqlCommand çalışır. Tabloyu datatable olarak verir
        /// </summary>
        /// <param name="SqlCommand">Çalışacak Sql Command</param>
        public DataTable TableDataTable(string SqlCommand)
        {
            return TableDataTable(SqlCommand, false);
        }

        /// <summary>
        ///     SqlCommand çalışır. Tabloyu datatable olarak verir
        /// </summary>
        /// <param name="SqlCommand">Çalışacak Sql Command</param>
        /// <param name="TrCevir">Metin alanları Netsis karakterlerinden Türkçeye çevrilir</param>
        public DataTable TableDataTable(string SqlCommand, Boolean TrCevir)
        {
            try
            {
                using (SqlDataReader _sqlRead = this.TableDataSource(SqlCommand))
                {
                    return AlpConvert.ReaderToDataTable(_sqlRead, TrCevir); //Çıktıyı datatable a geçir
                }
            }
            catch (SqlException ex)
            {
                throw new Exception(ex.Errors[0].Message);
            }
        }

        /// <summary>
        /// View kontrolü yapar
        /// </summary>
        /// <param name="ViewName">View İsmi</param>
        /// <returns>View var ise True yok ise False</returns>
        public Boolean DbViewControl(String ViewName)
        {
            this.Ac(); //Bağlantı kapalı ise bağlantı aç
            sqlComm = sqlConn.CreateCommand(); //Yeni Command oluştur
            sqlComm.CommandText = "select TABLE_NAME from INFORMATION_SCHEMA.VIEWS where TABLE_NAME = @ViewName";
            sqlComm.Parameters.AddWithValue("@ViewName", (object)ViewName ?? DBNull.Value);
            return sqlComm.ExecuteScalar() != null;
        }

        #endregion
    }
}
