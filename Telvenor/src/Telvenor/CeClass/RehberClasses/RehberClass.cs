/*
 * Holds the definition of a lookup: a table or view name, SQL text, display and behaviour flags,
 * and an ordered array of RehberColumn entries. XmlKaydet writes the flags as a one-row table and
 * the column list from SatirList into an encrypted XML DataSet. XmlYukle clears the state through
 * LTemizle and then reads such a file back, falling back to defaults for any setting whose column
 * is absent. SelectSql either passes stored SQL through or builds a query from the columns, their
 * per-column filters, SQLKısıt, the branch code and OrderBy; RehberListesi runs that query through
 * Firma and renames the result columns by position. DbUpdate creates or replaces a database view
 * from DbCommnd, and Show opens FrmRehber modally and returns its result. Firma, set through
 * Sirket, is read by DbCommnd, Baglanti, SelectSql, RehberListesi and DbUpdate, so it must be
 * assigned before any of them runs.
 */
using System;
using System.IO;
using System.Data;
using Telvenor.CeData;
using Telvenor.CeOrtak;
using Telvenor.CeClass.Forms;
using System.Windows.Forms;
using System.Globalization;

namespace Telvenor.CeClass.RehberClasses
{
    /// <summary>
    /// The position of a column in ObjList is significant: it sets the order of the built SELECT
    /// list, the row order in the saved XML, and which result column RehberListesi renames to that
    /// entry's name.
    /// </summary>
    public class RehberClass
    {






        #region variables


        /// <summary>
        /// Null means no columns, and RehLen then reports 0. The array is never resized in place:
        /// adding or removing a column builds a new array one longer or one shorter and copies the
        /// entries across.
        /// </summary>
        protected RehberColumn[] ObjList = null;

        /// <summary>
        /// When true and Firma.AktifYilKullan is also true, DataBaseTableName appends the year code
        /// and active year to the stored name.
        /// </summary>
        private bool _YilKullanilsin;
        /// <summary>
        /// When true and the connection is not offline, SelectSql adds "top IlkKayitMik" to the
        /// built query. LTemizle resets neither this nor _IlkKayitMik, so both survive a clear and
        /// are only overwritten by XmlYukle.
        /// </summary>
        private bool _IlkKayitMikKullan;
        /// <summary>
        /// Stays 0 after construction; XmlYukle sets it to 100 when the file has no IlkKayitMik
        /// column.
        /// </summary>
        private int _IlkKayitMik;

        private string _RehberKod;
        private string _Caption;
        /// <summary>
        /// Holds the bare name without the year suffix. The DataBaseTableName getter adds the
        /// suffix on every read, and the setter strips it.
        /// </summary>
        private string _TableName;
        /// <summary>
        /// Raw condition text that SelectSql appends after the per-column filters, joined with
        /// "where" or "and". It is inserted without any quoting.
        /// </summary>
        private string _SQLKısıt = "";
        /// <summary>
        /// When true, DbUpdate maintains a database view named DataBaseTableName. In offline mode,
        /// SelectSql then queries _SqlCommnd directly instead of building the query from the
        /// columns.
        /// </summary>
        private bool _DbView = false;
        /// <summary>
        /// SQL Server form of the command. It is also the source that DbCommnd converts for Oracle
        /// whenever _OracleCommnd is empty.
        /// </summary>
        private string _SqlCommnd;
        /// <summary>
        /// An empty value means "derive from _SqlCommnd on each read" rather than "no command"; see
        /// DbCommnd.
        /// </summary>
        private string _OracleCommnd = "";
        /// <summary>
        /// Passed to Firma.DBTableDataTable when the list is loaded. When true, SelectSql also runs
        /// each filter value through an AlpConvert conversion before quoting it.
        /// </summary>
        private bool _IngilizceColletion = false;
        /// <summary>
        /// _AcilisdaYukleme, _TimerKullan, _TimerTick and _CokluSecim are only stored, cleared and
        /// round-tripped through the XML file here. LTemizle sets _TimerTick to 100, whereas a new
        /// instance starts at 0.
        /// </summary>
        private bool _AcilisdaYukleme = false;
        private bool _TimerKullan = false;
        private int _TimerTick = 0;
        /// <summary>
        /// Show uses the saved size only when both _Genislik and _Yukseklik are non-zero; if either
        /// is 0 the form opens maximized.
        /// </summary>
        private int _Genislik = 0;
        private int _Yukseklik = 0;
        /// <summary>
        /// XmlYukle sets this before it checks or reads the file, so it holds the last requested
        /// path even when loading throws. LTemizle does not reset it.
        /// </summary>
        private string _DosyaAdresi = "";
        /// <summary>
        /// When true and one of the columns is named exactly "SubeKodu", SelectSql restricts the
        /// built query to Firma.SubeKod.
        /// </summary>
        private bool _SubeTakibi = false;

        /// <summary>
        /// Appended after " ORDER BY " in the built query when non-empty. The offline view path and
        /// the stored-procedure path ignore it.
        /// </summary>
        private string _OrderBy = "";

        /// <summary>
        /// When true, SelectSql returns _SqlCommnd unchanged, with no filters, SQLKısıt or ORDER BY
        /// added. The offline view path still takes precedence over this flag.
        /// </summary>
        private bool _StoredProcedure = false;

        private bool _CokluSecim = false;

        public bool StoredProcedure
        {
            set { _StoredProcedure = value; }
            get { return _StoredProcedure; }
        }

        public bool CokluSecim
        {
            set { _CokluSecim = value; }
            get { return _CokluSecim; }
        }

        public bool YilKullanilsin { get { return _YilKullanilsin; } set { _YilKullanilsin = value; } }
        public bool IlkKayitMikKullan { get { return _IlkKayitMikKullan; } set { _IlkKayitMikKullan = value; } }
        public int IlkKayitMik { get { return _IlkKayitMik; } set { _IlkKayitMik = value; } }


        public bool DbView { get { return _DbView; } set { _DbView = value; } }
        public string SqlCommnd { get { return _SqlCommnd; } set { _SqlCommnd = value; } }

