/*
 * Exercises the Telvenor data layer through xUnit facts. A TelvenorFirma holds the connection
 * strings and sends DBKomut and DBTableDataTable to a destination chosen by its BaglantiTip. A
 * TelvenorClass built from TelvenorObject field definitions creates or widens its table through
 * DbUpdate and writes rows through KayıtYeni. Class definitions also round-trip through XmlKaydet
 * and XmlYukle. The helpers Alan, CariSinifi and Yaz give most facts the same five-field Cari
 * layout, and each fact runs DbUpdate or opens a compact database before it writes rows.
 */
using System;
using System.Data;
using System.IO;
using TelroBex;
using Telvenor.CeClass;
using Telvenor.CeData;
using Xunit;

namespace Telvenor.Tests
{
    public class TelvenorTests
    {
        /// <summary>
        /// Builds one field definition whose object name and column name are the same text, so
        /// AlpObject lookups by name and the SQL column names stay in step; the column length is
        /// fixed at 50 whatever the type.
        /// </summary>
        private static TelvenorObject Alan(string Ad, TelvenorObjectTip Tip, TelvenorDBType DbTip, bool Primary)
        {
            TelvenorObject Alan = new TelvenorObject();
            Alan.ObjectName = Ad;
            Alan.DataBaseColumnName = Ad;
            Alan.ObjectTip = Tip;
            Alan.DataBaseColumnTipi = DbTip;
            Alan.DataBaseColumnLen = 50;
            Alan.ObjectPrimary = Primary;
            return Alan;
        }

        /// <summary>
        /// Field order matters. Later facts reach fields by index, so Bakiye must stay at index 2
        /// for AlpObjectGuncelle(2, ...) and Aktif at index 4 for AlpObject(4). Kod is the only
        /// primary field, and the facts find records by setting Kod alone.
        /// </summary>
        private static TelvenorClass CariSinifi(TelvenorFirma Firma)
        {
            TelvenorClass Cari = new TelvenorClass();
            Cari.Sirket = Firma;
            Cari.DataBaseTableName = "Cari";
            Cari.AlpObjEkle(Alan("Kod", TelvenorObjectTip.AlfaSayısal, TelvenorDBType.dbnvarchar, true));
            Cari.AlpObjEkle(Alan("Ad", TelvenorObjectTip.AlfaSayısal, TelvenorDBType.dbnvarchar, false));
            Cari.AlpObjEkle(Alan("Bakiye", TelvenorObjectTip.Sayısal, TelvenorDBType.dbfloat, false));
            Cari.AlpObjEkle(Alan("Tarih", TelvenorObjectTip.Tarih, TelvenorDBType.dbdatetime, false));
            Cari.AlpObjEkle(Alan("Aktif", TelvenorObjectTip.Logical, TelvenorDBType.dbbit, false));
            return Cari;
        }

        /// <summary>
        /// Fills all five fields and then inserts one row. Tarih and Aktif always get the same
        /// constants, so facts that read them back compare against these values.
        /// </summary>
        private static void Yaz(TelvenorClass Cari, string Kod, string Ad, double Bakiye)
        {
            Cari.AlpObject("Kod").ObjectValueString = Kod;
            Cari.AlpObject("Ad").ObjectValueString = Ad;
            Cari.AlpObject("Bakiye").ObjectValueSayısal = Bakiye;
            Cari.AlpObject("Tarih").ObjectValueTarih = new DateTime(2008, 5, 17);
            Cari.AlpObject("Aktif").ObjectValueLogical = true;
            Cari.KayıtYeni();
        }

