/*
 * Describes one field and its database column. It stores one string value and one double value,
 * each with a default, plus a type selector and column, constraint and member settings. The
 * logical view reads and writes the double, and the date view reads and writes the string. Setting
 * any default overwrites the current value, so defaults must be set before current values.
 * OrginalValue uses ObjectTip to pick which stored value to return, and the constructor resets the
 * object through LTemizle.
 */
using System;
using Telvenor.CeClass;
using Telvenor.CeOrtak;

namespace Telvenor.CeClass
{
    public class TelvenorObject
    {
        private string _objectName;
        private TelvenorObjectTip _objectTip;
        private string _objectValueString;
        private string _objectDefaultValueString;
        private double _objectValueSayisal;
        private double _objectDefaultValueSayisal;
        private bool _objectBosGecme;
        private string _dataBaseColumnName;
        private TelvenorDBType _dataBaseColumnTipi;
        private int _dataBaseColumnLen;
        private bool _valueTamamla;
        private int _objectYuvarlama;
        private bool _objectPrimary;
        private bool _objectKisitKullan;
        private TelvenorKısıt _objectKisit;
        private string _objectKisitValue;
        private bool _memberObject;
        private string _aciklama;
        private string _memberObjectColumnName;
        private string _memberFileName;
        private bool _objIdentity;
        private bool _memberUstKullan;

        public string MemberObjectColumnName
        {
            get { return _memberObjectColumnName; }
            set { _memberObjectColumnName = value; }
        }

        public string MemberFileName
        {
            get { return _memberFileName; }
            set { _memberFileName = value; }
        }

        public bool MemberUstKullan
        {
            get { return _memberUstKullan; }
            set { _memberUstKullan = value; }
        }

        public string Aciklama
        {
            // Null is mapped to an empty string, so this getter never returns null even though the
            // field can hold null.
            get { if (_aciklama == null)return ""; else return _aciklama; }
            set { _aciklama = value; }
        }

        public bool ObjIdentity
        {
            get { return _objIdentity; }
            set { _objIdentity = value; }
        }

        public string DataBaseColumnName
        {
            get { return _dataBaseColumnName; }
            set { _dataBaseColumnName = value; }
        }

        public TelvenorDBType DataBaseColumnTipi
        {
            get { return _dataBaseColumnTipi; }
            set { _dataBaseColumnTipi = value; }
        }

        public bool ObjectBosGecme
        {
            get { return _objectBosGecme; }
            set { _objectBosGecme = value; }
        }

        public bool ObjectPrimary
        {
            get { return _objectPrimary; }
            set { _objectPrimary = value; }
        }

        public bool MemberObject
        {
            get { return _memberObject; }
            set { _memberObject = value; }
        }

        public string ObjectName
        {
            get { return _objectName; }
            set { _objectName = value; }
        }

        public TelvenorObjectTip ObjectTip
        {
            get { return _objectTip; }
            set { _objectTip = value; }
        }

        public string ObjectValueString
        {
            get { return _objectValueString; }
            set { _objectValueString = value; }
        }

        public string ObjectDefaultValueString
        {
            get { return _objectDefaultValueString; }
            // Writes both the default and the current string. A later ObjectValueString assignment
            // changes only the current one.
            set { _objectDefaultValueString = value; _objectValueString = value; }
        }

        public double ObjectValueSayısal
        {
            get { return _objectValueSayisal; }
            set { _objectValueSayisal = value; }
        }

        public double ObjectDefaultValueSayısal
        {
            get { return _objectDefaultValueSayisal; }
            // Writes both the default and the current number, the same as the string default does.
            set { _objectDefaultValueSayisal = value; _objectValueSayisal = value; }
        }

        public bool ObjectValueLogical
        {
            // The flag lives in the numeric value. The int cast truncates toward zero, so 1.9
            // reaches IntToBool as 1 and 0.7 reaches it as 0.
            get { return AlpConvert.IntToBool((int)_objectValueSayisal); }
            // Because logical and numeric share one field, setting this replaces any numeric value
            // stored before.
            set { _objectValueSayisal = AlpConvert.BoolToInt(value); }
        }

        public bool ObjectDefaultValueLogical
        {
            get { return AlpConvert.IntToBool((int)_objectDefaultValueSayisal); }
            // Like ObjectDefaultValueSayısal, setting the default also sets the current value.
            set { _objectDefaultValueSayisal = AlpConvert.BoolToInt(value); _objectValueSayisal = _objectDefaultValueSayisal; }
        }

        public DateTime ObjectValueTarih
        {
            get
            {
                // Only an empty string yields DateTime.Now. Any other text goes to DateTime.Parse
                // with the current culture, which throws on text it cannot parse and on null.
                if (this.ObjectValueString == "") return DateTime.Now;
                else  return DateTime.Parse(this.ObjectValueString);
            }
            set
            {
                // Uses the current culture's default format, which has no milliseconds. A
                // read-back through Parse therefore loses fractions of a second and depends on the
                // culture staying the same.
                this.ObjectValueString = value.ToString();
            }
        }

        public int DataBaseColumnLen
        {
            get { return _dataBaseColumnLen; }
            set { _dataBaseColumnLen = value; }
        }

        public bool ValueTamamla
        {
            get { return _valueTamamla; }
            set { _valueTamamla = value; }
        }

        public int ObjectYuvarlama
        {
            get { return _objectYuvarlama; }
            set { _objectYuvarlama = value; }
        }

        /// <summary>
        /// Returns a boxed double for Sayısal, a boxed bool for Logical and the string value for
        /// every other type, including date fields.
        /// </summary>
        public object OrginalValue
        {
            get
            {
                if (this._objectTip == TelvenorObjectTip.Sayısal)
                {
                    return _objectValueSayisal;
                }
                else if (this._objectTip == TelvenorObjectTip.Logical)
                {
                    return this.ObjectValueLogical;
                }
                else
                {
                    return _objectValueString;
                }
            }
        }

        public bool ObjectKisitKullan
        {
            get { return _objectKisitKullan; }
            set { _objectKisitKullan = value; }
        }

        public TelvenorKısıt ObjectKisit
        {
            get { return _objectKisit; }
            set { _objectKisit = value; }
        }

        public string ObjectKisitValue
        {
            get { return _objectKisitValue; }
            set { _objectKisitValue = value; }
        }

        /// <summary>
        /// Because the defaults are set through their properties, the current number becomes 0 and
        /// the current string becomes "". After this, ObjectValueTarih returns the current time.
        /// Name, column, primary, identity, constraint kind and value, and the member column, file
        /// and flag fields other than the member flag keep whatever they held before.
        /// </summary>
        protected void LTemizle()
        {
            _memberObject = false;
            ObjectDefaultValueSayısal = 0;
            ObjectDefaultValueString = "";
            ObjectKisitKullan = false;
            this.ObjectTip = TelvenorObjectTip.AlfaSayısal;
        }

        public TelvenorObject()
        {
            LTemizle();
        }
    }
}