        /// <summary>
        /// The getter picks the text by Firma.DataTuru: SQL Server gets _SqlCommnd, and any other
        /// type gets _OracleCommnd or a converted _SqlCommnd. The setter follows the same test, so
        /// one assignment lands in a different field depending on the current Firma.
        /// </summary>
        public string DbCommnd
        {
            get
            {
                if (Firma.DataTuru == TelvenorFirma.DataBaseTür.Sql)
                {
                    return _SqlCommnd;
                }
                else
                {
                    // The conversion is redone on every read and never cached. Assigning
                    // _OracleCommnd therefore overrides it for good, until the field is set back
                    // to empty.
                    if (_OracleCommnd == "")
                    {
                        return AlpConvert.OracleSelectDuzenle(_SqlCommnd);
                    }
                    else
                    {
                        return _OracleCommnd;
                    }
                }
            }
            set
            {
                // Writing while connected to Oracle leaves _SqlCommnd untouched. SelectSql and
                // XmlKaydet still use the old SQL Server text in that case.
                if (Firma.DataTuru == TelvenorFirma.DataBaseTür.Sql)
                {
                    _SqlCommnd = value;
                }
                else
                {
                    _OracleCommnd = value;
                }
            }
        }

        public string OracleCommnd { get { return _OracleCommnd; } set { _OracleCommnd = value; } }


        public bool IngilizceColletion { get { return _IngilizceColletion; } set { _IngilizceColletion = value; } }
        public bool AcilisdaYukleme { get { return _AcilisdaYukleme; } set { _AcilisdaYukleme = value; } }
        public bool TimerKullan { get { return _TimerKullan; } set { _TimerKullan = value; } }
        public int TimerTick { get { return _TimerTick; } set { _TimerTick = value; } }
        public int Genislik { get { return _Genislik; } set { _Genislik = value; } }
        public int Yukseklik { get { return _Yukseklik; } set { _Yukseklik = value; } }

        public string DosyaAdresi { get { return _DosyaAdresi; } set { _DosyaAdresi = value; } }
        public bool SubeTakibi { get { return _SubeTakibi; } set { _SubeTakibi = value; } }

        public string OrderBy { get { return _OrderBy; } set { _OrderBy = value; } }


        /// <summary>
        /// Shared company context. It supplies the database type, connection mode, active year,
        /// branch code and database access for every query this class builds or runs.
        /// </summary>
        protected TelvenorFirma Firma;

        public TelvenorFirma Sirket
        {
            set { Firma = value; }
            get { return Firma; }
        }

        /// <summary>
        /// Reads Firma.DatabaseIslemleri directly, so it throws NullReferenceException while Firma
        /// is unset.
        /// </summary>
        public Telvenor.CeData.VeriTabanı Baglanti
        {
            get
            {
                return Firma.DatabaseIslemleri;
            }
        }






        #endregion

        #region gets and seta
        /// <summary>
        /// Returns 0 for a null list, so every loop bounded by RehLen simply does nothing when no
        /// columns are defined.
        /// </summary>
        public int RehLen
        {
            get
            {
                if (ObjList == null)
                {
                    return 0;
                }
                else
                {
                    return (ObjList.Length);
                }
            }
        }

        /// <summary>
        /// Rehberin hangi tablodan veri ayýklayacaðýný ve diðer parametrelerini belirleyen id deðeridir
        /// </summary>
        public string RehberKod { get { return _RehberKod; } set { _RehberKod = value; } }
        /// <summary>
        /// Rehberin baþlýðýnda gözükecek deðeri belirleyen deðerdir
        /// </summary>
        public string Caption { get { return _Caption; } set { _Caption = value; } }

        /// <summary>
        /// Accepts only indexes from 0 to Length - 1. Both a null list and an index outside that
        /// range raise a plain Exception rather than an index-specific one.
        /// </summary>
        public RehberColumn RehberObject(int Index)
        {
            if (ObjList == null)
            {
                throw new Exception("Rehber Column dolu deðil.");
            }
            if (ObjList.Length > Index && Index >= 0)
            {
                return ObjList[Index];
            }
            else
            {
                throw new Exception("Dizi sýnýrlarý dýþýnda deðer talep edildi");
            }
        }
        /// <summary>
        /// Replaces the entry in place, so its position, and with it the SELECT and XML order, is
        /// kept. The same null and bounds checks as RehberObject apply.
        /// </summary>
        public void RehberObjectGuncelle(int Index, RehberColumn Value)
        {
            if (ObjList == null)
            {
                throw new Exception("Rehber Column dolu deðil.");
            }
            if (ObjList.Length > Index && Index >= 0)
            {
                ObjList[Index] = Value;
            }
            else
            {
                throw new Exception("Dizi sýnýrlarý dýþýnda deðer talep edildi");
            }
        }
        /// <summary>
        /// Compares names with ==, which is ordinal and case-sensitive, and returns the first
        /// match. If two columns share a name, the later one can't be reached by name. Returns -1
        /// both for a null list and for no match.
        /// </summary>
        public int RehberObjectIndex(string ObjName)
        {
            if (ObjList == null)
            {
                return -1;
            }
            else
            {
                for (int i = 0; i < RehLen; i++)
                {
                    if (ObjList[i].ColumnName == ObjName) return i;
                }
                return -1;
            }
        }
        /// <summary>
        /// An unknown name produces index -1, which makes RehberObject(int) throw; this overload
        /// never returns null.
        /// </summary>
        public RehberColumn RehberObject(string ObjName)
        {
            return RehberObject(RehberObjectIndex(ObjName));
        }
        /// <summary>
        /// Tabloya Column ekler
        /// </summary>
        /// <param name="Yeni">Tabloya eklenicek deðer</param>
        public void RehberObjEkle(RehberColumn Yeni)
        {
            // The old array is kept in Col so its entries can be copied into the new array.
            // Example: with 3 columns, a new array of 4 is made, indexes 0–2 are copied, and Yeni
            // goes to index 3. Each add copies the whole list, so loading n columns copies
            // n(n-1)/2 entries in total.
            RehberColumn[] Col = ObjList;

            if (ObjList == null)
                ObjList = new RehberColumn[1];
            else
                ObjList = new RehberColumn[ObjList.Length + 1];

            if (Col != null)
            {
                for (int i = 0; i < Col.Length; i++)
                    ObjList[i] = Col[i];
            }

            ObjList[ObjList.Length - 1] = Yeni;
        }
        /// <summary>
        /// Tablodan istenilen Colounu siler
        /// </summary>
        /// <param name="Index">Silinecek tablonun indeksi</param>
        public void RehberObjSil(int Index)
        {
            if (ObjList == null)
            {
                throw new Exception("Rehber Column dolu deðil.");
            }
            if (ObjList.Length > Index && Index >= 0)
            {
                int j = Index;
                while (j < RehLen - 1)
                {
                    ObjList[j] = ObjList[j + 1];
                    j++;
                }
                RehberColumn[] Col = ObjList;

                ObjList = new RehberColumn[ObjList.Length - 1];

                if (Col != null)
                {
                    for (j = 0; j < ObjList.Length; j++)
                        ObjList[j] = Col[j];
                }
            }
            else
            {
                throw new Exception("Dizi sýnýrlarý dýþýnda deðer talep edildi");
            }
        }