        [Fact]
        public void T1_FirmaBaglantilari()
        {
            string Sdf = Path.Combine(Ortak.YeniKlasor(), "Mobil.sdf");
            TelvenorFirma Firma = new TelvenorFirma(TelvenorFirma.DataBaseTür.Sql, "localhost,1", "Firma", "sa", "x", "01", Sdf);
            // The main connection string ends with a 90-second Connection Timeout and the
            // support-catalog string has none. The company-catalog string stays empty until the
            // call that takes a catalog name fills it.
            Assert.Equal("Data Source=localhost,1;Initial Catalog=Firma;User ID=sa;password=x;Connection Timeout=90;", Firma.Connection);
            Assert.Equal("Data Source=localhost,1;Initial Catalog=NetsisDestek;User ID=sa;password=x;", Firma.NetsisDataConnection);
            Assert.Equal("", Firma.NetsisSirketDataConnection);
            Assert.Equal("Data Source=" + Sdf, Firma.ConnectionCe);
            Assert.Equal(FirmaBaglantiTipi.Online, Firma.BaglantiTip);

            // The three calls run in this order: prepare the compact-database helper, create the
            // file, then open it. Opening it is what moves BaglantiTip from Online to Offline, as
            // the asserts before and after show.
            Firma.VerTabaniSqlCeHazirla();
            Firma.DatabaseIslemleriCe.DbOlustur(Sdf);
            Firma.VerTabaniSqlAcCe();
            Assert.Equal(FirmaBaglantiTipi.Offline, Firma.BaglantiTip);
            Assert.True(Firma.VeriServerCeAcik);
            Assert.True(Firma.DatabaseIslemleriCe.BağlantıDurumu);

            // Passing a catalog name rebuilds the company-catalog string from the same server and
            // credentials with that catalog and no timeout part.
            Firma.VerTabaniNetsisSirketSqlAc("Logo");
            Assert.Equal("Data Source=localhost,1;Initial Catalog=Logo;User ID=sa;password=x;", Firma.NetsisSirketDataConnection);
            Firma.VerTabaniNetsisSqlAc();
            Assert.True(Firma.VeriServerNetsisAcik);
            // DataBaseConTime is lowered before the main open. The open must throw, and
            // VeriServerAcik must still be false after the exception.
            Firma.DataBaseConTime = 2;
            Assert.ThrowsAny<Exception>(() => Firma.VerTabaniSqlAc());
            Assert.False(Firma.VeriServerAcik);
        }

        [Fact]
        public void T2_MobilDataOlusturSinifDosyalarindanTabloKurar()
        {
            string Klasor = Ortak.YeniKlasor();
            string Sdf = Path.Combine(Klasor, "Mobil.sdf");
            TelvenorFirma Firma = new TelvenorFirma(TelvenorFirma.DataBaseTür.Sql, "", "", "", "", "01", Sdf);
            // One valid class file and one file that is not valid XML go into the same folder that
            // MobilDataOlustur reads.
            CariSinifi(Firma).XmlKaydet(Path.Combine(Klasor, "Cari.cls"), "");
            File.WriteAllText(Path.Combine(Klasor, "Bozuk.cls"), "bozuk");

            string Hatalar = Firma.MobilDataOlustur(Sdf, Klasor, true);
            // Errors come back as one string separated by carriage returns (char 13). Empty pieces
            // are dropped, so exactly one entry means only Bozuk.cls failed and Cari.cls still
            // produced its table.
            Assert.Single(Hatalar.Split(new[] { (char)13 }, StringSplitOptions.RemoveEmptyEntries));
            Assert.True(Firma.DatabaseIslemleriCe.DbTableControl("Cari"));
            // A table built from a class gets an extra T_TelvenorID column beyond the defined
            // fields.
            Assert.True(Firma.DatabaseIslemleriCe.DbTableColumnControl("Cari", "T_TelvenorID"));
            Firma.DBKomut("insert into Cari (Kod) values ('C1')");

            Firma.DatabaseIslemleriCe.Kapat();
            // With false, the existing row survives (count 1). After the next call with true, the
            // table is empty (count 0). The compact connection is closed before each rebuild.
            Firma.MobilDataOlustur(Sdf, Klasor, false);
            Assert.Equal(1, Firma.DBTableDataTable("select * from Cari").Rows.Count);
            Firma.DatabaseIslemleriCe.Kapat();
            Firma.MobilDataOlustur(Sdf, Klasor, true);
            Assert.Equal(0, Firma.DBTableDataTable("select * from Cari").Rows.Count);
        }

