/*
 * xUnit tests for the CeData layer, run against real mobile database files. They cover the file
 * lifecycle, connection events, single and batched commands with and without transactions, typed
 * query results, the parameter queue, the catalog helpers, and DataSet select and update.
 * Ortak.YeniDb hands each test a database together with its file path. The SQL Server class is
 * checked only without a reachable server, for the errors it raises.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using Telvenor.CeData;
using Xunit;

namespace Telvenor.Tests
{
    public class CeDataTests
    {
        /// <summary>
        /// Counts rows by loading the whole table into a DataTable. The table name is concatenated
        /// in unquoted, so it must be a plain identifier.
        /// </summary>
        private static int Say(CeVeriTabanı Db, string Tablo)
        {
            return Db.TableDataTable("select * from " + Tablo).Rows.Count;
        }

        [Fact]
        public void D1_MobilVeritabaniDosyasi()
        {
            // Only a path inside a new folder; no file exists there yet.
            string Dosya = Path.Combine(Ortak.YeniKlasor(), "Mobil.sdf");
            CeVeriTabanı Db = new CeVeriTabanı("Data Source=" + Dosya);
            // For a missing file DbKontrol answers false, and Ac throws instead of creating the
            // file, as the File.Exists check after it confirms.
            Assert.False(Db.DbKontrol());
            Assert.ThrowsAny<Exception>(() => Db.Ac());
            Assert.False(File.Exists(Dosya));
            Db.DbOlustur(Dosya);
            Assert.True(File.Exists(Dosya));
            // DbOlustur refuses to overwrite a file that already exists.
            Assert.ThrowsAny<Exception>(() => Db.DbOlustur(Dosya));
            Db.Komut(new[] { "create table Cari (Kod nvarchar(10))", "insert into Cari values ('C1')" });
            // Once the table and row exist, DbKontrol reports the file as a valid database.
            Assert.True(Db.DbKontrol());
            // Repair and shrink must keep the data: the single inserted row is still counted
            // afterwards.
            Db.DbOnar();
            Db.DbShrink(Dosya);
            Assert.Equal(1, Say(Db, "Cari"));
            Db.Kapat();
            // DbKaldir deletes the database file, which the next assert checks. The connection is
            // closed before it.
            Db.DbKaldir();
            Assert.False(File.Exists(Dosya));

            // A file that exists but is only plain text still makes DbKontrol return false rather
            // than throw.
            File.WriteAllText(Dosya, "bu bir veritabanı değil, yalnızca düz metin olan bir dosyadır");
            Assert.False(Db.DbKontrol());
        }

        [Fact]
        public void D2_BaglantiVeOlaylar()
        {
            string Dosya;
            Ortak.YeniDb(out Dosya);
            // The true argument opens the connection in the constructor. The one-argument form
            // below starts closed.
            Assert.True(new CeVeriTabanı("Data Source=" + Dosya, true).BağlantıDurumu);
            CeVeriTabanı Db = new CeVeriTabanı("Data Source=" + Dosya);
            // Each event appends its name, so the final list pins down the order in which the
            // calls raise them.
            List<string> Olaylar = new List<string>();
            Db.BağlantıSağlandı += (s, e) => Olaylar.Add("Sağlandı");
            Db.BağlantıKoptu += (s, e) => Olaylar.Add("Koptu");
            Db.IslemBasladı += (s, e) => Olaylar.Add("Basladı");
            Db.IslemTamamlandı += (s, e) => Olaylar.Add("Tamamlandı");
            Db.HataOlustu += (s, e) => Olaylar.Add("Hata");
            Assert.False(Db.BağlantıDurumu);
            Db.Ac();
            Assert.True(Db.BağlantıDurumu);
            Assert.Equal(Dosya, Db.DataBaseName);
            Assert.Equal(ConnectionState.Open, Db.DbConnection.State);
            Db.Komut("create table Cari (Kod nvarchar(10))");
            // A failing command raises Basladı and then Hata, but not Tamamlandı, and the
            // exception still reaches the caller.
            Assert.ThrowsAny<Exception>(() => Db.Komut("insert into Yok values (1)"));
            Db.Kapat();
            Db.Kapat();
            // Ac gives Sağlandı, the create gives Basladı and Tamamlandı, the bad insert gives
            // Basladı and Hata, and the two Kapat calls give a single Koptu between them.
            Assert.Equal(new[] { "Sağlandı", "Basladı", "Tamamlandı", "Basladı", "Hata", "Koptu" }, Olaylar);
            
        }

        [Fact]
        public void D3_KomutlarVeGeriAlma()
        {
            string Dosya;
            CeVeriTabanı Db = Ortak.YeniDb(out Dosya);
            // Kod is the primary key, so inserting '1' a second time fails.
            Db.Komut("create table Cari (Kod nvarchar(10) not null primary key)");
            Db.Komut(new[] { "insert into Cari values ('1')", "insert into Cari values ('2')" });
            // The true argument runs even a single command inside a transaction.
            Db.Komut("insert into Cari values ('3')", true);
            Assert.Equal(3, Say(Db, "Cari"));

            // In transaction mode the duplicate key also undoes the '4' insert, so the count stays
            // at 3. The failure comes back as a plain Exception whose message contains Transaction
            // Hatası!.
            Exception Hata = Assert.Throws<Exception>(() => Db.Komut(new[] { "insert into Cari values ('4')", "insert into Cari values ('1')" }, true));
            Assert.Contains("Transaction Hatası!", Hata.Message);
            Assert.Equal(3, Say(Db, "Cari"));

            // Without a transaction the first statement stays when the second fails. So '4' is
            // kept and the count rises to 4.
            Assert.Throws<Exception>(() => Db.Komut(new[] { "insert into Cari values ('4')", "insert into Cari values ('1')" }, false));
            Assert.Equal(4, Say(Db, "Cari"));
            // A null batch in transaction mode fails with a plain Exception. Without a transaction
            // any exception type is accepted.
            Assert.Throws<Exception>(() => Db.Komut((string[])null, true));
            Assert.ThrowsAny<Exception>(() => Db.Komut((string[])null));
        }

        [Fact]
        public void D4_SorgularTipleriyleDoner()
        {
            string Dosya;
            CeVeriTabanı Db = Ortak.YeniDb(out Dosya);
            // There is one column per type, to check how each type comes back. ID is an identity
            // column, so the two inserts get 1 and 2.
            Db.Komut("create table Cari ([Kod] nvarchar(10) not null, [Ad] nvarchar (MAX) null, [Aktif] bit null, [Tarih] datetime null, [Bakiye] money null, [Oran] float null, [Resim] image null, ID int identity(1,1) primary key)");
            DateTime Tarih = new DateTime(2008, 5, 17, 10, 30, 0);
            // The date goes into the SQL text through DateTime.ToString under the current culture.
            // The round trip only holds if the database parses that same format.
            Db.Komut("insert into Cari ([Kod],[Ad],[Aktif],[Tarih],[Bakiye],[Oran]) values ('C1','Ýþçi','1','" + Tarih + "','12.5','0.25')");
            Db.Komut("insert into Cari ([Kod]) values ('C2')");

            DataTable Tablo = Db.TableDataTable("select * from Cari order by Kod");
            // bit comes back as bool, money as decimal and float as double. The identity values
            // below arrive as long.
            Assert.Equal(true, Tablo.Rows[0]["Aktif"]);
            Assert.Equal(Tarih, Tablo.Rows[0]["Tarih"]);
            Assert.Equal(12.5m, Tablo.Rows[0]["Bakiye"]);
            Assert.Equal(0.25, Tablo.Rows[0]["Oran"]);
            Assert.Equal(new object[] { 1L, 2L }, new[] { Tablo.Rows[0]["ID"], Tablo.Rows[1]["ID"] });
            // A column left out of the insert reads back as DBNull.Value, not null.
            Assert.Equal(DBNull.Value, Tablo.Rows[1]["Ad"]);
            // With the true argument the text is returned lower-cased; the stored capital first
            // letter comes back small.
            Assert.Equal("ýþçi", Db.TableDataTable("select Ad from Cari where Kod = 'C1'", true).Rows[0]["Ad"]);

            DataTable[] Tablolar = Db.TableDataTable(new[] { "select Kod from Cari", "select Kod from Cari where Kod = 'C2'" });
            Assert.Equal(2, Tablolar[0].Rows.Count);
            Assert.Equal(1, Tablolar[1].Rows.Count);
            // An empty batch of queries yields null rather than an empty array.
            Assert.Null(Db.TableDataTable(new string[0]));

            // TableDataSource returns an open reader, and the test closes it itself.
            SqlCeDataReader Okuyucu = Db.TableDataSource("select Kod from Cari order by Kod");
            Assert.True(Okuyucu.Read());
            Assert.Equal("C1", Okuyucu.GetValue(0));
            Okuyucu.Close();

            // The Bitmap goes into the parameter queue. The next Komut uses the queue and then
            // clears it.
            Db.Procedure.YeniParametre("@Resim", SqlDbType.Image, new Bitmap(5, 3));
            Db.Komut("update Cari set Resim = @Resim where Kod = 'C1'");
            Assert.NotEmpty(Db.TableDataByteArray("select Resim from Cari where Kod = 'C1'"));
            Assert.Equal(new Size(5, 3), Db.TableDataImage("select Resim from Cari where Kod = 'C1'").Size);
            // For a null image, both the byte reader and the image reader return null instead of
            // throwing.
            Assert.Null(Db.TableDataByteArray("select Resim from Cari where Kod = 'C2'"));
            Assert.Null(Db.TableDataImage("select Resim from Cari where Kod = 'C2'"));
        }

        [Fact]
        public void D5_ParametreKuyrugu()
        {
            string Dosya;
            CeVeriTabanı Db = Ortak.YeniDb(out Dosya);
            Db.Komut("create table Cari (Kod nvarchar(10), Adet int)");
            // Procedure is the parameter queue used by every command run on this Db.
            CeVeriTabanıProcedureValues Pro = Db.Procedure;
            Pro.YeniParametre("@Kod", SqlDbType.NVarChar, 10, "C1");
            // The Output direction and the value 3 are kept as given. Parametre looks entries up
            // either by name or by position.
            Pro.YeniParametre("@Adet", SqlDbType.Int, ParameterDirection.Output, 3);
            Assert.Equal(2, Pro.ParametrelerAdet);
            Assert.Equal("C1", Pro.Parametre("@Kod").ParametreDeğeri);
            Assert.Equal(3, Pro.Parametre(1).ParametreDeğeri);
            Assert.Equal("C1", Pro.ParameterCollection()["@Kod"].Value);
            // The overload that takes a name and a command type still carries the Output direction
            // into the built collection.
            Assert.Equal(ParameterDirection.Output, Pro.ParameterCollection("x", CommandType.Text)["@Adet"].Direction);
            // ParametreOutputKalsın drops every non-output entry, which leaves @Adet at position
            // 0.
            Pro.ParametreOutputKalsın();
            Assert.Equal("@Adet", Pro.Parametre(0).ParametreAdı);
            Pro.ParametreSil("@Adet");
            Assert.Equal(0, Pro.ParametrelerAdet);
            // Removing by index from an empty queue throws a plain Exception, and so does asking
            // for a name that is not there.
            Assert.Throws<Exception>(() => Pro.ParametreSil(0));
            Assert.Throws<Exception>(() => Pro.Parametre("@Yok", SqlDbType.Int));

            Pro.YeniParametre("@Kod", SqlDbType.NVarChar, "C2");
            // By default the queue empties itself once a command has run.
            Db.Komut("insert into Cari (Kod) values (@Kod)");
            Assert.Equal(0, Pro.ParametrelerAdet);
            Pro.YeniParametre("@Kod", SqlDbType.NVarChar, "C2");
            // With İşlemdenSonraTemizle false the parameter survives the query, so the count stays
            // at 1.
            Pro.İşlemdenSonraTemizle = false;
            Assert.Equal(1, Db.TableDataTable("select Kod from Cari where Kod = @Kod").Rows.Count);
            Assert.Equal(1, Pro.ParametrelerAdet);
            // ClassTemizle puts the clearing flag back to true and the procedure name back to
            // empty.
            Pro.ClassTemizle();
            Assert.True(Pro.İşlemdenSonraTemizle);
            Assert.Equal("", Pro.Procedureİsmi);

            // VeriTabanıProcedureValues is the SQL Server counterpart. It is checked without a
            // connection, only for how it fills an SqlCommand.
            VeriTabanıProcedureValues Ikiz = new VeriTabanıProcedureValues();
            Ikiz.YeniParametre("@Kod", SqlDbType.NVarChar, 10, "C1");
            Ikiz.YeniParametre("@Adet", SqlDbType.Int, ParameterDirection.Output, 3);
            Ikiz.YeniParametre("@Tutar", SqlDbType.Float, 2.5);
            // ParametreCommand copies all three entries into the command, keeping the size of 10
            // and the Output direction.
            SqlCommand Komut = Ikiz.ParametreCommand(new SqlCommand("insert"));
            Assert.Equal(3, Komut.Parameters.Count);
            Assert.Equal(10, Komut.Parameters["@Kod"].Size);
            Assert.Equal(ParameterDirection.Output, Komut.Parameters["@Adet"].Direction);
            Assert.Equal(3, Ikiz.ParameterCollection().Count);
            Ikiz.ParametreOutputKalsın();
            Assert.Equal("@Adet", Ikiz.Parametre(0).ParametreAdı);
            Ikiz.ParametreSil(0);
            // ParametreSil(0) already removed @Adet, so removing it again by name throws.
            Assert.Throws<Exception>(() => Ikiz.ParametreSil("@Adet"));
            Ikiz.ClassTemizle();
            // ClassTemizle also empties the queue, so the collection it builds has no entries.
            Assert.Equal(0, Ikiz.ParameterCollection("x", CommandType.Text).Count);
        }

        [Fact]
        public void D6_MobilVeritabaniProcedureReddeder()
        {
            string Dosya;
            CeVeriTabanı Db = Ortak.YeniDb(out Dosya);
            Db.Procedure.Procedureİsmi = "sp_Cari";
            // The mobile database has no stored procedures, so KomutProcedure throws
            // NotSupportedException even when a name is set.
            Assert.Throws<NotSupportedException>(() => Db.KomutProcedure());
        }

        [Fact]
        public void D7_Katalog()
        {
            string Dosya;
            CeVeriTabanı Db = Ortak.YeniDb(out Dosya);
            Db.Komut(new[] { "create table Stok ([Kod] nvarchar(10))", "create table Cari ([Kod] nvarchar(10), [Aktif] bit null, [ID] bigint not null identity (1,1))" });
            DataTable Tablolar = Db.DbTables();
            // Stok was created first, but Cari is listed first, so the rows come back ordered by
            // name.
            Assert.Equal(new[] { "Cari", "Stok" }, new[] { Tablolar.Rows[0]["name"], Tablolar.Rows[1]["name"] });
            Assert.True(Db.DbTableControl("Cari"));
            Assert.False(Db.DbTableControl("Yok"));
            Assert.True(Db.DbTableColumnControl("Cari", "Aktif"));
            Assert.False(Db.DbTableColumnControl("Stok", "Aktif"));
            Assert.True(Db.DbTableColumnControl("Cari", "Aktif", "bit"));
            // The type check compares the base type name, so an nvarchar(10) column matches
            // "nvarchar" without its length.
            Assert.True(Db.DbTableColumnControl("Cari", "Kod", "nvarchar"));
            Assert.False(Db.DbTableColumnControl("Cari", "Aktif", "int"));
            DataTable Kolonlar = Db.DbTableColumns("Cari");
            Assert.Equal(3, Kolonlar.Rows.Count);
            // Aktif comes first even though Kod was created first.
            Assert.Equal("Aktif", Kolonlar.Rows[0]["name"]);
        }

        [Fact]
        public void D8_DataSetYardimcilari()
        {
            string Dosya;
            CeVeriTabanı Db = Ortak.YeniDb(out Dosya);
            Db.Komut(new[] { "create table Cari (Kod nvarchar(10) primary key, Bakiye float)", "insert into Cari values ('C1', 5)", "insert into Cari values ('C2', 7)", "insert into Cari values ('C3', 1)" });
            DataTable Tablo = Db.TableDataTable("select * from Cari");
            // DsSelect below finds the table by this name.
            Tablo.TableName = "Table";
            // AcceptChanges marks the loaded rows as unchanged, so only the edit and the delete
            // below count as changes for DsUpdate.
            Tablo.AcceptChanges();
            DataSet Ds = new DataSet();
            Ds.Tables.Add(Tablo);

            // The filter Bakiye > 2 keeps C1 (5) and C2 (7), and the descending sort puts C2
            // first.
            DataTable Secilen = Db.DsSelect(Ds, "Table", "Bakiye > 2", "Bakiye DESC");
            Assert.Equal("C2", Secilen.Rows[0]["Kod"]);
            Assert.Equal(2, Secilen.Rows.Count);
            // An empty filter keeps all three rows, and the ascending sort on Bakiye puts C3 (1)
            // first.
            Assert.Equal("C3", Db.DtSelect(Tablo, "", "Bakiye").Rows[0]["Kod"]);

            Tablo.Rows[0]["Bakiye"] = 50.0;
            Tablo.Rows[2].Delete();
            // DsUpdate writes the edited first row and the deleted third row back to the file. Two
            // rows remain, and C1, first by Kod, now holds 50.
            Db.DsUpdate("select * from Cari", Ds);
            DataTable Sonra = Db.TableDataTable("select * from Cari order by Kod");
            Assert.Equal(2, Sonra.Rows.Count);
            Assert.Equal(50.0, Sonra.Rows[0]["Bakiye"]);
        }

        [Fact]
        public void D9_SqlServerVeritabaniSunucusuzHataVerir()
        {
            // Port 1 with a two-second timeout leaves no server to answer, so every call below
            // fails.
            VeriTabanı Db = new VeriTabanı("Data Source=localhost,1;Initial Catalog=Firma;User ID=sa;password=x;Connection Timeout=2;");
            Exception Hata = Assert.Throws<Exception>(() => Db.Komut((string[])null, true));
            Assert.Contains("SqlCommand null olamaz!", Hata.Message);
            // A null batch is reported as "SqlCommand null olamaz!", while a valid batch that
            // cannot connect surfaces under Transaction Hatası!.
            Assert.Contains("Transaction Hatası!", Assert.Throws<Exception>(() => Db.Komut(new[] { "select 1" }, true)).Message);
            Assert.ThrowsAny<Exception>(() => Db.TableDataTable("select 1"));
            Assert.ThrowsAny<Exception>(() => Db.DbViewControl("vCari"));
        }

        [Fact]
        public void D10_IzKaydiKomutlaTarihlenir()
        {
            DataTrace Iz = new DataTrace();
            Iz.Tarih = new DateTime(2008, 1, 1);
            Iz.SqlKomut = "select 1";
            // Setting SqlKomut stamps Tarih again with a later time, replacing the value set just
            // before it.
            Assert.True(Iz.Tarih > new DateTime(2008, 1, 1));
        }
    }
}