        /// <summary>
        /// Rehberin çekeceði Tablo Adý
        /// </summary>
        public string DataBaseTableName
        {
            // Example: for bare name T with YilKullanilsin and Firma.AktifYilKullan both true, the
            // getter returns T followed by StringHelper.DbYilKodu and Firma.AktifYil. Firma is
            // only read when YilKullanilsin is true, because && short-circuits.
            get
            {
                if (YilKullanilsin && Firma.AktifYilKullan)
                    return _TableName + AlpLibrary.Helpers.StringHelper.DbYilKodu + Firma.AktifYil + "";
                else
                    return _TableName;
            }
            set
            {
                if (YilKullanilsin && Firma.AktifYilKullan)
                {
                    // If the value ends with the year suffix, the last AktifYil.Length + 1
                    // characters are dropped. With a 4-character year, 5 are removed, leaving the
                    // bare name that the getter appends the suffix to again.
                    int i = value.LastIndexOf(AlpLibrary.Helpers.StringHelper.DbYilKodu + Firma.AktifYil);
                    // LastIndexOf finds the last occurrence. If the code and year appear in the
                    // value but not at its end, the whole value is stored unchanged.
                    if (i >= 0 && i == value.Length - 1 - Firma.AktifYil.Length)
                    {
                        _TableName = value.Substring(0, value.Length - 1 - Firma.AktifYil.Length);

                    }
                    else
                    {
                        _TableName = value;
                    }
                }
                else
                    _TableName = value;


            }
        }

        /// <summary>
        /// Rehberin arama görevi yapacaðý alan
        /// </summary>
        public string SQLKısıt { get { return _SQLKısıt; } set { _SQLKısıt = value; } }
        #endregion gets and seta