        [Fact]
        public void T3_CagrilarBaglantiTipineGoreYonlenir()
        {
            string Klasor;
            TelvenorFirma Firma = Ortak.OfflineFirma(out Klasor);
            Firma.DBKomut("create table Cari (Kod nvarchar(10), Ad nvarchar(20))");
            // The array overload with a flag runs the listed commands. The Web case further down
            // shows what true does when one command fails.
            Firma.DBKomut(new[] { "insert into Cari values ('C1', 'Ýþçi')" }, true);
            Assert.Equal("Ýþçi", Firma.DBTableDataTable("select Ad from Cari").Rows[0][0]);
            // The overload with true returns the stored text lowercased, as the two assertions on
            // the same row compare.
            Assert.Equal("ýþçi", Firma.DBTableDataTable("select Ad from Cari", true).Rows[0][0]);
            Assert.NotNull(Firma.DBTableDataSource("select Ad from Cari"));
            Assert.Equal("", Firma.DBPocedureKomut("select Ad from Cari", new string[0]));

            // The third argument, which is the catalog in the other facts, is a compact file path
            // here. FirmaDatabase returns it so DbOlustur can create the file.
            TelvenorFirma Web = new TelvenorFirma(TelvenorFirma.DataBaseTür.Sql, "", Path.Combine(Klasor, "Web.sdf"), "sa", "x", "01", "");
            new CeVeriTabanı().DbOlustur(Web.FirmaDatabase);
            // With BaglantiTip set to Web and WebUrl given, the same DBKomut and DBTableDataTable
            // calls are expected to work and read back the inserted row.
            Web.BaglantiTip = FirmaBaglantiTipi.Web;
            Web.WebUrl = "http://localhost/DataBaseIslemleri.asmx";
            Web.DBKomut("create table Cari (Kod nvarchar(10), Ad nvarchar(20))");
            Web.DBKomut("insert into Cari values ('C1', 'Ali')");
            Assert.Equal("Ali", Web.DBTableDataTable("select Ad from Cari").Rows[0]["Ad"]);
            // With true, the commands succeed or fail together. The second insert names a missing
            // table, the call throws, and the first insert is undone, so the row count stays at 1.
            Assert.ThrowsAny<Exception>(() => Web.DBKomut(new[] { "insert into Cari values ('C2', 'Veli')", "insert into Yok values (1)" }, true));
            Assert.Equal(1, Web.DBTableDataTable("select * from Cari").Rows.Count);
            // In Web mode the ? placeholder is filled from the array and the selected Ad comes
            // back as a string, while DBTableDataSource returns null.
            Assert.Equal("Ali", Web.DBPocedureKomut("select Ad from Cari where Kod = ?", new[] { "C1" }));
            Assert.Null(Web.DBTableDataSource("select * from Cari"));

            Firma.BaglantiTip = FirmaBaglantiTipi.Online;
            // Online mode reads through the main connection, which this firm never opened, so the
            // call ends in NullReferenceException.
            Assert.Throws<NullReferenceException>(() => Firma.DBTableDataTable("select * from Cari"));
        }

        [Fact]
        public void T4_NetsisSirketVeSubeleri()
        {
            NetsisFirma Sirket = new NetsisFirma(null);
            Sirket.SubeEkle("1", "Merkez");
            Sirket.SubeEkle("2", "Depo");
            // An empty code and name are refused with a plain Exception.
            Assert.Throws<Exception>(() => Sirket.SubeEkle("", ""));
            DataTable Subeler = Sirket.SubeLıstesi();
            Assert.Equal(2, Subeler.Rows.Count);
            // Rows keep insertion order. SubeLıstesi holds the name alone, while SubeComboLıstesi
            // joins them as code, space, hyphen, space, name; for example 1 and Merkez become "1 -
            // Merkez".
            Assert.Equal("Depo", Subeler.Rows[1]["SubeAdi"]);
            Assert.Equal("1 - Merkez", Sirket.SubeComboLıstesi().Rows[0]["SubeAdi"]);
            Sirket.SubeTemizle();
            Assert.Equal(0, Sirket.SubeLıstesi().Rows.Count);

            TelvenorFirma Firma = new TelvenorFirma(TelvenorFirma.DataBaseTür.Sql, "", "", "", "", "01", "");
            // With no server given, filling the company list throws. The lookups that take a
            // company name then answer with an empty table, null or an empty string instead of
            // throwing.
            Assert.Throws<Exception>(() => Firma.NetsisSirketlerDoldur());
            Assert.Equal(0, Firma.NetsisSirketLıstesi().Rows.Count);
            Assert.Null(Firma.NetsisSirketSubeLıstesi("Logo"));
            Assert.Null(Firma.NetsisSirketSubeComboLıstesi("Logo"));
            Assert.Equal("", Firma.NetsisSirketSubeKodu("Logo", 0));
            Assert.Equal("", Firma.NetsisSubeKodAd("Logo", 1));
        }

