/*
 * Holds a database table name and column name for a control tied to a TelvenorFirma.
 * DataBaseTableName adds the firm's active-year suffix on read and strips a trailing one on write.
 * Both happen only while YilKullanilsin and the firm's AktifYilKullan are both true.
 */
using System;
using System.Windows.Forms;

namespace Telvenor.CeClass
{
    public class TelvenorControlObject
    {

        /// <summary>
        /// Public field that keeps the name without the year suffix; writing it directly skips the
        /// setter's stripping.
        /// </summary>
        public string DbTableName;
        bool YilKullanilsin_;
        string TableColumnName_;
        public bool YilKullanilsin
        {
            get { return YilKullanilsin_; }
            set { YilKullanilsin_ = value; }
        }
        protected TelvenorFirma Firma;
        /// <summary>
        /// Starts with empty names and suffixing off. Sirket is read by DataBaseTableName on every
        /// access, so it must not be null before that property is used.
        /// </summary>
        public TelvenorControlObject(TelvenorFirma Sirket)
        {
            DbTableName = "";
            TableColumnName_ = "";
            YilKullanilsin = false;
            Firma = Sirket;
        }
        public string DataBaseTableName
        {
            get 
            {
                // Needs both flags; the setter strips under the same test, so get then set
                // round-trips.
                if (YilKullanilsin && Firma.AktifYilKullan)
                    return DbTableName + AlpLibrary.Helpers.StringHelper.DbYilKodu + Firma.AktifYil;
                else
                    return DbTableName;

            }
            set
            {
                if (YilKullanilsin && Firma.AktifYilKullan)
                {
                    int h = value.LastIndexOf(AlpLibrary.Helpers.StringHelper.DbYilKodu + Firma.AktifYil);
                    // Example: with AktifYil "2024" and a 12-character value, the match must start
                    // at index 12 - 1 - 4 = 7; otherwise the value is stored unchanged.
                    if (h >= 0 && h == value.Length - 1 - Firma.AktifYil.Length)
                    {
                        // Drops the last 1 + AktifYil.Length characters, matching the getter's
                        // DbYilKodu + AktifYil; only a trailing match is cut, one in the middle stays.
                        DbTableName = value.Substring(0, value.Length - 1 - Firma.AktifYil.Length);
                    }
                    else
                    {
                        DbTableName = value;
                    }

                }
                else
                {
                    DbTableName = value;
                }
            }
        }
        public string TableColumnName
        {
            get { return TableColumnName_; }
            set { TableColumnName_ = value; }
        }
    }
}