        /// <summary>
        /// Rehberi Xml formatýna dönüþtürmeye yarayan fonksiyondur.
        /// Database yazmadan önce alnýmanýn bilgilerininin dosyaya ihra edilmesi gerekmektedir.
        /// </summary>
        public virtual void XmlKaydet(string Path, string Sifre)
        {
            DataTable RehSatirlar = new DataTable();
            RehSatirlar.TableName = "SatirList";

            DataColumn SatirColumn;

            // Column names here must match the names XmlYukle looks up exactly, including the
            // non-ASCII ones; a renamed column is treated as absent when the file is loaded.
            SatirColumn = new DataColumn();
            SatirColumn.DataType = Type.GetType("System.String");
            SatirColumn.ColumnName = "RehberKod";
            RehSatirlar.Columns.Add(SatirColumn);

            SatirColumn = new DataColumn();
            SatirColumn.DataType = Type.GetType("System.String");
            SatirColumn.ColumnName = "Caption";
            RehSatirlar.Columns.Add(SatirColumn);

            SatirColumn = new DataColumn();
            SatirColumn.DataType = Type.GetType("System.String");
            SatirColumn.ColumnName = "TableName";
            RehSatirlar.Columns.Add(SatirColumn);

            SatirColumn = new DataColumn();
            SatirColumn.DataType = Type.GetType("System.String");
            SatirColumn.ColumnName = "SQLKisit";
            RehSatirlar.Columns.Add(SatirColumn);

            SatirColumn = new DataColumn();
            SatirColumn.DataType = Type.GetType("System.Boolean");
            SatirColumn.ColumnName = "DbView";
            RehSatirlar.Columns.Add(SatirColumn);

            SatirColumn = new DataColumn();
            SatirColumn.DataType = Type.GetType("System.String");
            SatirColumn.ColumnName = "SqlCommnd";
            RehSatirlar.Columns.Add(SatirColumn);

            SatirColumn = new DataColumn();
            SatirColumn.DataType = Type.GetType("System.String");
            SatirColumn.ColumnName = "IngilizceColletion";
            RehSatirlar.Columns.Add(SatirColumn);

            SatirColumn = new DataColumn();
            SatirColumn.DataType = Type.GetType("System.Boolean");
            SatirColumn.ColumnName = "YilKullansýn";
            RehSatirlar.Columns.Add(SatirColumn);

            SatirColumn = new DataColumn();
            SatirColumn.DataType = Type.GetType("System.Boolean");
            SatirColumn.ColumnName = "AcilisdaYukleme";
            RehSatirlar.Columns.Add(SatirColumn);

            SatirColumn = new DataColumn();
            SatirColumn.DataType = Type.GetType("System.Boolean");
            SatirColumn.ColumnName = "TimerKullan";
            RehSatirlar.Columns.Add(SatirColumn);

            SatirColumn = new DataColumn();
            SatirColumn.DataType = Type.GetType("System.Int32");
            SatirColumn.ColumnName = "TimerTick";
            RehSatirlar.Columns.Add(SatirColumn);

            SatirColumn = new DataColumn();
            SatirColumn.DataType = Type.GetType("System.Int32");
            SatirColumn.ColumnName = "Genislik";
            RehSatirlar.Columns.Add(SatirColumn);

            SatirColumn = new DataColumn();
            SatirColumn.DataType = Type.GetType("System.Int32");
            SatirColumn.ColumnName = "Yukseklik";
            RehSatirlar.Columns.Add(SatirColumn);

            SatirColumn = new DataColumn();
            SatirColumn.DataType = Type.GetType("System.Boolean");
            SatirColumn.ColumnName = "IlkKayitMikKullan";
            RehSatirlar.Columns.Add(SatirColumn);

            SatirColumn = new DataColumn();
            SatirColumn.DataType = Type.GetType("System.Int32");
            SatirColumn.ColumnName = "IlkKayitMik";
            RehSatirlar.Columns.Add(SatirColumn);

            SatirColumn = new DataColumn();
            SatirColumn.DataType = Type.GetType("System.Boolean");
            SatirColumn.ColumnName = "SubeTakibi";
            RehSatirlar.Columns.Add(SatirColumn);

            SatirColumn = new DataColumn();
            SatirColumn.DataType = Type.GetType("System.String");
            SatirColumn.ColumnName = "OrderBy";
            RehSatirlar.Columns.Add(SatirColumn);

            SatirColumn = new DataColumn();
            SatirColumn.DataType = Type.GetType("System.Boolean");
            SatirColumn.ColumnName = "StoredProcedure";
            RehSatirlar.Columns.Add(SatirColumn);

            SatirColumn = new DataColumn();
            SatirColumn.DataType = Type.GetType("System.Boolean");
            SatirColumn.ColumnName = "CokluSecim";
            RehSatirlar.Columns.Add(SatirColumn);

            SatirColumn = new DataColumn();
            SatirColumn.DataType = Type.GetType("System.String");
            SatirColumn.ColumnName = "OracleCommnd";
            RehSatirlar.Columns.Add(SatirColumn);

            DataRow SatirRow = RehSatirlar.NewRow();

            SatirRow["RehberKod"] = RehberKod;
            SatirRow["Caption"] = Caption;
            // The bare _TableName is saved, not DataBaseTableName, so the file holds no
            // active-year suffix and can be reused in any year.
            SatirRow["TableName"] = _TableName;
            SatirRow["SQLKisit"] = _SQLKısıt;
            SatirRow["DbView"] = _DbView;
            SatirRow["SqlCommnd"] = _SqlCommnd;
            SatirRow["IngilizceColletion"] = _IngilizceColletion;
            SatirRow["YilKullansýn"] = _YilKullanilsin;
            SatirRow["AcilisdaYukleme"] = _AcilisdaYukleme;
            SatirRow["TimerKullan"] = _TimerKullan;
            SatirRow["TimerTick"] = _TimerTick;
            SatirRow["Genislik"] = _Genislik;
            SatirRow["Yukseklik"] = _Yukseklik;
            SatirRow["IlkKayitMikKullan"] = _IlkKayitMikKullan;
            SatirRow["IlkKayitMik"] = _IlkKayitMik;
            SatirRow["SubeTakibi"] = _SubeTakibi;
            SatirRow["OrderBy"] = _OrderBy;
            SatirRow["StoredProcedure"] = _StoredProcedure;
            SatirRow["CokluSecim"] = _CokluSecim;
            SatirRow["OracleCommnd"] = _OracleCommnd;

            RehSatirlar.Rows.Add(SatirRow);

            // SatirList supplies the second table. XmlYukle expects the settings table at index 0
            // and the column list at index 1, which is the order in which they are added below.
            DataTable RehColumnler = SatirList();

            // The same Sifre must be passed to XmlYukle, together with the fixed "TelvenorClasses"
            // name used in both places, to read the file back.
            XMLEncryptor Xml = new XMLEncryptor("TelvenorClasses", Sifre);
            DataSet XmlTable = new DataSet();
            XmlTable.Tables.Add(RehSatirlar);
            XmlTable.Tables.Add(RehColumnler);

            Xml.WriteEncryptedXML(XmlTable, Path);

        }
        /// <summary>
        /// Rey.xml formatýnda hazýrlanmýþ doysaya göre ir nesne özelliklerini deðiþtiren fonksiyondur.
        /// </summary>
        public virtual void XmlYukle(string Path, string Sifre)
        {
            // Set before LTemizle and before the existence check, so the path is kept even if the
            // file is missing.
            DosyaAdresi = Path;
            // Clearing first means any setting not present in the file keeps LTemizle's default
            // instead of a value left over from an earlier load.
            LTemizle();
            DataSet myDataSet = new DataSet();
            // A missing file throws after the state has already been cleared, so a failed load
            // leaves an empty lookup behind.
            if (File.Exists(Path))
            {
                XMLEncryptor Xml = new XMLEncryptor("TelvenorClasses", Sifre);
                myDataSet = Xml.ReadEncryptedXML(Path);
            }
            else
                throw new Exception(Path + " Adlý Dosya Okunamadý.");

            // A DataSet with fewer than two tables is treated as empty, and the lookup is cleared
            // again at the bottom of this method.
            if (myDataSet.Tables.Count > 1)
            {
                DataTable RehSatirlar = myDataSet.Tables[0];

                if (RehSatirlar.Rows.Count > 0)
                {
                    // The first four settings are read by position, not by name, so a file must
                    // keep RehberKod, Caption, TableName and SQLKısıt in that column order.
                    RehberKod = RehSatirlar.Rows[0][0].ToString();
                    Caption = RehSatirlar.Rows[0][1].ToString();
                    // Assigned to the field directly, bypassing the DataBaseTableName setter and
                    // its suffix stripping; files store the bare name anyway.
                    _TableName = RehSatirlar.Rows[0][2].ToString();
                    _SQLKısıt = RehSatirlar.Rows[0][3].ToString();
                    // Older files with only four columns keep DbView false and an empty SqlCommnd
                    // from LTemizle. bool.Parse accepts only "True" or "False" (in any case), so
                    // an empty cell throws FormatException.
                    if (RehSatirlar.Columns.Count > 4)
                    {
                        _DbView = bool.Parse(RehSatirlar.Rows[0][4].ToString());
                        _SqlCommnd = RehSatirlar.Rows[0][5].ToString();
                    }

                    if (RehSatirlar.Columns.IndexOf("IngilizceColletion") >= 0)
                        _IngilizceColletion = bool.Parse(RehSatirlar.Rows[0]["IngilizceColletion"].ToString());

                    if (RehSatirlar.Columns.IndexOf("YilKullansýn") >= 0)
                    {
                        _YilKullanilsin = bool.Parse(RehSatirlar.Rows[0]["YilKullansýn"].ToString());
                    }
                    // The presence of AcilisdaYukleme is taken to mean TimerKullan and TimerTick
                    // exist too. Reading a column that is not there throws ArgumentException.
                    if (RehSatirlar.Columns.IndexOf("AcilisdaYukleme") >= 0)
                    {
                        _AcilisdaYukleme = bool.Parse(RehSatirlar.Rows[0]["AcilisdaYukleme"].ToString());
                        _TimerKullan = bool.Parse(RehSatirlar.Rows[0]["TimerKullan"].ToString());
                        _TimerTick = int.Parse(RehSatirlar.Rows[0]["TimerTick"].ToString());
                    }

                    if (RehSatirlar.Columns.IndexOf("Genislik") >= 0)
                        Genislik = int.Parse(RehSatirlar.Rows[0]["Genislik"].ToString());
                    else
                        Genislik = 0;
                    if (RehSatirlar.Columns.IndexOf("Yukseklik") >= 0)
                        Yukseklik = int.Parse(RehSatirlar.Rows[0]["Yukseklik"].ToString());
                    else
                        Yukseklik = 0;
                    if (RehSatirlar.Columns.IndexOf("IlkKayitMikKullan") >= 0)
                        IlkKayitMikKullan = bool.Parse(RehSatirlar.Rows[0]["IlkKayitMikKullan"].ToString());
                    else
                        IlkKayitMikKullan = false;
                    // A file without IlkKayitMik gets 100 rather than the 0 a new instance starts
                    // with.
                    if (RehSatirlar.Columns.IndexOf("IlkKayitMik") >= 0)
                        IlkKayitMik = int.Parse(RehSatirlar.Rows[0]["IlkKayitMik"].ToString());
                    else
                        IlkKayitMik = 100;
                    if (RehSatirlar.Columns.IndexOf("SubeTakibi") >= 0)
                        SubeTakibi = bool.Parse(RehSatirlar.Rows[0]["SubeTakibi"].ToString());
                    else
                        SubeTakibi = false;

                    if (RehSatirlar.Columns.IndexOf("OrderBy") >= 0)
                        OrderBy = RehSatirlar.Rows[0]["OrderBy"].ToString();
                    else
                        OrderBy = "";

                    if (RehSatirlar.Columns.IndexOf("StoredProcedure") >= 0)
                    {
                        StoredProcedure = bool.Parse(RehSatirlar.Rows[0]["StoredProcedure"].ToString());
                    }
                    else
                    {
                        StoredProcedure = false;
                    }

                    if (RehSatirlar.Columns.IndexOf("CokluSecim") >= 0)
                    {
                        CokluSecim = bool.Parse(RehSatirlar.Rows[0]["CokluSecim"].ToString());
                    }
                    else
                    {
                        CokluSecim = false;
                    }

                    // Reset explicitly here because LTemizle leaves _OracleCommnd untouched;
                    // otherwise a previous lookup's Oracle text would survive the load.
                    if (RehSatirlar.Columns.IndexOf("OracleCommnd") >= 0)
                        _OracleCommnd = RehSatirlar.Rows[0]["OracleCommnd"].ToString();
                    else
                        _OracleCommnd = "";

                }

                // Each column row must contain EkranSıra, ColumnName, IlkFocus, Dönüs and Caption;
                // only RehKisit/RehKisitValue, DataBaseTipi and SadeceGorunsun are optional.
                DataTable RehColumnler = myDataSet.Tables[1];

                if (RehColumnler.Rows.Count > 0)
                {
                    for (int i = 0; i < RehColumnler.Rows.Count; i++)
                    {
                        RehberColumn Yeni = new RehberColumn();

                        Yeni.EkranSira = int.Parse(RehColumnler.Rows[i]["EkranSýra"].ToString());
                        Yeni.ColumnName = RehColumnler.Rows[i]["ColumnName"].ToString();
                        Yeni.IlkFocus = bool.Parse(RehColumnler.Rows[i]["IlkFocus"].ToString());
                        Yeni.Dönüş = bool.Parse(RehColumnler.Rows[i]["Dönüs"].ToString());
                        Yeni.DbCaptionName = RehColumnler.Rows[i]["Caption"].ToString();
                        if (RehColumnler.Columns.IndexOf("RehKisit") >= 0)
                        {
                            // RehKisit and RehKisitValue are treated as a pair. The int-to-enum
                            // cast accepts any integer, even one that matches no named
                            // TelvenorKısıt value.
                            Yeni.RehKisit = (TelvenorKısıt)int.Parse(RehColumnler.Rows[i]["RehKisit"].ToString());
                            Yeni.RehKisitValue = RehColumnler.Rows[i]["RehKisitValue"].ToString();
                        }
                        if (RehColumnler.Columns.IndexOf("DataBaseTipi") >= 0)
                        {
                            Yeni.DataBaseTipi = (TelvenorDBType)int.Parse(RehColumnler.Rows[i]["DataBaseTipi"].ToString());
                        }
                        else
                        {
                            // Files written before DataBaseTipi existed load every column as text.
                            // That affects SelectSql: filters on those columns then use the text
                            // comparison forms, never the date range.
                            Yeni.DataBaseTipi = TelvenorDBType.dbnvarchar;
                        }

                        if (RehColumnler.Columns.IndexOf("SadeceGorunsun") >= 0)
                        {
                            Yeni.SadeceGorunsun = bool.Parse(RehColumnler.Rows[i]["SadeceGorunsun"].ToString());
                        }
                        else
                        {
                            Yeni.SadeceGorunsun = false;
                        }

                        // Columns are appended in file row order, which restores the saved SELECT
                        // and rename order.
                        RehberObjEkle(Yeni);
                    }
                }
                else
                    ObjList = null;
            }
            else
                LTemizle();
        }