        [Fact]
        public void T5_GuncellemeSunucuYokkenGuncelSayilir()
        {
            TelvenorFirma Firma = new TelvenorFirma(TelvenorFirma.DataBaseTür.Sql, "", "", "", "", "01", "");
            // DosyaYolu points at a fresh folder. With no update source available, Guncelmi still
            // reports the program as current, and ProgramGuncelmi agrees.
            Firma.DosyaYolu = Ortak.YeniKlasor();
            Assert.True(Firma.Guncelmi());
            Assert.True(Firma.ProgramGuncelmi);
            // Writing the update log in this state must complete without an exception.
            Firma.GuncellemeLoguYaz("ali", DateTime.Now, DateTime.Parse("01.01.1800"), "127.0.0.1");
        }

        [Fact]
        public void T6_SinifTanimiListeleriVeSifreliDosya()
        {
            string Klasor;
            TelvenorFirma Firma = Ortak.OfflineFirma(out Klasor);
            TelvenorClass Cari = CariSinifi(Firma);
            Cari.AlpObjEkle(Alan("Silinecek", TelvenorObjectTip.AlfaSayısal, TelvenorDBType.dbnvarchar, false));
            // Adding and then removing a field by index leaves the original five, so index 5 is
            // out of range and throws.
            Cari.AlpObjSil(Cari.AlpObjectIndex("Silinecek"));
            Assert.Throws<Exception>(() => Cari.AlpObject(5));
            TelvenorObject Bakiye = Alan("Bakiye", TelvenorObjectTip.Sayısal, TelvenorDBType.dbmoney, false);
            // AlpObjectGuncelle stores the given instance itself at index 2, as Assert.Same
            // checks. This changes Bakiye's column type to dbmoney, which the reload below reads
            // back.
            Cari.AlpObjectGuncelle(2, Bakiye);
            Assert.Same(Bakiye, Cari.AlpObject("Bakiye"));

            TelvenorControlObject Kontrol = new TelvenorControlObject(Firma);
            Kontrol.DbTableName = "Hareket";
            Kontrol.TableColumnName = "CariKod = [Kod]";
            Cari.AlpCtrlEkle(new TelvenorControlObject(Firma));
            Cari.AlpCtrlEkle(Kontrol);
            // An empty control goes in first and is removed at index 0, so Kontrol moves to index
            // 0 and index 1 no longer exists.
            Cari.AlpCtrlSil(0);
            // AlpControl finds a control by table name and column expression together.
            Assert.Same(Kontrol, Cari.AlpControl("Hareket", "CariKod = [Kod]"));
            Cari.AlpControlGuncelle(0, Kontrol);
            Assert.Same(Kontrol, Cari.CtrlObject(0));
            Assert.Throws<Exception>(() => Cari.CtrlObject(1));

            string Dosya = Path.Combine(Klasor, "Cari.cls");
            Cari.KullanıcıTakibi = true;
            // The second argument is a password. XmlYukle reads the file back only with the same
            // text and throws with a different one.
            Cari.XmlKaydet(Dosya, "gizli");
            TelvenorClass Yuklenen = new TelvenorClass();
            Yuklenen.Sirket = Firma;
            Yuklenen.XmlYukle(Dosya, "gizli");
            Assert.Equal("Cari", Yuklenen.DataBaseTableName);
            Assert.True(Yuklenen.KullanıcıTakibi);
            Assert.Equal(5, Yuklenen.ObjLen);
            Assert.Equal(TelvenorDBType.dbmoney, Yuklenen.AlpObject("Bakiye").DataBaseColumnTipi);
            Assert.True(Yuklenen.AlpObject("Kod").ObjectPrimary);
            Assert.Equal(TelvenorObjectTip.Logical, Yuklenen.AlpObject(4).ObjectTip);
            Assert.Equal("CariKod = [Kod]", Yuklenen.CtrlObject(0).TableColumnName);

            TelvenorClass Yanlis = new TelvenorClass();
            Yanlis.Sirket = Firma;
            Assert.ThrowsAny<Exception>(() => Yanlis.XmlYukle(Dosya, "baska"));
            // A missing file throws a plain Exception, even on an object with no Sirket set.
            Assert.Throws<Exception>(() => new TelvenorClass().XmlYukle(Path.Combine(Klasor, "Yok.cls"), "gizli"));

            // LTemizle empties the field list and sets the table name back to an empty string.
            Yuklenen.LTemizle();
            Assert.Equal(0, Yuklenen.ObjLen);
            Assert.Equal("", Yuklenen.DataBaseTableName);
        }

