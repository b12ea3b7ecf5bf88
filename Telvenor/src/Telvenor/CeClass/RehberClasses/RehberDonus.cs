/*
 * Carries a column name, its caption and the value returned for it as three plain string
 * properties. Each one starts null, because the constructor sets nothing.
 */
using Telvenor.CeData;

namespace Telvenor.CeClass.RehberClasses
{
    public class RehberDonus
    {
        private string _columnName;
        private string _dbCaptionName;
        private string _donenDeger;
        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        public string DbCaptionName
        {
            get { return _dbCaptionName; }
            set { _dbCaptionName = value; }
        }

        public string DonenDeger
        {
            get { return _donenDeger; }
            set { _donenDeger = value; }
        }

        public RehberDonus()
        {
        }
    }
}