        /// <summary>
        /// Rehberi Boþa düþüren fonksiyondur.
        /// </summary>
        public virtual void LTemizle()
        {
            // Resets the settings and the column list. _IlkKayitMikKullan, _IlkKayitMik,
            // _OracleCommnd and _DosyaAdresi are left as they were.
            RehberKod = string.Empty;
            Caption = string.Empty;
            // Goes through the DataBaseTableName setter before _YilKullanilsin is reset below. If
            // the flag is still true from earlier state, the setter reads Firma.
            DataBaseTableName = "";
            _SQLKısıt = string.Empty;
            _DbView = false;
            _SqlCommnd = string.Empty;
            _IngilizceColletion = false;
            ObjList = null;
            _YilKullanilsin = false;
            _AcilisdaYukleme = false;
            _TimerKullan = false;
            // 100 here, while a newly constructed instance has 0.
            _TimerTick = 100;
            _Genislik = 0;
            _Yukseklik = 0;
            _SubeTakibi = false;
            _CokluSecim = false;
            _StoredProcedure = false;

            _OrderBy = "";
        }

        /// <summary>
        /// Rehberin Column Deðerlerinin Tablo olaarak düzenlenmesi fonksiyonudur ve bu fonksiyon TableXml kaydedici fonksiyonu tarafýndan kullanmaktadýr.
        /// </summary>
        public DataTable SatirList()
        {
            //Database in Column bilgilermini taþýyacak tablo

            DataTable RehColumnler = new DataTable();
            // Produces the "ColumnList" table, with one row per ObjList entry in array order;
            // EkranSira is stored but the rows are not sorted by it. When ObjList is null or
            // empty, the table has the full schema and no rows.
            RehColumnler.TableName = "ColumnList";

            DataColumn ColumColumn;

            ColumColumn = new DataColumn();
            ColumColumn.DataType = Type.GetType("System.Int32");
            ColumColumn.ColumnName = "EkranSýra";
            RehColumnler.Columns.Add(ColumColumn);

            ColumColumn = new DataColumn();
            ColumColumn.DataType = Type.GetType("System.String");
            ColumColumn.ColumnName = "ColumnName";
            RehColumnler.Columns.Add(ColumColumn);

            ColumColumn = new DataColumn();
            ColumColumn.DataType = Type.GetType("System.Boolean");
            ColumColumn.ColumnName = "IlkFocus";
            RehColumnler.Columns.Add(ColumColumn);

            ColumColumn = new DataColumn();
            ColumColumn.DataType = Type.GetType("System.Boolean");
            ColumColumn.ColumnName = "Dönüs";
            RehColumnler.Columns.Add(ColumColumn);

            ColumColumn = new DataColumn();
            ColumColumn.DataType = Type.GetType("System.String");
            ColumColumn.ColumnName = "Caption";
            RehColumnler.Columns.Add(ColumColumn);

            ColumColumn = new DataColumn();
            ColumColumn.DataType = Type.GetType("System.Int32");
            ColumColumn.ColumnName = "RehKisit";
            RehColumnler.Columns.Add(ColumColumn);

            ColumColumn = new DataColumn();
            ColumColumn.DataType = Type.GetType("System.String");
            ColumColumn.ColumnName = "RehKisitValue";
            RehColumnler.Columns.Add(ColumColumn);


            ColumColumn = new DataColumn();
            ColumColumn.DataType = Type.GetType("System.Int32");
            ColumColumn.ColumnName = "DataBaseTipi";
            RehColumnler.Columns.Add(ColumColumn);

            ColumColumn = new DataColumn();
            ColumColumn.DataType = Type.GetType("System.Boolean");
            ColumColumn.ColumnName = "SadeceGorunsun";
            RehColumnler.Columns.Add(ColumColumn);


            if (ObjList != null)
            {
                if (ObjList.Length > 0)
                {
                    for (int i = 0; i < ObjList.Length; i++)
                    {
                        DataRow ColumRow = RehColumnler.NewRow();

                        ColumRow["EkranSýra"] = ObjList[i].EkranSira;
                        ColumRow["ColumnName"] = ObjList[i].ColumnName;
                        ColumRow["IlkFocus"] = ObjList[i].IlkFocus;
                        ColumRow["Dönüs"] = ObjList[i].Dönüş;
                        ColumRow["SadeceGorunsun"] = ObjList[i].SadeceGorunsun;
                        ColumRow["Caption"] = ObjList[i].DbCaptionName;
                        // Enums are stored as their integer values, which XmlYukle casts back.
                        // Renumbering TelvenorKısıt or TelvenorDBType would change the meaning of
                        // saved files.
                        ColumRow["RehKisit"] = (int)ObjList[i].RehKisit;
                        ColumRow["RehKisitValue"] = ObjList[i].RehKisitValue;
                        ColumRow["DataBaseTipi"] = (int)ObjList[i].DataBaseTipi;

                        RehColumnler.Rows.Add(ColumRow);
                    }
                }
            }
            return RehColumnler;
        }

