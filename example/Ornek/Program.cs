/*
 * Drives the library end to end on an offline company, all inside one folder. It defines a
 * five-field class and saves it to a .cls file, then gives that folder to MobilDataOlustur to
 * build the mobile database. A second class object reloads the saved definition, inserts three
 * rows, and fetches and changes one of them. Finally it opens a lookup on the same table and
 * prints the returned values. The steps must run in this order, since each one uses what the one
 * before it left in the folder.
 */
using System;
using System.IO;
using Telvenor.CeClass;
using Telvenor.CeClass.RehberClasses;

namespace Ornek
{
    /// <summary>
    /// Kütüphaneyi bir el terminali uygulaması gibi kullanır: çevrimdışı firma, sınıf tanımı, mobil
    /// veritabanı, kayıtlar ve rehber.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Without an argument, a new temp folder named after a GUID is used, so separate runs
            // do not meet an existing Mobil.sdf.
            string Klasor = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "Ornek" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Klasor);
            string Sdf = Path.Combine(Klasor, "Mobil.sdf");
            TelvenorFirma Firma = new TelvenorFirma(TelvenorFirma.DataBaseTür.Sql, "", "", "", "", "01", Sdf);

            TelvenorClass Tanim = new TelvenorClass();
            Tanim.Sirket = Firma;
            Tanim.DataBaseTableName = "Cari";
            // Kod is the only field marked primary. The fetch further down sets only Kod before
            // calling KayıtGetir.
            Tanim.AlpObjEkle(Alan("Kod", TelvenorObjectTip.AlfaSayısal, TelvenorDBType.dbnvarchar, true));
            Tanim.AlpObjEkle(Alan("Ad", TelvenorObjectTip.AlfaSayısal, TelvenorDBType.dbnvarchar, false));
            Tanim.AlpObjEkle(Alan("Bakiye", TelvenorObjectTip.Sayısal, TelvenorDBType.dbfloat, false));
            Tanim.AlpObjEkle(Alan("Tarih", TelvenorObjectTip.Tarih, TelvenorDBType.dbdatetime, false));
            Tanim.AlpObjEkle(Alan("Aktif", TelvenorObjectTip.Logical, TelvenorDBType.dbbit, false));
            // The second argument is the same empty value that XmlYukle receives below.
            Tanim.XmlKaydet(Path.Combine(Klasor, "Cari.cls"), "");
            // Errors come back as text rather than as an exception, and an empty string means none
            // were reported.
            string Hatalar = Firma.MobilDataOlustur(Sdf, Klasor, true);
            if (Hatalar != "") Console.WriteLine("MobilDataOlustur: " + Hatalar);

            TelvenorClass Cari = new TelvenorClass();
            Cari.Sirket = Firma;
            Cari.XmlYukle(Path.Combine(Klasor, "Cari.cls"), "");
            string[,] Kayitlar = { { "C001", "Ahmet Yılmaz", "1250.5" }, { "C002", "Ayşe Demir", "300" }, { "C003", "Mehmet Kaya", "75.25" } };
            for (int i = 0; i < Kayitlar.GetLength(0); i++)
            {
                Cari.AlpObject("Kod").ObjectValueString = Kayitlar[i, 0];
                Cari.AlpObject("Ad").ObjectValueString = Kayitlar[i, 1];
                // Invariant culture makes "1250.5" parse as 1250.5 whatever decimal separator the
                // machine uses.
                Cari.AlpObject("Bakiye").ObjectValueSayısal = double.Parse(Kayitlar[i, 2], System.Globalization.CultureInfo.InvariantCulture);
                Cari.AlpObject("Tarih").ObjectValueTarih = DateTime.Today;
                Cari.AlpObject("Aktif").ObjectValueLogical = true;
                // The same field objects are overwritten on each pass, so all five values must be
                // set before KayıtYeni stores the row.
                Cari.KayıtYeni();
            }
            // KayıtGetir is called with only the key set, which loads C002. KayıtDegistir then
            // writes the new Bakiye of 450 for that record.
            Cari.AlpObject("Kod").ObjectValueString = "C002";
            Cari.KayıtGetir();
            Cari.AlpObject("Bakiye").ObjectValueSayısal = 450;
            Cari.KayıtDegistir();

            RehberClass Rehber = new RehberClass();
            Rehber.Sirket = Firma;
            Rehber.Caption = "Cariler";
            Rehber.DataBaseTableName = "Cari";
            // AcilisdaYukleme fills the list when the window opens. Without it the list starts
            // empty, as the cancelled-window lookup test shows.
            Rehber.AcilisdaYukleme = true;
            // Only Kod and Ad are flagged for return, so a pick yields at most these two values.
            // Bakiye is shown but not returned.
            Rehber.RehberObjEkle(Kolon("Kod", true));
            Rehber.RehberObjEkle(Kolon("Ad", true));
            Rehber.RehberObjEkle(Kolon("Bakiye", false));
            RehberClassDonus Donus = Rehber.Show();
            // A cancelled window gives a result with no entries rather than null, so both this
            // check and the loop below are safe.
            if (Donus.DonusObjLen == 0)
                Console.WriteLine("Seçim yapılmadı.");
            for (int i = 0; i < Donus.DonusObjLen; i++)
                Console.WriteLine(Donus.DonusObject(i).ColumnName + " = " + Donus.DonusObject(i).DonenDeger);
        }

        /// <summary>
        /// Builds one field whose object name and database column name are the same. Every field
        /// gets a column length of 50 whatever its type.
        /// </summary>
        static TelvenorObject Alan(string Ad, TelvenorObjectTip Tip, TelvenorDBType DbTip, bool Primary)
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
        /// Builds a lookup column captioned with its own name. Donus decides whether this column's
        /// value from the picked row is returned.
        /// </summary>
        static RehberColumn Kolon(string Ad, bool Donus)
        {
            RehberColumn Kolon = new RehberColumn();
            Kolon.ColumnName = Ad;
            Kolon.DbCaptionName = Ad;
            Kolon.Dönüş = Donus;
            return Kolon;
        }
    }
}