        [Fact]
        public void T7_SiniftanTabloKurulurEksikKolonEklenir()
        {
            string Klasor;
            TelvenorFirma Firma = Ortak.OfflineFirma(out Klasor);
            CeVeriTabanı Db = Firma.DatabaseIslemleriCe;
            TelvenorClass Cari = CariSinifi(Firma);
            Cari.KullanıcıTakibi = true;
            Cari.SubeTakibi = true;
            // With both tracking flags on, DbUpdate creates 11 columns: the 5 fields plus 6 extra
            // ones, among them Sube and a datetime YaratanTarih. ObjLen still counts only the 5
            // fields.
            Cari.DbUpdate();
            Assert.Equal(5, Cari.ObjLen);
            DataTable Kolonlar = Db.DbTableColumns("Cari");
            Assert.Equal(11, Kolonlar.Rows.Count);
            Assert.True(Db.DbTableColumnControl("Cari", "Sube"));
            Assert.True(Db.DbTableColumnControl("Cari", "YaratanTarih", "datetime"));

            Cari.AlpObjEkle(Alan("Notu", TelvenorObjectTip.AlfaSayısal, TelvenorDBType.dbnvarchar_MAX, false));
            // A second DbUpdate adds only the missing column, taking the count from 11 to 12. An
            // nvarchar_MAX field reports its type as nvarchar.
            Cari.DbUpdate();
            Assert.Equal(12, Db.DbTableColumns("Cari").Rows.Count);
            Assert.True(Db.DbTableColumnControl("Cari", "Notu", "nvarchar"));

            TelvenorClass Bos = new TelvenorClass();
            Bos.Sirket = Firma;
            // A class with no table name and no fields cannot be updated and throws.
            Assert.Throws<Exception>(() => Bos.DbUpdate());
        }