        public DataTable RehberListesi()
        {

            // The result columns are matched to ObjList by position, not by name. The result must
            // have at least RehLen columns, or Columns[i] throws. Renaming a column to a name
            // another result column already has throws DuplicateNameException.
            DataTable Rehber = Firma.DBTableDataTable(SelectSql(), _IngilizceColletion);
            // The table is named with the year suffix when it applies, since this reads
            // DataBaseTableName and not the bare field.
            Rehber.TableName = DataBaseTableName;
            for (int i = 0; i < RehLen; i++)
            {
                Rehber.Columns[i].ColumnName = ObjList[i].ColumnName;
                Rehber.Columns[i].Caption = ObjList[i].DbCaptionName;
            }
            return Rehber;
        }


        /// <summary>
        /// Three paths. An offline connection with DbView set edits _SqlCommnd as text.
        /// StoredProcedure returns _SqlCommnd as is. Otherwise the query is built from the columns
        /// and converted for Oracle at the end when needed.
        /// </summary>
        public string SelectSql()
        {
            string strSQl = ""; ;

            if (_DbView && Firma.BaglantiTip == FirmaBaglantiTipi.Offline)
            {
                // The search is case-sensitive, so only an upper-case "ORDER BY" is split off. A
                // match at index 0 counts as none (i > 0).
                int i = _SqlCommnd.IndexOf("ORDER BY");
                if (i > 0)
                    strSQl = _SqlCommnd.Substring(0, i);
                else
                    strSQl = _SqlCommnd;
                // Any upper-case "WHERE" in the text, including one inside a subquery, makes the
                // condition join with " and ". Example: "SELECT A FROM T ORDER BY A" with SQLKısıt
                // "A>1" becomes "SELECT A FROM T  Where A>1 ORDER BY A".
                if (SQLKısıt != "")
                    if (strSQl.IndexOf("WHERE") >= 0)
                        strSQl = strSQl + " and " + SQLKısıt;
                    else
                        strSQl = strSQl + " Where " + SQLKısıt;
                if (i > 0)
                    strSQl = strSQl + " " + _SqlCommnd.Substring(i, (_SqlCommnd.Length - i));
                // This path uses _SqlCommnd, not DbCommnd, and applies no Oracle conversion; only
                // the "[count]" marker is removed.
                return strSQl.Replace("[count]", "");
            }
            else
            {
                if (StoredProcedure)
                {
                    return _SqlCommnd;
                }
                else
                {
                    bool SubeKodVar = false;

                    strSQl = "Select ";
                    // The TOP clause is written in SQL Server form. On Oracle it relies on the
                    // OracleSelectDuzenle call at the end to be rewritten.
                    if (_IlkKayitMikKullan && Firma.BaglantiTip != FirmaBaglantiTipi.Offline)
                        strSQl += " top " + _IlkKayitMik.ToString() + " ";
                    // The SELECT list follows ObjList order. While it is written, the loop also
                    // records whether a column named exactly "SubeKodu" exists, but only when
                    // _SubeTakibi is on.
                    for (int i = 0; i < RehLen; i++)
                    {
                        if (i > 0)
                            strSQl += ",";
                        strSQl += ObjList[i].ColumnName.ToString();
                        if (_SubeTakibi)
                        {
                            if (ObjList[i].ColumnName == "SubeKodu")
                                SubeKodVar = true;
                        }
                    }

                    strSQl = strSQl + " from " + DataBaseTableName.ToString();

                    bool Ilk = true;
                    // Only columns with a non-empty RehKisitValue add a condition. The first one
                    // opens the WHERE clause; later ones, SQLKısıt and the branch test join it
                    // with " and ".
                    for (int i = 0; i < RehLen; i++)
                    {
                        if (ObjList[i].RehKisitValue != "")
                        {
                            if (Ilk)
                            {
                                strSQl += " where ";
                                Ilk = false;
                            }
                            else
                                strSQl += " and ";
                            strSQl += ObjList[i].ColumnName.ToString();
                            // Values are embedded as quoted literals with each single quote
                            // doubled. Example: "O'Neil" with IleBasliyan gives Name like
                            // 'O''Neil%'. IleBiten gives like '%v', Arasında gives like '%v%', and
                            // Eşit gives = 'v'.
                            if (ObjList[i].DataBaseTipi != TelvenorDBType.dbdatetime && ObjList[i].DataBaseTipi != TelvenorDBType.dbsmalldatetime && ObjList[i].DataBaseTipi != TelvenorDBType.dbtimestamp)
                            {
                                if (_IngilizceColletion == false)
                                {
                                    if (ObjList[i].RehKisit == TelvenorKısıt.Eşit)
                                        strSQl = strSQl + " = '" + ObjList[i].RehKisitValue.ToString().Replace("'", "''") + "'";

                                    else if (ObjList[i].RehKisit == TelvenorKısıt.IleBasliyan)
                                        strSQl = strSQl + " like '" + ObjList[i].RehKisitValue.ToString().Replace("'", "''") + "%'";

                                    else if (ObjList[i].RehKisit == TelvenorKısıt.IleBiten)
                                        strSQl = strSQl + " like '%" + ObjList[i].RehKisitValue.ToString().Replace("'", "''") + "'";

                                    else if (ObjList[i].RehKisit == TelvenorKısıt.Arasında)
                                        strSQl = strSQl + " like '%" + ObjList[i].RehKisitValue.ToString().Replace("'", "''") + "%'";
                                }
                                else
                                {
                                    if (ObjList[i].RehKisit == TelvenorKısıt.Eşit)
                                        strSQl = strSQl + " = '" + AlpConvert.DbTrToNetsisEng(ObjList[i].RehKisitValue.ToString()).Replace("'", "''") + "'";

                                    else if (ObjList[i].RehKisit == TelvenorKısıt.IleBasliyan)
                                        strSQl = strSQl + " like '" + AlpConvert.DbTrToNetsisEng(ObjList[i].RehKisitValue.ToString()).Replace("'", "''") + "%'";

                                    else if (ObjList[i].RehKisit == TelvenorKısıt.IleBiten)
                                        strSQl = strSQl + " like '%" + AlpConvert.DbTrToNetsisEng(ObjList[i].RehKisitValue.ToString()).Replace("'", "''") + "'";

                                    else if (ObjList[i].RehKisit == TelvenorKısıt.Arasında)
                                        strSQl = strSQl + " like '%" + AlpConvert.DbTrToNetsisEng(ObjList[i].RehKisitValue.ToString()).Replace("'", "''") + "%'";
                                }
                            }
                            else
                            {
                                // Date-like columns get a range covering the whole day. Example:
                                // value V gives col >= 'V 00:00:00.000' and col <= 'V
                                // 23:59:59.997'. The match type RehKisit is not used for these
                                // columns.
                                strSQl = strSQl + " >= '" + ObjList[i].RehKisitValue.ToString().Replace("'", "''") + " 00:00:00.000' " +
                                    "and " + ObjList[i].ColumnName.ToString() + " <= '" + ObjList[i].RehKisitValue.ToString().Replace("'", "''") + " 23:59:59.997'";
                            }
                        }
                    }

                    // SQLKısıt is added after the per-column filters and reuses the same where/and
                    // switch.
                    if (SQLKısıt != "")
                    {
                        if (Ilk)
                        {
                            strSQl += " where ";
                            Ilk = false;
                        }
                        else
                        {
                            strSQl += " and ";
                        }
                        strSQl += SQLKısıt;
                    }
                    // The branch code is inserted unquoted, so the comparison uses Firma.SubeKod
                    // exactly as it formats to text.
                    if (_SubeTakibi && SubeKodVar)
                    {
                        if (Ilk)
                        {
                            strSQl = strSQl + " where ";
                        }
                        else
                        {
                            strSQl = strSQl + " and ";
                        }
                        strSQl = strSQl + " SubeKodu = " + Firma.SubeKod + "";
                    }

                    if (OrderBy != "")
                        strSQl = strSQl + " ORDER BY " + OrderBy;

                    // Applied to the complete built text, so the SELECT list, the TOP clause, the
                    // filters and the ORDER BY are all converted together.
                    if (Firma.DataTuru == TelvenorFirma.DataBaseTür.Oracle)
                        strSQl = AlpConvert.OracleSelectDuzenle(strSQl);
                    return strSQl;
                }
            }
        }


