using System;
using System.IO;
using Telvenor.CeClass;
using Telvenor.CeData;
using Xunit;

namespace Telvenor.Tests
{
    /// <summary>
    /// A new folder and mobile database file for each test.
    /// </summary>
    static class Ortak
    {
        public static string YeniKlasor()
        {
            string Klasor = Path.Combine(Path.GetTempPath(), "TelvenorTest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Klasor);
            return Klasor;
        }

        public static CeVeriTabanı YeniDb(out string Dosya)
        {
            Dosya = Path.Combine(YeniKlasor(), "Test.sdf");
            CeVeriTabanı Db = new CeVeriTabanı();
            Db.DbOlustur(Dosya);
            return new CeVeriTabanı("Data Source=" + Dosya);
        }

        /// <summary>
        /// An offline company whose mobile database MobilDataOlustur built in a new folder.
        /// </summary>
        public static TelvenorFirma OfflineFirma(out string Klasor)
        {
            Klasor = Ortak.YeniKlasor();
            string Sdf = Path.Combine(Klasor, "Mobil.sdf");
            TelvenorFirma Firma = new TelvenorFirma(TelvenorFirma.DataBaseTür.Sql, "localhost,1", "Firma", "sa", "x", "2026", false, "01", Sdf);
            Firma.KullanıcıLoginName = "ali";
            Assert.Equal("", Firma.MobilDataOlustur(Sdf, Klasor, true));
            return Firma;
        }

    }
}