        [Fact]
        public void T8_Kayitlar()
        {
            string Klasor;
            TelvenorFirma Firma = Ortak.OfflineFirma(out Klasor);
            TelvenorClass Cari = CariSinifi(Firma);
            Cari.KullanıcıTakibi = true;
            Cari.SubeTakibi = true;
            Cari.SubeKodu = "01";
            Cari.DbUpdate();
            Yaz(Cari, "C1", "Ahmet", 12.5);
            Yaz(Cari, "C2", "Ayşe", 300);
            // An empty primary Kod is refused by KayıtYeni.
            Cari.AlpObject("Kod").ObjectValueString = "";
            Assert.Throws<Exception>(() => Cari.KayıtYeni());

            Cari.AlpObject("Kod").ObjectValueString = "C1";
            Assert.True(Cari.Kayıtlı());
            // ClassTemizle empties the values, and KayıtGetir reloads them by the current Kod. The
            // tracking columns fill KayitEdenKullanici and ID, and the first inserted row gets ID
            // 1.
            Cari.ClassTemizle();
            Assert.Equal("", Cari.AlpObject("Ad").ObjectValueString);
            Cari.KayıtGetir();
            Assert.Equal("Ahmet", Cari.AlpObject("Ad").ObjectValueString);
            Assert.Equal(12.5, Cari.AlpObject("Bakiye").ObjectValueSayısal);
            Assert.Equal(new DateTime(2008, 5, 17), Cari.AlpObject("Tarih").ObjectValueTarih);
            Assert.True(Cari.AlpObject("Aktif").ObjectValueLogical);
            Assert.Equal("ali", Cari.KayitEdenKullanici);
            Assert.Equal("1", Cari.ID);

            Cari.AlpObject("Bakiye").ObjectValueSayısal = 99;
            Cari.KayıtDegistir();
            // With IDyeGoreKayitGetir on, KayıtDegistir finds the row by its ID. Ad is updated but
            // the stored Kod stays C1, as the lookup by C1 afterwards shows.
            Cari.IDyeGoreKayitGetir = true;
            Cari.AlpObject("Kod").ObjectValueString = "Baska";
            Cari.AlpObject("Ad").ObjectValueString = "Mehmet";
            Cari.KayıtDegistir();
            Cari.IDyeGoreKayitGetir = false;
            Cari.AlpObject("Kod").ObjectValueString = "C1";
            // A column list limits KayıtGetir to those columns. Ad and Bakiye both show the
            // earlier updates.
            Cari.KayıtGetir("Ad, Bakiye");
            Assert.Equal("Mehmet", Cari.AlpObject("Ad").ObjectValueString);
            Assert.Equal(99, Cari.AlpObject("Bakiye").ObjectValueSayısal);
            Cari.KayıtGetir();
            Assert.Equal("ali", Cari.DegistirenKullanici);

            // With SubeTakibi on, SubeKodu limits lookups to one branch. C2 is not found under 02,
            // and after switching back to 01, KayıtSil removes it.
            Cari.SubeKodu = "02";
            Cari.AlpObject("Kod").ObjectValueString = "C2";
            Assert.False(Cari.Kayıtlı());
            Cari.SubeKodu = "01";
            Cari.KayıtSil();
            Assert.False(Cari.Kayıtlı());
            DataRow Satir = Firma.DBTableDataTable("select * from Cari").Rows[0];
            TelvenorClass Kopya = CariSinifi(Firma);
            // The one remaining row is copied into a fresh class through the DataRow overload.
            Kopya.KayıtGetir(Satir, Kopya);
            Assert.Equal("Mehmet", Kopya.AlpObject("Ad").ObjectValueString);

            Cari.SqlHedef = SqlHedefTipi.Server;
            // SqlHedef Server makes Kayıtlı go to the unopened server connection, ending in
            // NullReferenceException.
            Assert.Throws<NullReferenceException>(() => Cari.Kayıtlı());

            // This overload adds a year and a flag and reuses Firma's compact file, so both firms
            // share one database. With YilKullanilsin on, the table name gets an underscore and
            // the firm's year appended.
            TelvenorFirma Yillik = new TelvenorFirma(TelvenorFirma.DataBaseTür.Sql, "", "", "", "", "2026", true, "01", Firma.DataCe);
            Yillik.VerTabaniSqlAcCe();
            TelvenorClass Yilli = CariSinifi(Yillik);
            Yilli.YilKullanilsin = true;
            Assert.Equal("Cari_2026", Yilli.DataBaseTableName);
            Yilli.DbUpdate();
            Yaz(Yilli, "C9", "Yıllık", 1);
            Assert.Equal(1, Yillik.DBTableDataTable("select * from Cari_2026").Rows.Count);
        }