        /// <summary>
        /// Yeni formda bulunan Rehberter üzetinde gerçekleþtirilen iþlemler sonucunda oluþan Veri tabanýna soru yazan fonksiyondur.
        /// Yeni alaným eklendiðindie tabloda güncelleme yapýlýr.
        /// </summary>
        public void DbUpdate()
        {
            // Does nothing unless DbView is set.
            if (DbView)
            {
                // This rewrites _SqlCommnd itself, so the year-coded text is what SelectSql and
                // XmlKaydet see afterwards. Codes already there are taken back first, so a second
                // call leaves the text as the first one made it.
                if (Firma.AktifYilKullan)
                    _SqlCommnd = _SqlCommnd.Replace(AlpLibrary.Helpers.StringHelper.DbYilKodu + Firma.AktifYil, AlpLibrary.Helpers.StringHelper.DbYilKodu).Replace(AlpLibrary.Helpers.StringHelper.DbYilKodu, AlpLibrary.Helpers.StringHelper.DbYilKodu + Firma.AktifYil);



                string SqlCumle = "";
                // DbViewControl decides whether the view already exists. That choice selects
                // CREATE for a new view, and ALTER (SQL Server) or REPLACE (other types) for an
                // existing one; both use the year-suffixed DataBaseTableName.
                if (!Firma.DatabaseIslemleri.DbViewControl(DataBaseTableName))
                {

                    SqlCumle = "CREATE VIEW " + DataBaseTableName + " AS ";
                    SqlCumle += DbCommnd;
                    if (Firma.DataTuru == TelvenorFirma.DataBaseTür.Oracle)
                    {
                        // For Oracle, the "[count]" marker and every double quote are removed. The
                        // text is upper-cased with a fixed en-US culture so the result does not
                        // depend on the machine's culture; under Turkish rules "i" would become a
                        // dotted capital.
                        SqlCumle = SqlCumle.Replace("[count]", "").Replace("\"", "");
                        SqlCumle = SqlCumle.ToUpper(new CultureInfo("en-US", false));
                    }

                }
                else
                {
                    if (Firma.DataTuru == TelvenorFirma.DataBaseTür.Sql)
                        SqlCumle = "Alter VIEW " + DataBaseTableName + " AS ";
                    else
                        SqlCumle = "REPLACE VIEW " + DataBaseTableName + " AS ";

                    SqlCumle += DbCommnd;
                    if (Firma.DataTuru == TelvenorFirma.DataBaseTür.Oracle)
                    {
                        SqlCumle = SqlCumle.Replace("[count]", "").Replace("\"", "");
                        SqlCumle = SqlCumle.ToUpper(new CultureInfo("en-US", false));
                    }

                }

                // The statement is executed through Firma.DatabaseIslemleri.Komut. Any error it
                // raises propagates, and _SqlCommnd keeps the year rewrite made above.
                if (SqlCumle != "")
                    Firma.DatabaseIslemleri.Komut(SqlCumle);

            }
        }

