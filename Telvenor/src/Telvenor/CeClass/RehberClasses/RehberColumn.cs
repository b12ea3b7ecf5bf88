/*
 * Holds the settings of one column as plain get/set properties with no checks on the values. Only
 * the constructor gives any of them a value beyond the language defaults.
 */
using Telvenor.CeData;

namespace Telvenor.CeClass.RehberClasses
{
    public class RehberColumn
    {
        private string _columnName;
        private string _dbCaptionName;
        private int _ekranSira;
        private bool _ilkFocus;
        private bool _donus;
        private bool _sadeceGorunsun;
        private TelvenorKısıt _rehKisit;
        private TelvenorDBType _dataBaseTipi;
        private string _rehKisitValue;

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

        /// <summary>
        /// No range check is made, so callers may store a negative or repeated position.
        /// </summary>
        public int EkranSira
        {
            get { return _ekranSira; }
            set { _ekranSira = value; }
        }

        public bool IlkFocus
        {
            get { return _ilkFocus; }
            set { _ilkFocus = value; }
        }

        public bool SadeceGorunsun
        {
            get { return _sadeceGorunsun; }
            set { _sadeceGorunsun = value; }
        }

        public bool Dönüş
        {
            get { return _donus; }
            set { _donus = value; }
        }

        public TelvenorKısıt RehKisit
        {
            get { return _rehKisit; }
            set { _rehKisit = value; }
        }

        public TelvenorDBType DataBaseTipi
        {
            get { return _dataBaseTipi; }
            set { _dataBaseTipi = value; }
        }

        public string RehKisitValue
        {
            get { return _rehKisitValue; }
            set { _rehKisitValue = value; }
        }

        /// <summary>
        /// RehKisitValue starts as an empty string rather than null, and RehKisit and DataBaseTipi
        /// start as IleBasliyan and dbnvarchar. ColumnName and DbCaptionName stay null, EkranSira
        /// stays 0 and all three flags stay false until a caller sets them.
        /// </summary>
        public RehberColumn()
        {
            _rehKisitValue = "";
            RehKisit = TelvenorKısıt.IleBasliyan;
            DataBaseTipi = TelvenorDBType.dbnvarchar;
        }
    }
}