        [Fact]
        public void T9_KolonSorgulari()
        {
            string Klasor;
            TelvenorFirma Firma = Ortak.OfflineFirma(out Klasor);
            TelvenorClass Cari = CariSinifi(Firma);
            Cari.DbUpdate();
            // MaxDeger returns one above the current maximum: 1 on an empty table, and 301 after
            // balances of 12.5 and 300.
            Assert.Equal(1, Cari.MaxDeger("Bakiye"));
            Yaz(Cari, "C1", "Ali", 12.5);
            Yaz(Cari, "C2", "Ali", 300);
            Assert.Equal(301, Cari.MaxDeger("Bakiye"));
            // SonDeger and IlkDeger return the last and first Kod. An optional where condition
            // filters first, so under 100 leaves only C1 and over 100 only C2.
            Assert.Equal("C2", Cari.SonDeger("Kod"));
            Assert.Equal("C1", Cari.IlkDeger("Kod"));
            Assert.Equal("C1", Cari.SonDeger("Kod", "Bakiye < 100"));
            Assert.Equal("C2", Cari.IlkDeger("Kod", "Bakiye > 100"));
            Assert.Equal(300.0, Cari.ColumnDeger("Bakiye", "Kod = 'C2'"));
            // ColumnDeger returns null when no row matches.
            Assert.Null(Cari.ColumnDeger("Bakiye", "Kod = 'Yok'"));
            // Both rows share the same Ad, so grouping by Ad yields one row.
            Assert.Equal(1, Cari.GroupListe("Ad").Rows.Count);
            Assert.Equal(" ORDER BY Kod", Cari.SqlKayıtGetirSirala);

            Firma.DBKomut(new[] { "create table Hareket (CariKod nvarchar(10))", "insert into Hareket values ('C1')" }, false);
            TelvenorControlObject Kontrol = new TelvenorControlObject(Firma);
            Kontrol.DbTableName = "Hareket";
            Kontrol.TableColumnName = "CariKod = [Kod]";
            // Kullanildimi replaces [Kod] in each control's column expression with the current Kod
            // value. C1 appears in Hareket and counts as used; C2 does not.
            Cari.AlpCtrlEkle(Kontrol);
            Cari.AlpObject("Kod").ObjectValueString = "C1";
            Assert.True(Cari.Kullanildimi);
            Cari.AlpObject("Kod").ObjectValueString = "C2";
            Assert.False(Cari.Kullanildimi);
        }

        [Fact]
        public void T13_AlanDegerleriVeKontrolTablosu()
        {
            // Until a value is set, each typed getter returns the default. Setting a value later
            // leaves the default unchanged.
            TelvenorObject Alan = new TelvenorObject();
            Alan.ObjectDefaultValueString = "x";
            Assert.Equal("x", Alan.ObjectValueString);
            Alan.ObjectDefaultValueSayısal = 4;
            Assert.Equal(4, Alan.ObjectValueSayısal);
            Alan.ObjectDefaultValueLogical = true;
            Assert.True(Alan.ObjectValueLogical);
            Alan.ObjectValueLogical = false;
            Assert.True(Alan.ObjectDefaultValueLogical);
            Alan.ObjectValueSayısal = 7;
            Alan.ObjectTip = TelvenorObjectTip.Sayısal;
            // OrginalValue returns the value in the type that ObjectTip selects: the double 7.0
            // for Sayısal and a bool for Logical.
            Assert.Equal(7.0, Alan.OrginalValue);
            Alan.ObjectTip = TelvenorObjectTip.Logical;
            Alan.ObjectValueLogical = true;
            Assert.Equal(true, Alan.OrginalValue);
            Alan.ObjectValueString = "";
            // An empty string read as a date gives the current time, checked to within one minute.
            Assert.True((DateTime.Now - Alan.ObjectValueTarih).TotalMinutes < 1);
            Alan.ObjectValueTarih = new DateTime(2008, 5, 17);
            Assert.Equal(new DateTime(2008, 5, 17), Alan.ObjectValueTarih);

            TelvenorFirma Firma = new TelvenorFirma(TelvenorFirma.DataBaseTür.Sql, "", "", "", "", "2026", true, "01", "");
            TelvenorControlObject Kontrol = new TelvenorControlObject(Firma);
            Kontrol.DbTableName = "Hareket";
            Assert.Equal("Hareket", Kontrol.DataBaseTableName);
            Kontrol.YilKullanilsin = true;
            // With YilKullanilsin on, DataBaseTableName appends an underscore and the firm's year.
            // Assigning a suffixed name strips that suffix back out into DbTableName.
            Assert.Equal("Hareket_2026", Kontrol.DataBaseTableName);
            Kontrol.DataBaseTableName = "Stok_2026";
            Assert.Equal("Stok", Kontrol.DbTableName);
        }
    }
}