        /// <summary>
        /// Opens FrmRehber modally on this same instance, so anything the form changes on the
        /// lookup stays on it after the form closes.
        /// </summary>
        public RehberClassDonus Show()
        {
            FrmRehber Yeni = new FrmRehber();
            Yeni.RehberSınıfı = this;
            // A saved size opens the form in that size; without one it opens maximized.
            if (this.Genislik != 0 && this.Yukseklik != 0)
            {
                Yeni.Size = new System.Drawing.Size(Genislik, Yukseklik);
                Yeni.WindowState = FormWindowState.Normal;
            }
            else
            {
                Yeni.WindowState = FormWindowState.Maximized;
            }
            // Blocks until the form closes; DonusDegerleri is then read from the closed form and
            // returned.
            Yeni.ShowDialog();
            Yeni.Dispose();
            return Yeni.DonusDegerleri;
        }

        /// <summary>
        /// Only delegates to DbUpdate, so it has the same effect on _SqlCommnd and the database
        /// view.
        /// </summary>
        public void DBdenDosya()
        {
            DbUpdate();
        }


        /// <summary>
        /// Leaves every other field at its declared initial value; for example IlkKayitMik stays 0
        /// until a file is loaded.
        /// </summary>
        public RehberClass()
        {
            ObjList = null;
            _OracleCommnd = "";
        }
    }
}
