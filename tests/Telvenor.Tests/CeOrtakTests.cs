/*
 * xUnit tests for the static AlpConvert helpers and the platform classes. They cover character
 * mapping for Turkish text, numeric and code padding, amounts in words, value-to-database-type
 * conversion, reader-to-DataTable copying, array helpers, cloning, and the device and full-screen
 * calls. The amount-in-words test pins both the thread culture and the static
 * AlpConvert.CulturelInformation, and puts them back in finally, because both persist past the
 * test. The device test does the same for an environment variable that switches the detected
 * platform.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Telvenor.CeClass.RehberClasses;
using Telvenor.CeData;
using Telvenor.CeOrtak;
using Xunit;

namespace Telvenor.Tests
{
    public class CeOrtakTests
    {
        [Fact]
        public void O1_TurkceMetinNetsisVeYaziciIcinCevrilir()
        {
            Assert.Equal("Ğşýçüö", AlpConvert.DbNetsisEngToTr("ğŞÝÇÜÖ"));
            Assert.Equal("ğŞÝÇÜÖ", AlpConvert.DbTrToNetsisEng("Ğşýçüö"));
            Assert.Equal("GSiCUÖ gGSs", AlpConvert.DbTrToPrintEng("Ğşýçüö ðÐÈè"));
            Assert.Equal("GSiCUÖ oO", AlpConvert.TrToPrintEngCE("Ğşýçüö øØ"));
            Assert.Equal("âÞü", AlpConvert.TrToPrintEng("Ğşð"));
            // A CR-LF pair turns into one space and the ends are trimmed, so " a\r\nb\n" becomes
            // "a b".
            Assert.Equal("a b", AlpConvert.StringEnterTemizle(" a\r\nb\n"));
            // The SQL variant nests one Replace per mapped character around the column and adds
            // the alias, so the mapping runs inside the query.
            Assert.Equal(" Replace(  Replace(  Replace(  Replace(  Replace(  Replace( Ad,'ø','ö'),'Ø','Ö'),'ð','ğ'),'Ð','Ğ'),'È','Ş'),'è','ş') As Ad", AlpConvert.SqlDbNetsisEngToTr("Ad", "Ad"));
            Assert.EndsWith(",'ş','è') As Ad", AlpConvert.SqlDbTrToNetsisEng("Ad", "Ad"));
            // For Oracle, Replace( becomes Ascii_Replace( and the [ before the table name is
            // dropped.
            Assert.Equal("select Ascii_Replace(Ad) As Ad from Cari", AlpConvert.OracleCommandDuzenle("select Replace(Ad) As Ad from [Cari"));
            // OracleSelectDuzenle also removes "Unicode " and the As keyword from the select list.
            Assert.Equal("select Ascii_Replace( Ad) Ad from Cari", AlpConvert.OracleSelectDuzenle("select Replace(Unicode Ad) As Ad from [Cari"));
        }

        [Fact]
        public void O2_SayilarVeKodlarMetinOlur()
        {
            // strToN pads with leading zeros to the given width, so "42" at width 5 becomes
            // "00042".
            Assert.Equal("00042", AlpConvert.strToN("42", 5));
            // The non-digit prefix is not kept: "AB-007" plus 1 gives 8, padded to "00008".
            Assert.Equal("00008", AlpConvert.stringArttir("AB-007", 1, 5));
            Assert.Equal("ABC", AlpConvert.stringEksilt("ABC", 1, 3));
            // A value with no digits comes back unchanged, while "010" minus 1 at width 3 gives
            // "009".
            Assert.Equal("009", AlpConvert.stringEksilt("010", 1, 3));
            // StringArttir pads to length 3 with the given character, either in front or behind.
            Assert.Equal("007", AlpConvert.StringArttir("7", "0", AlpConvert.EklemeYonu.Onune, 3));
            Assert.Equal("7xx", AlpConvert.StringArttir("7", "x", AlpConvert.EklemeYonu.Arkasına, 3));
            Assert.Equal(1, AlpConvert.BoolToInt(true));
            // IntToBool does not treat -1 as true.
            Assert.False(AlpConvert.IntToBool(-1));
            Assert.Equal("104", AlpConvert.DbDateNumber);
        }

        [Fact]
        public void O2_SayiYaziylaTutariYaziyaCevirir()
        {
            // The results depend on both cultures, and both outlive this test, so they are set to
            // invariant and restored in finally.
            CultureInfo Onceki = Thread.CurrentThread.CurrentCulture, OncekiBilgi = AlpConvert.CulturelInformation;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            AlpConvert.CulturelInformation = CultureInfo.InvariantCulture;
            try
            {
                // YCevir joins the words without spaces. 1000 is "Bin" rather than "BirBin", but
                // 21000 keeps "YirmiBir" before Bin.
                Assert.Equal("Yüz", AlpConvert.YCevir(100));
                Assert.Equal("BinIkiYüzOtuzDort", AlpConvert.YCevir(1234));
                Assert.Equal("Bin", AlpConvert.YCevir(1000));
                Assert.Equal("IkiBinBes", AlpConvert.YCevir(2005));
                Assert.Equal("BirMilyon", AlpConvert.YCevir(1000000));
                Assert.Equal("IkiMilyonBes", AlpConvert.YCevir(2000005));
                // 1500000000 splits into one milliard and 500 million, giving BirMilyar followed
                // by BesYüzMilyon.
                Assert.Equal("BirMilyarBesYüzMilyon", AlpConvert.YCevir(1500000000));
                Assert.Equal("BirMilyonBin", AlpConvert.YCevir(1001000));
                Assert.Equal("YirmiBirBin", AlpConvert.YCevir(21000));
                // The integer part is written in words, then the unit, then the fraction at the
                // given precision. 2345678.9 has the fraction .90, which becomes Doksan Kr.
                Assert.Equal("IkiMilyonUcYüzKirkBesBinAltiYüzYetmisSekiz TL Doksan Kr", AlpConvert.SayiYaziyla(2345678.9, "TL", "Kr", 2));
                // A zero fraction leaves out the subunit part altogether.
                Assert.Equal("OnIki TL", AlpConvert.SayiYaziyla(12, "TL", "Kr", 2));
                Assert.Equal("OnIki TL YirmiDokuz Kr", AlpConvert.SayiYaziyla(12.29, "TL", "Kr", 2));
                // A negative amount gets Eksi in front and is then written from its absolute
                // value: -12.5 gives OnIki TL Elli Kr.
                Assert.Equal("Eksi OnIki TL Elli Kr", AlpConvert.SayiYaziyla(-12.5, "TL", "Kr", 2));
                // SayisalAyarla pads to the given number of decimals, "2.5" at 3 giving "2.500".
                // 2.5 at 0 gives "3", so halves round up.
                Assert.Equal("2.500", AlpConvert.SayisalAyarla("2.5", 3));
                Assert.Equal("3", AlpConvert.SayisalAyarla(2.5, 0));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = Onceki;
                AlpConvert.CulturelInformation = OncekiBilgi;
            }
        }

        [Fact]
        public void O3_DegerlerVeritabaniTipineCevrilir()
        {
            // An int for Int passes through unchanged. The same int for BigInt is rejected, and so
            // is null for NVarChar.
            Assert.Equal(5, AlpConvert.SystemTypeToDBType(5, SqlDbType.Int));
            Assert.Throws<Exception>(() => AlpConvert.SystemTypeToDBType(5, SqlDbType.BigInt));
            Assert.Throws<Exception>(() => AlpConvert.SystemTypeToDBType(null, SqlDbType.NVarChar));
            Bitmap Resim = new Bitmap(6, 4);
            // For Image, a Bitmap becomes a byte array that ByteArrayToImage rebuilds at the same
            // size.
            byte[] Baytlar = (byte[])AlpConvert.SystemTypeToDBType(Resim, SqlDbType.Image);
            Assert.Equal(new Size(6, 4), AlpConvert.ByteArrayToImage(Baytlar).Size);
            Assert.Equal(new Size(6, 4), AlpConvert.ByteArrayToImage(AlpConvert.ImageToByteArray(Resim, ImageFormat.Png)).Size);
            // A null byte array throws here, unlike TableDataImage, which returns null for a null
            // column.
            Assert.Throws<Exception>(() => AlpConvert.ByteArrayToImage(null));
        }

        [Fact]
        public void O4_OkuyucuDataTableOlur()
        {
            string Dosya;
            CeVeriTabanı Db = Ortak.YeniDb(out Dosya);
            Db.Komut(new[] { "create table Cari (Kod nvarchar(10), Ad nvarchar(20), Adet int)", "insert into Cari values ('1', 'Ýþçi', null)" });
            // With the flag, text is lower-cased and a null int comes back as 0 rather than
            // DBNull, while Ad stays a string column.
            DataTable Tablo = AlpConvert.ReaderToDataTable(Db.TableDataSource("select Kod, Ad, Adet from Cari"), true);
            Assert.Equal(typeof(string), Tablo.Columns["Ad"].DataType);
            Assert.Equal("ýþçi", Tablo.Rows[0]["Ad"]);
            Assert.Equal(0, Tablo.Rows[0]["Adet"]);
            // Without the flag the text is returned as stored.
            Assert.Equal("Ýþçi", AlpConvert.ReaderToDataTable(Db.TableDataSource("select Ad from Cari")).Rows[0]["Ad"]);
            // Selecting Kod twice still gives three values, in select order.
            DataTable Iki = AlpConvert.ReaderToDataTable(Db.TableDataSource("select Kod, Ad, Kod from Cari"));
            Assert.Equal(new object[] { "1", "Ýþçi", "1" }, Iki.Rows[0].ItemArray);

            DataTable Sayilar = new DataTable();
            Sayilar.Columns.Add("N", typeof(int));
            Sayilar.Rows.Add(7);
            // Every column is made a string, so the int 7 from any IDataReader becomes "7".
            DataTable Metin = AlpConvert.ReaderToDataTableColumnsString(Sayilar.CreateDataReader());
            Assert.Equal(typeof(string), Metin.Columns["N"].DataType);
            Assert.Equal("7", Metin.Rows[0]["N"]);
        }

        [Fact]
        public void O5_DizilerVeKopyalar()
        {
            // With true, the empty string and the double -1.0 are not added, but the int -1 is,
            // which leaves "a" and -1.
            object[] Dizi = AlpConvert.DiziEkle(null, "a", true);
            Dizi = AlpConvert.DiziEkle(Dizi, "", true);
            Dizi = AlpConvert.DiziEkle(Dizi, (object)(-1.0), true);
            Dizi = AlpConvert.DiziEkle(Dizi, (object)(-1), true);
            Assert.Equal(new object[] { "a", -1 }, Dizi);
            // With true, nulls are dropped, and a string first argument becomes the first element.
            Assert.Equal(new object[] { "", "b" }, AlpConvert.DiziBirlestir("", new object[] { "b", null }, true));
            Assert.Equal(new object[] { "a", "b", null }, AlpConvert.DiziBirlestir(new object[] { "a" }, new object[] { "b", null }, false));
            // Nulls stay null instead of becoming empty strings.
            Assert.Equal(new[] { "x", null }, AlpConvert.DiziObjectToString(new object[] { "x", null }));

            RehberColumn Kaynak = new RehberColumn();
            Kaynak.ColumnName = "Kod";
            Kaynak.EkranSira = 3;
            RehberColumn Hedef = new RehberColumn();
            // Clone copies the property values from one RehberColumn to another. A target of a
            // different type throws ArgumentException.
            AlpConvert.Clone(Kaynak, Hedef);
            Assert.Equal("Kod", Hedef.ColumnName);
            Assert.Equal(3, Hedef.EkranSira);
            Assert.Throws<ArgumentException>(() => AlpConvert.Clone(Kaynak, new RehberDonus()));
        }

        [Fact]
        public void O6_WindowsCeAygiti()
        {
            // Here the platform reads as PocketPC unless the TELVENOR_CE_PLATFORM environment
            // variable names another one.
            Assert.True(AlpConvert.IsPocketPC());
            Platform.PlatformDetection Aygit = new Platform.PlatformDetection();
            Assert.True(Aygit.IsPocketPC());
            Assert.False(Aygit.IsSmartphone());
            Assert.Equal("PocketPC", new Platform.PInvoke().GetPlatformType());

            // The variable is process-wide, so it is cleared in finally to keep later detection
            // calls on PocketPC.
            Environment.SetEnvironmentVariable("TELVENOR_CE_PLATFORM", "SmartPhone");
            try
            {
                Assert.True(Aygit.IsSmartphone());
                Assert.False(AlpConvert.IsPocketPC());
            }
            finally
            {
                Environment.SetEnvironmentVariable("TELVENOR_CE_PLATFORM", null);
            }

            Form Pencere = new Form();
            Pencere.Show();
            // The form is shown before MakeFullScreen, which leaves it at 600 by 500.
            AlpConvert.MakeFullScreen(ref Pencere);
            Assert.Equal(new Size(600, 500), Pencere.Size);
            string Sinif = "HHTaskBar", Ad = "";
            IntPtr GorevCubugu = AlpConvert.FindWindow(ref Sinif, ref Ad);
            // ShowWindow answers whether the taskbar was shown: MakeFullScreen hid it, and it stays
            // hidden until WindowMenuActivate shows it again.
            Assert.False(AlpConvert.ShowWindow(GorevCubugu, 0));
            AlpConvert.WindowMenuActivate();
            Assert.True(AlpConvert.ShowWindow(GorevCubugu, 1));
            Pencere.Close();
        }
    }
}
