/*
 * xUnit tests for the lookup classes. They cover the SQL built from column conditions and options,
 * saving and loading the definition file with a password, the list taken from an offline company,
 * the lookup window driven as a user would drive it, and the collection of returned values. Show
 * does not return until its window closes, so the window tests act from an Application.Idle
 * handler that Ac installs first. Controls are found by name and clicked through the protected
 * OnClick via reflection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Telvenor.CeClass;
using Telvenor.CeClass.Forms;
using Telvenor.CeClass.RehberClasses;
using Xunit;

namespace Telvenor.Tests
{
    public class RehberTests
    {
        private static RehberColumn Kolon(string Ad, TelvenorKısıt Kisit, string Deger)
        {
            RehberColumn Kolon = new RehberColumn();
            Kolon.ColumnName = Ad;
            // Each caption is the name plus " Başlık", which the list test reads back as the
            // column caption.
            Kolon.DbCaptionName = Ad + " Başlık";
            Kolon.RehKisit = Kisit;
            Kolon.RehKisitValue = Deger;
            return Kolon;
        }

        /// <summary>
        /// All three columns have empty IleBasliyan conditions, which add nothing to the where
        /// clause. Kod and Ad are the columns that return values.
        /// </summary>
        private static RehberClass CariRehberi(TelvenorFirma Firma)
        {
            RehberClass Rehber = new RehberClass();
            Rehber.Sirket = Firma;
            Rehber.Caption = "Cariler";
            Rehber.DataBaseTableName = "Cari";
            Rehber.RehberObjEkle(Kolon("Kod", TelvenorKısıt.IleBasliyan, ""));
            Rehber.RehberObjEkle(Kolon("Ad", TelvenorKısıt.IleBasliyan, ""));
            Rehber.RehberObjEkle(Kolon("Bakiye", TelvenorKısıt.IleBasliyan, ""));
            Rehber.RehberObject(0).Dönüş = true;
            Rehber.RehberObject(1).Dönüş = true;
            return Rehber;
        }

        [Fact]
        public void T10_RehberTanimiDosyasiVeSorgusu()
        {
            TelvenorFirma Firma = new TelvenorFirma(TelvenorFirma.DataBaseTür.Sql, "", "", "", "", "01", "");
            RehberClass Rehber = CariRehberi(Firma);
            Assert.Equal("Select Kod,Ad,Bakiye from Cari", Rehber.SelectSql());

            // Each condition kind maps to SQL as the expected string shows. Eşit becomes =,
            // IleBasliyan like 'v%', IleBiten like '%v' and Arasında like '%v%'. Eşit on a
            // datetime column becomes a range over the whole day, and an empty Eşit adds nothing.
            Rehber.RehberObjEkle(Kolon("Sehir", TelvenorKısıt.IleBiten, "ir"));
            Rehber.RehberObjEkle(Kolon("Notu", TelvenorKısıt.Arasında, "x"));
            Rehber.RehberObjEkle(Kolon("Tarih", TelvenorKısıt.Eşit, "17.05.2008"));
            Rehber.RehberObjEkle(Kolon("SubeKodu", TelvenorKısıt.Eşit, ""));
            Rehber.RehberObject("Kod").RehKisit = TelvenorKısıt.Eşit;
            // The quote in C'1 is doubled in the generated SQL.
            Rehber.RehberObject("Kod").RehKisitValue = "C'1";
            Rehber.RehberObject("Ad").RehKisitValue = "A";
            Rehber.RehberObject("Tarih").DataBaseTipi = TelvenorDBType.dbdatetime;
            // SQLKısıt follows the column conditions. SubeTakibi then adds SubeKodu equal to the
            // "01" given to TelvenorFirma, unquoted. IlkKayitMik supplies top 10, and ORDER BY
            // comes last.
            Rehber.SQLKısıt = "Bakiye > 0";
            Rehber.IlkKayitMikKullan = true;
            Rehber.IlkKayitMik = 10;
            Rehber.SubeTakibi = true;
            Rehber.OrderBy = "Kod";
            Assert.Equal("Select  top 10 Kod,Ad,Bakiye,Sehir,Notu,Tarih,SubeKodu from Cari where Kod = 'C''1' and Ad like 'A%' and Sehir like '%ir' and Notu like '%x%'"
                + " and Tarih >= '17.05.2008 00:00:00.000' and Tarih <= '17.05.2008 23:59:59.997' and Bakiye > 0 and  SubeKodu = 01 ORDER BY Kod", Rehber.SelectSql());

            // With IngilizceColletion the case of each letter in the value is swapped, so Ğü is
            // searched as ğÜ.
            Rehber.IngilizceColletion = true;
            Rehber.RehberObject("Ad").RehKisitValue = "Ğü";
            Assert.Contains("Ad like 'ğÜ%'", Rehber.SelectSql());
            RehberClass OracleRehberi = CariRehberi(new TelvenorFirma(TelvenorFirma.DataBaseTür.Oracle, "", "", "", "", "01", ""));
            // For Oracle, As is dropped from a column alias, and Replace in the condition becomes
            // Ascii_Replace.
            OracleRehberi.RehberObject("Kod").ColumnName = "Kod As CariKod";
            OracleRehberi.SQLKısıt = "Replace(Ad, 'x', 'y') = 'Ali'";
            Assert.Equal("Select Kod CariKod,Ad,Bakiye from Cari where Ascii_Replace(Ad, 'x', 'y') = 'Ali'", OracleRehberi.SelectSql());

            // With StoredProcedure the command is returned as given, and all columns and
            // conditions are ignored.
            Rehber.StoredProcedure = true;
            Rehber.SqlCommnd = "exec spCari";
            Assert.Equal("exec spCari", Rehber.SelectSql());
            // For an offline company with DbView, SQLKısıt is inserted into the view command's
            // WHERE, ahead of its ORDER BY.
            Firma.BaglantiTip = FirmaBaglantiTipi.Offline;
            Rehber.DbView = true;
            Rehber.SqlCommnd = "SELECT Kod FROM vCari WHERE Aktif = 1 ORDER BY Kod";
            Rehber.SQLKısıt = "Kod like 'C%'";
            Assert.Equal("SELECT Kod FROM vCari WHERE Aktif = 1  and Kod like 'C%' ORDER BY Kod", Rehber.SelectSql());

            Rehber.Genislik = 300;
            Rehber.AcilisdaYukleme = true;
            // Removing Notu and replacing column 0 with Kodu leaves six columns, the count the
            // loaded definition must have.
            Rehber.RehberObjSil(Rehber.RehberObjectIndex("Notu"));
            Rehber.RehberObjectGuncelle(0, Kolon("Kodu", TelvenorKısıt.Eşit, "1"));
            Assert.Throws<Exception>(() => Rehber.RehberObject("Notu"));
            string Dosya = Path.Combine(Ortak.YeniKlasor(), "Cari.reh");
            // The second argument acts as a password: loading with a different one throws, as
            // checked below.
            Rehber.XmlKaydet(Dosya, "gizli");
            RehberClass Yuklenen = new RehberClass();
            Yuklenen.Sirket = Firma;
            Yuklenen.XmlYukle(Dosya, "gizli");
            Assert.Equal("Cariler", Yuklenen.Caption);
            Assert.Equal("Cari", Yuklenen.DataBaseTableName);
            Assert.Equal("Kod like 'C%'", Yuklenen.SQLKısıt);
            Assert.True(Yuklenen.DbView && Yuklenen.AcilisdaYukleme && Yuklenen.SubeTakibi && Yuklenen.StoredProcedure);
            Assert.Equal(300, Yuklenen.Genislik);
            Assert.Equal(6, Yuklenen.RehLen);
            Assert.Equal("Kodu", Yuklenen.RehberObject(0).ColumnName);
            Assert.Equal(TelvenorKısıt.Eşit, Yuklenen.RehberObject(0).RehKisit);
            // Column types and return flags both survive the save and the load.
            Assert.Equal(TelvenorDBType.dbdatetime, Yuklenen.RehberObject("Tarih").DataBaseTipi);
            Assert.True(Yuklenen.RehberObject("Ad").Dönüş);
            Assert.ThrowsAny<Exception>(() => new RehberClass().XmlYukle(Dosya, "baska"));
            // LTemizle removes every column.
            Yuklenen.LTemizle();
            Assert.Equal(0, Yuklenen.RehLen);

            // With YilKullanilsin, the table name is reported with its underscore-and-year suffix.
            // Without it, the suffix is stripped.
            TelvenorFirma Yillik = new TelvenorFirma(TelvenorFirma.DataBaseTür.Sql, "", "", "", "", "2026", true, "01", "");
            Yuklenen.Sirket = Yillik;
            Yuklenen.YilKullanilsin = true;
            Yuklenen.DataBaseTableName = "Stok_2026";
            Assert.Equal("Stok_2026", Yuklenen.DataBaseTableName);
            Yuklenen.YilKullanilsin = false;
            Assert.Equal("Stok", Yuklenen.DataBaseTableName);
            Yuklenen.DbView = true;
            Yuklenen.SqlCommnd = "select * from Cari_";
            Assert.Throws<NullReferenceException>(() => Yuklenen.DBdenDosya());
            Assert.Throws<NullReferenceException>(() => Yuklenen.DBdenDosya());
            // Both calls throw, and afterwards the trailing underscore in the view command carries
            // the year only once.
            Assert.Equal("select * from Cari_2026", Yuklenen.SqlCommnd);
        }

        [Fact]
        public void T10_RehberListesiFirmadanGelir()
        {
            string Klasor;
            TelvenorFirma Firma = Ortak.OfflineFirma(out Klasor);
            Firma.DBKomut(new[] { "create table Cari (Kod nvarchar(10), Ad nvarchar(20), Bakiye float)", "insert into Cari values ('C1', 'Ali', 5)" }, true);
            // RehberListesi names the table after DataBaseTableName and uses each column's
            // DbCaptionName as its caption.
            System.Data.DataTable Liste = CariRehberi(Firma).RehberListesi();
            Assert.Equal("Cari", Liste.TableName);
            Assert.Equal("Ad Başlık", Liste.Columns[1].Caption);
            Assert.Equal("Ali", Liste.Rows[0]["Ad"]);
        }

        private static T Bul<T>(Form Pencere, string Ad) where T : Control
        {
            // Child controls are searched recursively and the first match is taken. A missing name
            // leaves an empty array, so indexing it throws.
            return (T)Pencere.Controls.Find(Ad, true)[0];
        }

        private static void Tikla(Form Pencere, string Ad)
        {
            // OnClick is protected, so it is invoked through reflection, which raises Click on any
            // control type.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Bul<Control>(Pencere, Ad), new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Opens the lookup with Show and, once its dialog is up, hands it to Kullanici as a user would.
        /// </summary>
        private static RehberClassDonus Ac(RehberClass Rehber, Action<FrmRehber> Kullanici)
        {
            // Surucu is declared as null first so that the lambda can refer to itself and unhook
            // after it has acted.
            EventHandler Surucu = null;
            Surucu = (s, e) =>
            {
                // An error box is closed, so that the test fails on what the dialog shows.
                Form Hata = Application.OpenForms.Cast<Form>().FirstOrDefault(Acik => !(Acik is FrmRehber));
                if (Hata != null) { Hata.Close(); return; }
                FrmRehber Pencere = Application.OpenForms.OfType<FrmRehber>().FirstOrDefault();
                // Idle can fire before the dialog is visible, so waiting for Visible keeps
                // Kullanici off a form that is not yet up.
                if (Pencere == null || !Pencere.Visible) return;
                // Unhooking before Kullanici runs means it runs only once, even though Idle keeps
                // firing.
                Application.Idle -= Surucu;
                Kullanici(Pencere);
            };
            Application.Idle += Surucu;
            // Show blocks until the dialog closes, which is why the handler was installed before
            // this call.
            return Rehber.Show();
        }

        [Fact]
        public void T11_RehberPenceresiListelerArarVeSecileniDondurur()
        {
            string Klasor;
            TelvenorFirma Firma = Ortak.OfflineFirma(out Klasor);
            string Tarih = "'" + new DateTime(2008, 5, 17) + "'";
            Firma.DBKomut(new[] { "create table Cari (Kod nvarchar(10), Ad nvarchar(20), Bakiye float, Tarih datetime)", "insert into Cari values ('C1', 'Ali', 5, null)", "insert into Cari values ('C2', 'Ayşe', 7, " + Tarih + ")", "insert into Cari values ('C3', 'Veli', 9, " + Tarih + ")" }, true);
            RehberClass Rehber = CariRehberi(Firma);
            Rehber.RehberObjEkle(Kolon("Tarih", TelvenorKısıt.IleBasliyan, ""));
            Rehber.AcilisdaYukleme = true;
            // Values are copied out inside the callback because the window has closed by the time
            // Show returns.
            int Listelenen = 0, Bulunan = 0;
            string[] Tarihler = null;
            bool KlavyeAcik = false, KlavyeKapali = true;
            RehberClassDonus Donus = Ac(Rehber, Pencere =>
            {
                ListView Liste = Bul<ListView>(Pencere, "lvRehberAlan");
                Listelenen = Liste.Items.Count;
                Tarihler = Liste.Items.Cast<ListViewItem>().Select(Oge => Oge.SubItems[3].Text).ToArray();
                // ceKeyboard is private, so it is read through reflection to check that
                // KlavyeButon toggles its Enabled state.
                InputPanel Klavye = (InputPanel)typeof(FrmRehber).GetField("ceKeyboard", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Pencere);
                Tikla(Pencere, "KlavyeButon");
                KlavyeAcik = Klavye.Enabled;
                Tikla(Pencere, "KlavyeButon");
                KlavyeKapali = !Klavye.Enabled;
                Bul<ComboBox>(Pencere, "cbKosulAlani").SelectedItem = "Ad";
                // Searching Ad for "Ay" leaves only the C2 row in the list.
                Bul<TextBox>(Pencere, "txKosulAlani").Text = "Ay";
                Tikla(Pencere, "KosulAraPB");
                Bulunan = Liste.Items.Count;
                // Focusing the first item is enough for TamamButon to return that row.
                Liste.Items[0].Focused = true;
                Tikla(Pencere, "TamamButon");
            });
            Assert.Equal(3, Listelenen);
            // A null date shows as an empty string, and the other dates appear without a time
            // part.
            Assert.Equal(new[] { "", "17.05.2008", "17.05.2008" }, Tarihler);
            Assert.True(KlavyeAcik && KlavyeKapali);
            Assert.Equal(1, Bulunan);
            // Only the two Dönüş columns come back.
            Assert.Equal(2, Donus.DonusObjLen);
            Assert.Equal("C2", Donus.DonusObject("Kod").DonenDeger);
            Assert.Equal("Ayşe", Donus.DonusObject("Ad").DonenDeger);

            // Without AcilisdaYukleme the window opens with no rows. Genislik and Yukseklik set
            // its size in Normal state.
            RehberClass Kapanan = CariRehberi(Firma);
            Kapanan.Genislik = 300;
            Kapanan.Yukseklik = 200;
            int Satir = -1;
            FormWindowState Durum = FormWindowState.Minimized;
            Size Boyut = Size.Empty;
            Donus = Ac(Kapanan, Pencere =>
            {
                Satir = Bul<ListView>(Pencere, "lvRehberAlan").Items.Count;
                Durum = Pencere.WindowState;
                Boyut = Pencere.Size;
                Tikla(Pencere, "IptalButon");
            });
            Assert.Equal(0, Satir);
            Assert.Equal(FormWindowState.Normal, Durum);
            Assert.Equal(new Size(300, 200), Boyut);
            // Cancel gives a result with no entries rather than null.
            Assert.Equal(0, Donus.DonusObjLen);
        }

        [Fact]
        public void T12_DonenDegerler()
        {
            RehberClassDonus Donus = new RehberClassDonus();
            // An empty collection throws for an index but returns -1 for a name it does not hold.
            Assert.Throws<Exception>(() => Donus.DonusObject(0));
            Assert.Equal(-1, Donus.DonusObjectIndex("Kod"));
            foreach (string Ad in new[] { "Kod", "Ad", "Bakiye" })
            {
                RehberDonus Deger = new RehberDonus();
                Deger.ColumnName = Ad;
                Deger.DonenDeger = Ad + "1";
                Donus.DonusObjEkle(Deger);
            }
            // Removing index 1 drops Ad and moves Bakiye down from index 2 to index 1.
            Donus.DonusObjSil(1);
            Assert.Equal(2, Donus.RehLen);
            Assert.Equal("Bakiye1", Donus.DonusObject("Bakiye").DonenDeger);
            Assert.Equal(1, Donus.DonusObjectIndex("Bakiye"));
            RehberDonus Yeni = new RehberDonus();
            Donus.DonusObjectGuncelle(0, Yeni);
            // DonusObjectGuncelle stores the given object itself, not a copy.
            Assert.Same(Yeni, Donus.DonusObject(0));
            // Ad was removed, so looking it up by name throws, and after the removal index 2 is
            // past the end.
            Assert.Throws<Exception>(() => Donus.DonusObject("Ad"));
            Assert.Throws<Exception>(() => Donus.DonusObjSil(2));
            // LTemizle empties the collection. RehLen and DonusObjLen both report its size.
            Donus.LTemizle();
            Assert.Equal(0, Donus.DonusObjLen);
        }
    }
}
