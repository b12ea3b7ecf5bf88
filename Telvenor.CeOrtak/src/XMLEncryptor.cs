/*
 * Writes a DataSet, schema included, through AES into a file and reads it back. Key and IV both
 * come from one PBKDF2 derivation done in the constructor, and both methods use those two fields.
 * So a file only opens with an instance built from the same key name and password, and every file
 * written by one instance uses the same key and IV.
 */
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Telvenor.CeOrtak
{
    /// <summary>
    /// DataSet'i şeması ile birlikte şifreli XML dosyası olarak yazar ve okur. Anahtar, anahtar adı
    /// ve şifreden Rfc2898DeriveBytes ile türetilir; başka bir şifre dosyayı açamaz.
    /// </summary>
    public class XMLEncryptor
    {
        private readonly byte[] Anahtar;
        private readonly byte[] Vektor;

        public XMLEncryptor(string AnahtarAdi, string Sifre)
        {
            // The key name bytes act as the salt. The first 32 derived bytes become the AES key
            // and the next 16 the IV, so the order of the two GetBytes calls below decides which
            // is which.
            Rfc2898DeriveBytes Turetici = new Rfc2898DeriveBytes(Sifre, Encoding.UTF8.GetBytes(AnahtarAdi), 1000);
            Anahtar = Turetici.GetBytes(32);
            Vektor = Turetici.GetBytes(16);
        }

        public void WriteEncryptedXML(DataSet Ds, string Path)
        {
            using (Aes Sifreleme = Aes.Create())
            using (FileStream Dosya = new FileStream(Path, FileMode.Create))
            using (CryptoStream Akis = new CryptoStream(Dosya, Sifreleme.CreateEncryptor(Anahtar, Vektor), CryptoStreamMode.Write))
            {
                // WriteSchema stores the table definitions so that ReadSchema can rebuild the
                // column types. Disposing the CryptoStream before the FileStream writes the final
                // padded block into the file.
                Ds.WriteXml(Akis, XmlWriteMode.WriteSchema);
            }
        }

        public DataSet ReadEncryptedXML(string Path)
        {
            DataSet Ds = new DataSet();
            using (Aes Sifreleme = Aes.Create())
            using (FileStream Dosya = new FileStream(Path, FileMode.Open, FileAccess.Read))
            using (CryptoStream Akis = new CryptoStream(Dosya, Sifreleme.CreateDecryptor(Anahtar, Vektor), CryptoStreamMode.Read))
            {
                // If the key material comes from another password, the bytes do not decrypt to the
                // written XML, so this call throws instead of returning a filled set.
                Ds.ReadXml(Akis, XmlReadMode.ReadSchema);
            }
            return Ds;
        }
    }
}
