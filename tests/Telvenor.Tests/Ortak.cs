using System;
using System.IO;
using Telvenor.CeData;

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
    }
}
