using System;
using System.Data;
using System.Xml;
using System.IO;

using Telvenor.CeData;
using Telvenor.CeOrtak;

namespace Telvenor.CeClass
{
    /// <summary>
    /// Most public operations are virtual and follow one pattern. A protected SQL* method builds
    /// the statement text from ObjList and the tracking flags, and the public Kayıt* method picks a
    /// target by SqlHedef and runs that text through Firma. Nothing is synchronized, and every add
    /// or remove replaces ObjList or CtrlList with a new array, so one instance has to be driven
    /// from one thread at a time.
    /// </summary>
    public class TelvenorClass
    {
       #region Variables

        /// <summary>
        /// Xml dosyası pathı 
        /// </summary>
        public string dosyayol;

       /// <summary>
       /// Written through the Yeni property and reset to false by LTemizle. No method in this class
       /// branches on it.
       /// </summary>
       private bool yeniClass;

       /// <summary>
       /// Class Yıl ile çalışıyormu
       /// </summary>
       private bool yilclass;

       /// <summary>
        /// Class Tablo Adı
        /// </summary>
        protected string ObjectName;
        /// <summary>
        /// Objects 
        /// </summary>
        protected TelvenorObject[] ObjList = null;
        /// <summary>
        /// ControllObject 
        /// </summary>
        protected TelvenorControlObject[] CtrlList = null;
        /// <summary>
        /// Veritabanı tablo adı 
        /// </summary>
       private string ilkTable;
        /// <summary>
        /// Kontrol Edilecek Liste
        /// </summary>
        protected string RehberList;
       /// <summary>
       /// Firma Bilgileri 
       /// </summary>
       protected TelvenorFirma Firma;
        /// <summary>
        /// Kayıt Edilen ID 
        /// </summary>
       private string kayitlId;

       /// <summary>
       /// Holds the DataSet that XmlYukle parses. XmlYukle reads the file only while this is null,
       /// and LTemizle never resets it. After the first load, or after a subclass assigns
       /// AlpObjXmlList, later loads parse this same DataSet again whatever Path says.
       /// </summary>
       private DataSet dsXmlDosyasi;
       /// <summary>
       /// Getir Sil Ve Değiştir İşlemlerinin Gerçekleştiğği Database Tipi
       /// </summary>
       private SqlHedefTipi hedefArac;
       /// <summary>
       /// ID tipi Getirim işlemlerinde Id ye göremi yoksa primary değişkenlere görezi
       /// </summary>
       private bool idgoregetir;
       /// <summary>
       /// Şube Kodu
       /// </summary>
       private string subeKodu;
       /// <summary>
       /// Kullanıcı takibi yapılıyormu
       /// </summary>
       private bool kullaniciTakibi;
       /// <summary>
       /// Class tablosunun kayıt eden kişisi
       /// </summary>
       private string yaratankullanici;
        /// <summary>
        /// Class tablosunun kayıt edildiği tarih
        /// </summary>
        private DateTime yaratanTarih;
        /// <summary>
        /// Class tablosunun değiştiren kişisi
        /// </summary>
        private string degisenKullanici;
        /// <summary>
        /// Class Tablosunun Değiştiği Tarih
        /// </summary>
        private DateTime degisenTarih;
        /// <summary>
        /// Şube gönderiminde Kayıtları Oluaşacak
        /// </summary>
        private bool subebool;
        /// <summary>
        /// Net işlemlerinde dilde doğruluk testi için alt classları eklememizde belirleyici
        /// </summary>
        private bool ingilizceliste;

        #endregion

       #region Properties

       /// <summary>
       /// SqlHedef Getter Setter
       /// </summary>
        public SqlHedefTipi SqlHedef
        {
            get { return hedefArac; }
            set { hedefArac = value; }
        }
       /// <summary>
       /// Id ye Görez Kayıt Getir GetterSetter
       /// </summary>
        public bool IDyeGoreKayitGetir
        {
            // When true, KayıtGetir, Kayıtlı, KayıtDegistir and KayıtSil key the row by
            // T_TelvenorID = ID instead of by the ObjectPrimary objects.
            get { return idgoregetir; }
            set { idgoregetir = value; }
        }
       /// <summary>
       /// Kayıt Sonrası Oluşan Id
       /// </summary>
        public string ID
        {
            // Filled from a T_TelvenorID column whenever KayıtGetir reads one. The ID-based
            // select, update and delete builders use it as the row key, quoted after SqlMetin
            // doubles its apostrophes.
            get { return kayitlId; }
            set { kayitlId = value; }
        }
       /// <summary>
       /// Yüklenen XML Dataset Non GetterSetter 
       /// </summary>
        protected DataSet AlpObjXmlList
        {
            // Protected access to the cached DataSet. Setting it before XmlYukle makes that call
            // parse this DataSet instead of reading the file.
            get { return dsXmlDosyasi; }
            set { dsXmlDosyasi = value; }
        }
       /// <summary>
       /// CtrlList Null Olur
       /// </summary>
        public void SetCtrlListNull()
        {
            // Only the control list is dropped. CtrlLen becomes 0, so Kullanildimi returns false
            // until controls are added again, while ObjList and all settings are kept.
            CtrlList = null;
        }
       /// <summary>
       /// Class İsmi Non GetterSetter 
       /// </summary>
        public string ClassName
        {
            // Read-only. ObjectName is filled from column 1 of the header table in XmlYukle and is
            // otherwise left to subclasses.
            get { return ObjectName; }
        }
       /// <summary>
       /// Class Yarat GetterSetter
       /// </summary>
        public bool Yeni
        {
            get { return yeniClass; }
            set { yeniClass = value; }
        }
       /// <summary>
       /// Class Year Takibi GetterSetter 
       /// </summary>
       public bool YilKullanilsin
        {
            get { return yilclass; }
            set { yilclass = value; }
        }
       /// <summary>
       /// Şube Kodu GetterSetter Database tablosundaki Şube alanını düzenlerken en kullanışlı olanı clasa atarak alanımızı belirlerez
       /// </summary>
       public string SubeKodu
        {
            get { return subeKodu; }
            set { subeKodu = value; }
        }
       /// <summary>
       /// Firmayı Non GetterSetter Olarak Ekleme
       /// </summary>
        public TelvenorFirma Sirket
        {
            // Write-only and a plain assignment. Unlike ClassHazirla, it leaves SqlHedef and
            // SubeKodu untouched and does not clear the instance.
            set { Firma = value; }
        }
       /// <summary>
       /// Kullanıcı Takibi GetterSetter Olarak Ekleme
       /// </summary>
        public bool KullanıcıTakibi
        {
            get { return kullaniciTakibi; }
            set { kullaniciTakibi = value; }
        }
       /// <summary>
       /// Kayıt Eden Kullanıcı Non GetterSetter 
       /// </summary>
        public string KayitEdenKullanici
        {
            get { return yaratankullanici; }
        }
       /// <summary>
       /// Kayıt Tarihi Non GetterSetter 
       /// </summary>
        public DateTime KayitTarih
        {
            get { return yaratanTarih; }
        }
       /// <summary>
       /// Değiştiren Kullanıcı GetterSetter 
       /// </summary>
        public string DegistirenKullanici
        {
            get { return degisenKullanici; }
        }
       /// <summary>
       /// Değiştirme Tarihi GetterSetter 
       /// </summary>
        public DateTime DegisenTarih
        {
            get { return degisenTarih; }
        }
       /// <summary>
       /// Şube Takibi GetterSetterFirma hangi şube ile çalışıyor ise Sube Kodun onunla kayıt et 
       /// </summary>
        public bool SubeTakibi
        {
            get { return subebool; }
            set { subebool = value; }
        }
       /// <summary>
       /// Net Işlemleri Ingilizce Dilinde çalışacaksa true 
       /// </summary>
        public bool IngilizceColletion
        {
            get { return ingilizceliste; }
            set { ingilizceliste = value; }
        }
       /// <summary>
       /// Kontrol Edilen Liste Adı 
       /// </summary>
        public string RehberListName
        {
            get{return RehberList;}
            set { RehberList = value; }
        }
       /// <summary>
       /// Class Objesi Sayısı Non Getter 
       /// </summary>
        public int ObjLen
        {
            get
            {
                // Reports 0 both for a null list and for the zero-length array that AlpObjSil
                // leaves after removing the last object.
                if (ObjList == null)
                    return 0;
                else
                    return ObjList.Length;
            }
        }
       /// <summary>
       /// Class Kontrol Listesi Adedi Non Getter 
       /// </summary>
        public int CtrlLen
        {
            get
            {
                if (CtrlList == null)
                    return 0;
                else
                    return CtrlList.Length;
            }
        }
       /// <summary>
       /// Databases Table Adı Getter Setter 
       /// </summary>
        public string DataBaseTableName
        {
            get
            {
                // Firma is dereferenced only when yilclass is true, because && skips the right
                // side on false, so an instance without a Firma works until year tracking is
                // switched on. When the firm's active year is in use, the result is the bare
                // ilkTable followed by StringHelper.DbYilKodu and Firma.AktifYil; otherwise the
                // bare name is returned.
                if (yilclass && Firma.AktifYilKullan)
                    return ilkTable + AlpLibrary.Helpers.StringHelper.DbYilKodu + Firma.AktifYil;
                else
                    return ilkTable;
            }
            set
            {
                if (yilclass && Firma.AktifYilKullan)
                {
                    // Strips the year suffix only when it closes the value: the match index must
                    // equal value.Length - 1 - AktifYil.Length. For a 12-character value and a
                    // 4-character AktifYil the match must start at index 7, and then the first 7
                    // characters become ilkTable.
                    int pos = value.LastIndexOf(AlpLibrary.Helpers.StringHelper.DbYilKodu + Firma.AktifYil);
                    if (pos >= 0 && pos == value.Length - 1 - Firma.AktifYil.Length)
                    {
                        ilkTable = value.Substring(0, value.Length - 1 - Firma.AktifYil.Length);
                    }
                    else
                    {
                        // A value whose tail is not the suffix is stored unchanged as the bare
                        // name, and the getter will append the suffix to it.
                        ilkTable = value;
                    }
                }
                else
                {
                    ilkTable = value;
                }

            }
        }



        #endregion

       #region Objectcontrollers

        /// <summary>
        /// TelvenorObject Objesini Döndürür
        /// </summary>
        /// <param name="Index">Seçilecek Index</param>
        /// <returns>TelvenorObject</returns>
        public TelvenorObject AlpObject(int Index)
        {
            // A null list and an out-of-range index both throw a plain Exception. The -1 that
            // AlpObjectIndex returns for an unknown name falls into the range branch, which is how
            // the name-based overload reports a miss.
            if (ObjList == null)
            {
                throw new Exception("Class'da hiç Object bulunmamaktadır.");
            }
            if (ObjList.Length > Index && Index >= 0)
            {
                return ObjList[Index];
            }
            else
            {
                throw new Exception("Class'da bulunmayan Index: " + Index.ToString());
            }
        }
        /// <summary>
        /// CtrlList Dönder 
        /// </summary>
        /// <param name="Index">Index</param>
        /// <returns>CtrlList</returns>
        public TelvenorControlObject CtrlObject(int Index)
        {
            // Applies the same checks as AlpObject(int) to CtrlList.
            if (CtrlList == null)
            {
                throw new Exception("Class'da hiç Control bulunmamaktadır.");
            }
            if (CtrlList.Length > Index && Index >= 0)
            {
                return CtrlList[Index];
            }
            else
            {
                throw new Exception("Class'da bulunmayan Control Index: " + Index.ToString());
            }
        }
        /// <summary>
        /// ObjList Güncelle 
        /// </summary>
        /// <param name="Index">Index</param>
        /// <param name="Value">Verilecek Değer</param>
        public void AlpObjectGuncelle(int Index, TelvenorObject Value)
        {
            if (ObjList == null)
            {
                throw new Exception("Class'da hiç Object bulunmamaktadır.");
            }
            if (ObjList.Length > Index && Index >= 0)
            {
                // The slot takes the given reference as is; null is not rejected here.
                this.ObjList[Index] = Value;
            }
            else
            {
                throw new Exception("Class'da bu Index'e sahip object bulunamadı.");
            }
        }
        /// <summary>
        /// CtrlList Güncelle 
        /// </summary>
        /// <param name="Index">Index</param>
        /// <param name="Value">Verilecek Değer</param>
        public void AlpControlGuncelle(int Index, TelvenorControlObject Value)
        {
            if (CtrlList == null)
            {
                throw new Exception("Class'da hiç Control bulunmamaktadır.");
            }
            if (CtrlList.Length > Index && Index >= 0)
            {
                this.CtrlList[Index] = Value;
            }
            else
            {
                throw new Exception("Class'da bu Index'e sahip control bulunamadı.");
            }
        }
        /// <summary>
        /// ObjList Index Döndürür 
        /// </summary>
        /// <param name="ObjName">Obje Adı</param>
        /// <returns>Index</returns>
        public int AlpObjectIndex(string ObjName)
        {
            if (ObjList == null)
            {
                return -1;
            }
            else
            {
                // Linear scan in list order. The first object whose ObjectName or
                // DataBaseColumnName equals the argument (ordinal, case-sensitive) wins, so a name
                // that is one object's ObjectName and another's column name resolves to the lower
                // index.
                for (int i = 0; i < this.ObjLen; i++)
                {
                    if (ObjList[i].ObjectName == ObjName || ObjList[i].DataBaseColumnName == ObjName)
                        return i;
                }
                return -1;
            }
        }
        /// <summary>
        /// ListControl Index Döndürür 
        /// </summary>
        /// <param name="TblName">Tablo Adı</param>
        /// <param name="ClmnName">Kolon Adı</param>
        /// <returns></returns>
        public int AlpControlIndex(string TblName, string ClmnName)
        {
            if (CtrlList == null)
            {
                return -1;
            }
            else
            {
                for (int i = 0; i < this.CtrlLen; i++)
                {
                    // Both the control's DataBaseTableName and its TableColumnName must equal the
                    // arguments; otherwise -1 is returned.
                    if (CtrlList[i].DataBaseTableName == TblName && CtrlList[i].TableColumnName == ClmnName)
                        return i;
                }
                return -1;
            }
        }
        /// <summary>
        /// TelvenorObject Döndürür 
        /// </summary>
        /// <param name="ObjName">Obje Adı</param>
        /// <returns>TelvenorObject</returns>
        public TelvenorObject AlpObject(string ObjName)
        {
            // An unknown name yields index -1, so this throws the 'bulunmayan Index: -1' exception
            // instead of returning null. Callers that need to handle a miss without an exception
            // must call AlpObjectIndex first.
            return AlpObject(AlpObjectIndex(ObjName));
        }
        /// <summary>
        /// ControlList Index Döner 
        /// </summary>
        /// <param name="TblName">Tablo Adı</param>
        /// <param name="ClmnName">Kolon Adı</param>
        /// <returns></returns>
        public TelvenorControlObject AlpControl(string TblName, string ClmnName)
        {
            // Like AlpObject(string): a pair with no match throws from CtrlObject with index -1.
            return CtrlObject(AlpControlIndex(TblName, ClmnName));
        }
        /// <summary>
        /// ObjList Ekler 
        /// </summary>
        /// <param name="Yeni">Yeni Değer</param>
        public void AlpObjEkle(TelvenorObject Yeni)
        {
            // Grows by exactly one per call. The old array is kept in tmp, a new array of Length +
            // 1 is allocated, the old entries are copied over and Yeni goes in the last slot.
            // Building n objects copies n(n-1)/2 references in total, for example 0+1+2+3 = 6 for
            // four adds. Duplicate names are not checked, and the order of addition is the column
            // order every SQL builder uses.
            TelvenorObject[] tmp = ObjList;
            if (ObjList == null)
                this.ObjList = new TelvenorObject[1];
            else
            {
                ObjList = new TelvenorObject[ObjList.Length + 1];
            }
            if (tmp != null)
            {
                for (int i = 0; i < tmp.Length; i++)
                    ObjList[i] = tmp[i];
            }
            ObjList[ObjList.Length - 1] = Yeni;
        }
        /// <summary>
        /// CtrlList Ekler 
        /// </summary>
        /// <param name="Yeni">Yeni Değer</param>
        public void AlpCtrlEkle(TelvenorControlObject Yeni)
        {
            // Uses the same grow-by-one copy as AlpObjEkle, for the control list.
            TelvenorControlObject[] tmp = CtrlList;
            if (CtrlList == null)
                this.CtrlList = new TelvenorControlObject[1];
            else
            {
                CtrlList = new TelvenorControlObject[CtrlList.Length + 1];
            }
            if (tmp != null)
            {
                for (int i = 0; i < tmp.Length; i++)
                    CtrlList[i] = tmp[i];
            }
            CtrlList[CtrlList.Length - 1] = Yeni;
        }
        /// <summary>
        /// ObjList Sil 
        /// </summary>
        /// <param name="Index">Index</param>
        public void AlpObjSil(int Index)
        {
            if (ObjList == null)
            {
                throw new Exception("Class'da hiç Object bulunmamaktadır.");
            }

            if (ObjList.Length > Index && Index >= 0)
            {
                int i = Index;
                // First shifts every entry after Index one slot to the left, then copies all but
                // the last slot into a new array one shorter. For [A,B,C] with Index 1 the shift
                // gives [A,C,C] and the copy gives [A,C]. Removing the only object leaves a
                // zero-length array rather than null, so later calls throw from the range check
                // instead of the 'hiç Object' check.
                while (i < this.ObjLen - 1)
                {
                    ObjList[i] = ObjList[i + 1];
                    i++;
                }

                TelvenorObject[] tmp = ObjList;
                ObjList = new TelvenorObject[ObjList.Length - 1];
                if (tmp != null)
                {
                    i = 0;
                    // tmp[i++] reads tmp[i] before the increment, so each slot i receives tmp[i].
                    while (i < ObjList.Length)
                        ObjList[i] = tmp[i++];
                }
            }
            else
            {
                throw new Exception("Class'da bu Index'e sahip object bulunamadı.");
            }
        }
        /// <summary>
        /// CtrlList Sil 
        /// </summary>
        /// <param name="Index">Index</param>
        public void AlpCtrlSil(int Index)
        {
            if (CtrlList == null)
            {
                throw new Exception("Class'da hiç Control bulunmamaktadır.");
            }
            if (CtrlList.Length > Index && Index >= 0)
            {
                int i = Index;
                // Uses the same shift-then-shrink removal as AlpObjSil, applied to CtrlList.
                while (i < this.CtrlList.Length - 1)
                {
                    CtrlList[i] = CtrlList[i + 1];
                    i++;
                }
                TelvenorControlObject[] tmp = CtrlList;
                CtrlList = new TelvenorControlObject[CtrlList.Length - 1];
                if (tmp != null)
                {
                    i = 0;
                    while (i < CtrlList.Length)
                        CtrlList[i] = tmp[i++];
                }
            }
            else
            {
                throw new Exception("Class'da bu Index'e sahip control bulunamadı.");
            }

        }
        /// <summary>
        /// Class Xmlinde Yazılacak Tabloyu Atamak 
        /// </summary>
        /// <returns></returns>
        public DataTable SatirList()
        {
            // Produces the 'AlpObject' table that XmlKaydet stores as the second table of the
            // file, one row per ObjList entry in list order. XmlYukle reads these columns back by
            // name, so renaming a column stops that field from loading. Enum-typed fields go into
            // Int32 columns and the two numeric values into Decimal columns.
            DataTable tblAra = new DataTable();
            tblAra.TableName = "AlpObject";
            DataColumn dClmn = null;
            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.Int32");
            dClmn.ColumnName = "DataBaseColumnLen";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.String");
            dClmn.ColumnName = "DataBaseColumnName";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.String");
            dClmn.ColumnName = "Aciklama";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.Int32");
            dClmn.ColumnName = "DataBaseColumnTipi";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.String");
            dClmn.ColumnName = "DataBaseColumnTipAdi";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.Boolean");
            dClmn.ColumnName = "ObjectBosGecme";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.String");
            dClmn.ColumnName = "ObjectName";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.Int32");
            dClmn.ColumnName = "ObjectTip";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.Int32");
            dClmn.ColumnName = "ObjectYuvarlama";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.Boolean");
            dClmn.ColumnName = "ValueTamamla";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.Boolean");
            dClmn.ColumnName = "ObjectKisitKullan";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.Int32");
            dClmn.ColumnName = "ObjectKisit";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.String");
            dClmn.ColumnName = "ObjectKisitValue";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.Boolean");
            dClmn.ColumnName = "ObjectPrimary";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.Decimal");
            dClmn.ColumnName = "ObjectDefaultValueSayısal";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.Decimal");
            dClmn.ColumnName = "ObjectValueSayısal";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.String");
            dClmn.ColumnName = "ObjectDefaultValueString";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.String");
            dClmn.ColumnName = "ObjectValueString";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.Boolean");
            dClmn.ColumnName = "MemberObject";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.String");
            dClmn.ColumnName = "MemberFileName";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.Boolean");
            dClmn.ColumnName = "MemberUstKullan";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.String");
            dClmn.ColumnName = "MemberObjectColumnName";
            tblAra.Columns.Add(dClmn);


            // A null or empty ObjList gives a table with columns but no rows. When XmlYukle reads
            // such a table back, it clears the whole instance.
            if (ObjList != null)
            {
                if (ObjList.Length > 0)
                {
                    for (int i = 0; i < ObjList.Length; i++)
                    {
                        DataRow row = tblAra.NewRow();
                        // Each row copies the object's current state, so the live values
                        // (ObjectValueSayısal, ObjectValueString) are saved beside the defaults
                        // and come back on load.
                        row["DataBaseColumnLen"] = ObjList[i].DataBaseColumnLen;
                        row["DataBaseColumnName"] = ObjList[i].DataBaseColumnName;
                        row["Aciklama"] = ObjList[i].Aciklama;
                        row["DataBaseColumnTipi"] = ObjList[i].DataBaseColumnTipi;
                        row["ObjectBosGecme"] = ObjList[i].ObjectBosGecme;
                        row["ObjectName"] = ObjList[i].ObjectName;
                        row["ObjectTip"] = ObjList[i].ObjectTip;
                        row["ObjectYuvarlama"] = ObjList[i].ObjectYuvarlama;
                        row["ValueTamamla"] = ObjList[i].ValueTamamla;
                        row["ObjectKisitKullan"] = ObjList[i].ObjectKisitKullan;
                        row["ObjectKisit"] = ObjList[i].ObjectKisit;
                        row["ObjectKisitValue"] = ObjList[i].ObjectKisitValue;
                        row["ObjectPrimary"] = ObjList[i].ObjectPrimary;
                        row["ObjectDefaultValueSayısal"] = ObjList[i].ObjectDefaultValueSayısal;
                        row["ObjectValueSayısal"] = ObjList[i].ObjectValueSayısal;
                        row["ObjectDefaultValueString"] = ObjList[i].ObjectDefaultValueString;
                        row["ObjectValueString"] = ObjList[i].ObjectValueString;
                        row["MemberObject"] = ObjList[i].MemberObject;
                        row["MemberFileName"] = ObjList[i].MemberFileName;
                        row["MemberUstKullan"] = ObjList[i].MemberUstKullan;
                        row["MemberObjectColumnName"] = ObjList[i].MemberObjectColumnName;
                        tblAra.Rows.Add(row);
                    }
                }
            }
            return tblAra;
        }


        /// <summary>
        /// Class Xmlinde Yazılacak Tabloyu Atamak 
        /// </summary>
        /// <returns></returns>
        public DataTable ControlList()
        {
            // Produces the 'AlpControlObject' table. XmlYukle finds it by this exact name rather
            // than by position, and treats its absence as no controls.
            DataTable tblAra = new DataTable();
            tblAra.TableName = "AlpControlObject";
            DataColumn dClmn = null;
            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.String");
            dClmn.ColumnName = "DbTableName";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.String");
            dClmn.ColumnName = "TableColumnName";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.Boolean");
            dClmn.ColumnName = "YilKullanilsin";
            tblAra.Columns.Add(dClmn);


            if (CtrlList != null)
            {
                if (CtrlList.Length > 0)
                {
                    for (int i = 0; i < CtrlList.Length; i++)
                    {
                        DataRow row = tblAra.NewRow();
                        // XmlYukle reads DbTableName and TableColumnName back from each row, and
                        // reads YilKullanilsin back only when that column exists.
                        row["DbTableName"] = CtrlList[i].DbTableName;
                        row["TableColumnName"] = CtrlList[i].TableColumnName;
                        row["YilKullanilsin"] = CtrlList[i].YilKullanilsin;
                        tblAra.Rows.Add(row);
                    }
                }
            }


            return tblAra;
        }
        /// <summary>
        /// XML Kayıt
        /// </summary>
        /// <param name="Path">Kayıt Path</param>
        /// <param name="Sifre">Encrpted Şifre</param>
        public virtual void XmlKaydet(string Path,string Sifre)
        {
            // Builds a one-row 'AlpClass' header with the class-level settings, then appends the
            // object and control tables. The table order is part of the file format: XmlYukle
            // reads the header from Tables[0], by column position for its first four columns, and
            // the objects from Tables[1].
            DataTable tblAra = new DataTable();
            tblAra.TableName = "AlpClass";
            DataColumn dClmn = null;
            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.String");
            dClmn.ColumnName = "DataBaseTableName";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.String");
            dClmn.ColumnName = "ObjectName";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.String");
            dClmn.ColumnName = "RehberList";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.Boolean");
            dClmn.ColumnName = "KullanıcıTakibi";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.Boolean");
            dClmn.ColumnName = "SubeTakibi";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.Boolean");
            dClmn.ColumnName = "UluslarArasiDil";
            tblAra.Columns.Add(dClmn);

            dClmn = new DataColumn();
            dClmn.DataType = Type.GetType("System.Boolean");
            dClmn.ColumnName = "YilKullanilsin";
            tblAra.Columns.Add(dClmn);

            DataRow rowx = tblAra.NewRow();
            // The bare ilkTable is written, not DataBaseTableName, so no year suffix is saved. On
            // load, the suffix is added again from whatever Firma holds at that time.
            rowx["DataBaseTableName"] = ilkTable;
            rowx["ObjectName"] = ObjectName;
            rowx["RehberList"] = RehberList;
            rowx["KullanıcıTakibi"] = kullaniciTakibi;
            rowx["SubeTakibi"] = subebool;
            rowx["UluslarArasiDil"] = ingilizceliste;
            rowx["YilKullanilsin"] = yilclass;

            tblAra.Rows.Add(rowx);

            DataTable tbx = this.SatirList();
            DataTable tbx2 = this.ControlList();

            // XmlYukle builds its XMLEncryptor with this same literal and passes its own Sifre, so
            // saving and loading pair up through these two constructor arguments.
            XMLEncryptor xmlen = new XMLEncryptor("CeDataClassXml", Sifre);
            DataSet ds = new DataSet();
            ds.Tables.Add(tblAra);
            ds.Tables.Add(tbx);
            ds.Tables.Add(tbx2);

            // Nothing here catches, so any exception from WriteEncryptedXML reaches the caller.
            xmlen.WriteEncryptedXML(ds, Path);

        }
        /// <summary>
        /// XML'den Yükle
        /// </summary>
        /// <param name="Path">XML Path</param>
        /// <param name="Sifre">Encrypt şifre</param>
        public virtual void XmlYukle(string Path, string Sifre)
        {
            // Clearing first means a load that throws partway leaves a cleared or partly filled
            // instance, not the previous one. LTemizle does not touch dsXmlDosyasi, which the
            // cache check below relies on.
            LTemizle();
            // dosyayol becomes the directory part of Path with a trailing backslash. Splitting
            // 'a\b\c.xml' gives [a, b, c.xml], the loop joins all but the last into 'a\b', and the
            // backslash is appended to give 'a\b\'. A Path with no backslash leaves dosyayol
            // empty.
            string[] ara = Path.Split("\\".ToCharArray());
            try
            {
                dosyayol = "";
                for (int i = 0; i < ara.Length - 1; i++)
                    if (dosyayol != "")
                        dosyayol = dosyayol + "\\" + ara[i];
                    else
                        dosyayol = ara[i];

                if (dosyayol != "")
                    dosyayol = dosyayol + "\\";
            }
            catch { }

            // The file is read only when no DataSet is cached. If one is cached, Path is used for
            // dosyayol alone and its existence is not checked. A missing file throws an Exception
            // naming Path.
            if (dsXmlDosyasi == null)
            {
                if (File.Exists(Path))
                {
                    dsXmlDosyasi = new DataSet();
                    XMLEncryptor xmlen = new XMLEncryptor("CeDataClassXml", Sifre);
                    dsXmlDosyasi = xmlen.ReadEncryptedXML(Path);
                }
                else
                    throw new Exception("Dosya mevcut değil (" + Path + ")");
            }

            // Fewer than two tables means there is no object table, and the final LTemizle then
            // leaves the instance empty.
            if (dsXmlDosyasi.Tables.Count > 1)
            {
                DataTable tbl = dsXmlDosyasi.Tables[0];
                if (tbl.Rows.Count > 0)
                {
                    // ilkTable is assigned directly, bypassing the DataBaseTableName setter, so
                    // the stored name is taken as the bare name. Columns 0 and 1 are read by
                    // position, and RehberList and KullanıcıTakibi come from positions 2 and 3
                    // only when the table has more than three columns. The later flags are read by
                    // name when present, so files with fewer header columns still load with those
                    // flags left false.
                    ilkTable = tbl.Rows[0][0].ToString();
                    ObjectName = tbl.Rows[0][1].ToString();
                    if (tbl.Columns.Count > 3)
                    {
                        RehberList = tbl.Rows[0][2].ToString();
                        // bool.Parse accepts 'True' or 'False' in any case, with surrounding white
                        // space. An empty or other text throws FormatException, which is not
                        // caught here.
                        kullaniciTakibi = bool.Parse(tbl.Rows[0][3].ToString());
                    }
                    if (tbl.Columns.IndexOf("SubeTakibi") >= 0)
                    {
                        subebool = bool.Parse(tbl.Rows[0]["SubeTakibi"].ToString());
                    }
                    if (tbl.Columns.IndexOf("UluslarArasiDil") >= 0)
                    {
                        ingilizceliste = bool.Parse(tbl.Rows[0]["UluslarArasiDil"].ToString());
                    }
                    if (tbl.Columns.IndexOf("YilKullanilsin") >= 0)
                    {
                        yilclass = bool.Parse(tbl.Rows[0]["YilKullanilsin"].ToString());
                    }
                }
                // Controls are found by table name. Each row becomes a new TelvenorControlObject
                // carrying the current Firma and is appended with AlpCtrlEkle, starting from the
                // empty list that LTemizle left. Without that table, CtrlList is set to null.
                if (dsXmlDosyasi.Tables.IndexOf("AlpControlObject") >= 0)
                {

                    DataTable tblLs = dsXmlDosyasi.Tables[dsXmlDosyasi.Tables.IndexOf("AlpControlObject")];
                    if (tblLs.Rows.Count > 0)
                    {
                        for (int t = 0; t < tblLs.Rows.Count; t++)
                        {
                            // The control receives whatever Firma holds at load time, so
                            // ClassHazirla or Sirket has to run before XmlYukle when the controls
                            // need the firm.
                            TelvenorControlObject objx = new TelvenorControlObject(Firma);
                            objx.DbTableName = tblLs.Rows[t]["DbTableName"].ToString();
                            objx.TableColumnName = tblLs.Rows[t]["TableColumnName"].ToString();
                            if (tblLs.Columns.IndexOf("YilKullanilsin") >= 0)
                            {
                                objx.YilKullanilsin = bool.Parse(tblLs.Rows[t]["YilKullanilsin"].ToString());
                            }
                            AlpCtrlEkle(objx);
                        }
                    }
                }
                else
                    CtrlList = null;



                // The object table is taken by position, as Tables[1], whatever its name;
                // XmlKaydet always writes it second.
                DataTable tb = dsXmlDosyasi.Tables[1];
                if (tb.Rows.Count > 0)
                {
                    for (int i = 0; i < tb.Rows.Count; i++)
                    {
                        TelvenorObject obj = new TelvenorObject();
                        // These fields are read unconditionally with the column indexer and
                        // int.Parse, double.Parse or bool.Parse, so every file needs these columns
                        // with non-empty values. A missing column throws ArgumentException and a
                        // bad value throws FormatException.
                        obj.DataBaseColumnLen = int.Parse(tb.Rows[i]["DataBaseColumnLen"].ToString());
                        obj.DataBaseColumnName = tb.Rows[i]["DataBaseColumnName"].ToString();

                        // Maps the stored type code, compared as text, to a TelvenorDBType by
                        // listing each code from '0' to '27'. Any other text leaves
                        // DataBaseColumnTipi as the new TelvenorObject had it.
                        if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "0")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbbigint;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "1")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbbinary;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "2")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbbit;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "3")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbchar;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "4")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbdatetime;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "5")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbdecimal;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "6")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbfloat;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "7")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbimage;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "8")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbint;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "9")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbmoney;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "10")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbnchar;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "11")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbntext;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "12")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbnumeric;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "13")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbnvarchar;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "14")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbnvarchar_MAX;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "15")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbreal;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "16")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbsmalldatetime;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "17")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbsmallint;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "18")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbsmallmoney;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "19")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbsql_variant;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "20")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbtext;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "21")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbtimestamp;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "22")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbtinyint;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "23")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbvarbinary;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "24")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbvarbinary_MAX;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "25")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbvarchar;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "26")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbvarchar_MAX;
                        else if (tb.Rows[i]["DataBaseColumnTipi"].ToString() == "27")
                            obj.DataBaseColumnTipi = TelvenorDBType.dbxml;

                        obj.ObjectBosGecme = bool.Parse(tb.Rows[i]["ObjectBosGecme"].ToString());
                        obj.ObjectName = tb.Rows[i]["ObjectName"].ToString();
                        // ObjectTip codes '0' to '3' map to Sayısal, AlfaSayısal, Logical and
                        // Tarih in that order. Any other text leaves the property as constructed.
                        if (tb.Rows[i]["ObjectTip"].ToString() == "0")
                            obj.ObjectTip = TelvenorObjectTip.Sayısal;
                        else if (tb.Rows[i]["ObjectTip"].ToString() == "1")
                            obj.ObjectTip = TelvenorObjectTip.AlfaSayısal;
                        else if (tb.Rows[i]["ObjectTip"].ToString() == "2")
                            obj.ObjectTip = TelvenorObjectTip.Logical;
                        else if (tb.Rows[i]["ObjectTip"].ToString() == "3")
                            obj.ObjectTip = TelvenorObjectTip.Tarih;
                        // ObjectYuvarlama must be integer text; int.Parse throws on an empty cell.
                        obj.ObjectYuvarlama = int.Parse(tb.Rows[i]["ObjectYuvarlama"].ToString());
                        obj.ValueTamamla = bool.Parse(tb.Rows[i]["ValueTamamla"].ToString());
                        obj.ObjectKisitKullan = bool.Parse(tb.Rows[i]["ObjectKisitKullan"].ToString());
                        obj.MemberObject = bool.Parse(tb.Rows[i]["MemberObject"].ToString());
                        // ObjectKisit codes '0' to '8' map to the nine TelvenorKısıt members
                        // listed. Any other text leaves the property as constructed.
                        if (tb.Rows[i]["ObjectKisit"].ToString() == "0")
                            obj.ObjectKisit = TelvenorKısıt.IleBasliyan;
                        else if (tb.Rows[i]["ObjectKisit"].ToString() == "1")
                            obj.ObjectKisit = TelvenorKısıt.IleBiten;
                        else if (tb.Rows[i]["ObjectKisit"].ToString() == "2")
                            obj.ObjectKisit = TelvenorKısıt.Arasında;
                        else if (tb.Rows[i]["ObjectKisit"].ToString() == "3")
                            obj.ObjectKisit = TelvenorKısıt.Eşit;
                        else if (tb.Rows[i]["ObjectKisit"].ToString() == "4")
                            obj.ObjectKisit = TelvenorKısıt.Benziyor;
                        else if (tb.Rows[i]["ObjectKisit"].ToString() == "5")
                            obj.ObjectKisit = TelvenorKısıt.Büyük;
                        else if (tb.Rows[i]["ObjectKisit"].ToString() == "6")
                            obj.ObjectKisit = TelvenorKısıt.Kücük;
                        else if (tb.Rows[i]["ObjectKisit"].ToString() == "7")
                            obj.ObjectKisit = TelvenorKısıt.BüyükEsit;
                        else if (tb.Rows[i]["ObjectKisit"].ToString() == "8")
                            obj.ObjectKisit = TelvenorKısıt.KücükEsik;
                        obj.ObjectKisitValue = tb.Rows[i]["ObjectKisitValue"].ToString();
                        obj.ObjectPrimary = bool.Parse(tb.Rows[i]["ObjectPrimary"].ToString());
                        // Both numeric fields are parsed with double.Parse using the current
                        // culture's number format, from the Decimal columns that SatirList wrote.
                        obj.ObjectDefaultValueSayısal = double.Parse(tb.Rows[i]["ObjectDefaultValueSayısal"].ToString());
                        obj.ObjectValueSayısal = double.Parse(tb.Rows[i]["ObjectValueSayısal"].ToString());
                        obj.ObjectDefaultValueString = tb.Rows[i]["ObjectDefaultValueString"].ToString();
                        obj.ObjectValueString = tb.Rows[i]["ObjectValueString"].ToString();
                        // These four columns are optional. Files written without them still load,
                        // and the objects keep the constructor's values for those fields.
                        if (tb.Columns.IndexOf("Aciklama") >= 0)
                        {
                            obj.Aciklama = tb.Rows[i]["Aciklama"].ToString();
                        }
                        if (tb.Columns.IndexOf("MemberFileName") >= 0)
                        {
                            obj.MemberFileName = tb.Rows[i]["MemberFileName"].ToString();
                        }
                        if (tb.Columns.IndexOf("MemberUstKullan") >= 0)
                        {
                            obj.MemberUstKullan = bool.Parse(tb.Rows[i]["MemberUstKullan"].ToString());
                        }
                        if (tb.Columns.IndexOf("MemberObjectColumnName") >= 0)
                        {
                            obj.MemberObjectColumnName = tb.Rows[i]["MemberObjectColumnName"].ToString();
                        }
                        // Objects are appended in file order, which becomes the column order of
                        // INSERT statements and of CREATE TABLE in DbUpdate.
                        AlpObjEkle(obj);
                    }
                }
                else
                    LTemizle();
            }
            else
                LTemizle();
        }
        /// <summary>
        /// Boşlat
        /// </summary>
        public virtual void LTemizle()
        {
            // The name is cleared through the setter while YilKullanilsin still holds its old
            // value, so with year tracking on, Firma is read here. An empty value has no suffix
            // match, so ilkTable becomes empty either way. ObjectName, RehberList, ID, SqlHedef,
            // IDyeGoreKayitGetir, SubeKodu, Firma and the cached DataSet are kept.
            this.DataBaseTableName = "";
            this.KullanıcıTakibi = false;
            this.SubeTakibi = false;
            this.IngilizceColletion = false;
            this.ObjList = null;
            this.CtrlList = null;
            this.yeniClass = false;
            this.YilKullanilsin = false;
        }
        /// <summary>
        /// Kayıt Yeni String 
        /// </summary>
        /// <returns>Insert String</returns>
        protected string SQLKayıtYeni()
        {
            // Both guards throw before any text is built: an empty table name and an empty object
            // list are both rejected.
            if (DataBaseTableName == "")
                throw new Exception("Database Tablo ismi 'DataBaseTableName' propertisine boş geçilemez.");
            if (ObjLen > 0)
            {
                // Lists the columns in ObjList order, then the optional Sube and audit columns.
                // With objects Kod (AlfaSayısal, 'A1') and Miktar (Sayısal, 3) on table T, and
                // only SubeTakibi on with SubeKodu 'S1', the result is INSERT INTO
                // T(Kod,Miktar,[Sube]) VALUES ('A1','3','S1').
                string sqlComm = "INSERT INTO " + DataBaseTableName + "(";
                for (int i = 0; i < ObjLen; i++)
                {
                    sqlComm += ObjList[i].DataBaseColumnName;
                    if (i != ObjLen - 1)
                        sqlComm += ",";
                }
                // The extra columns go after all objects, and the value loop below appends their
                // values in the same order, keeping the two lists aligned.
                if (SubeTakibi)
                {
                    sqlComm += ",[Sube]";
                }
                if (KullanıcıTakibi)
                {
                    sqlComm += ",[YaratanKullanici],[YaratanTarih]";
                }
                sqlComm += ") VALUES (";
                for (int i = 0; i < ObjLen; i++)
                {
                    // Values are always quoted. Sayısal uses ToString with commas turned into
                    // periods, so 12,5 printed under a comma culture becomes '12.5'. Logical is
                    // quoted as the integer AlpConvert.BoolToInt returns. Tarih is written as NULL
                    // when its text contains 1900-01-01, and otherwise quoted as printed.
                    // Everything else is a string with apostrophes doubled, so d'a becomes 'd''a',
                    // after an AlpConvert conversion when IngilizceColletion is on.
                    if (ObjList[i].ObjectTip == TelvenorObjectTip.Sayısal)
                        sqlComm += "'" + ObjList[i].ObjectValueSayısal.ToString().Replace(",",".") + "'";
                    else if (ObjList[i].ObjectTip == TelvenorObjectTip.Logical)
                        sqlComm += "'" + AlpConvert.BoolToInt(ObjList[i].ObjectValueLogical).ToString() + "'";
                    else if (ObjList[i].ObjectTip == TelvenorObjectTip.Tarih)
                        if (ObjList[i].ObjectValueTarih.ToString().IndexOf("1900-01-01") != -1)
                            sqlComm += " NULL ";
                        else
                            sqlComm += " '" + ObjList[i].ObjectValueTarih.ToString() + "' ";
                    else
                        if (!this.IngilizceColletion)
                        {
                            sqlComm += "'" + ObjList[i].ObjectValueString.ToString().Replace("'", "''") + "'";
                        }
                        else
                        {
                            sqlComm += "'" + AlpConvert.DbTrToNetsisEng(ObjList[i].ObjectValueString.ToString()).Replace("'", "''") + "'";
                        }
                    if (i != ObjLen - 1)
                        sqlComm += ",";
                }
                if (SubeTakibi)
                {
                    // An empty SubeKodu stores NULL in [Sube]. Any other code is quoted with its
                    // apostrophes doubled by SqlMetin.
                    if (SubeKodu != "")
                        sqlComm += ",'" + SqlMetin(SubeKodu) + "'";
                    else
                        sqlComm += ",NULL";
                }
                if (KullanıcıTakibi)
                {
                    // The creation audit values are Firma.KullanıcıLoginName and DateTime.Now,
                    // formatted by the current culture's default ToString.
                    sqlComm += ",'" + SqlMetin(Firma.KullanıcıLoginName) +
                        "','" + DateTime.Now.ToString() + "'";

                }
                sqlComm += ")";

                return sqlComm;
            }
            else
                throw new Exception("Class'da hiç obje bulunmamaktadır.");
        }
        /// <summary>
        /// Register class control
        /// </summary>
        public virtual void KayitKontrol()
        {
            // Checks only objects that are primary or have ObjectBosGecme set, and throws on the
            // first one still at its empty or default value. An AlfaSayısal fails with empty text.
            // A Sayısal fails when its value equals its default, so with default 0 a value of 0
            // fails. A Tarih fails when its text, parsed and printed as a short date, equals
            // ObjectDefaultValueString. Logical objects are never rejected.
            for (int i = 0; i < ObjLen; i++)
            {
                if (AlpObject(i).ObjectPrimary || AlpObject(i).ObjectBosGecme)
                {
                    // DateTime.Parse runs on the Tarih text here, so a Tarih object whose text is
                    // not a date throws FormatException instead of the 'veri bulunmamaktadır'
                    // message.
                    if ((AlpObject(i).ObjectTip == TelvenorObjectTip.AlfaSayısal && AlpObject(i).ObjectValueString == "") || (AlpObject(i).ObjectTip == TelvenorObjectTip.Tarih && DateTime.Parse(AlpObject(i).ObjectValueString).ToShortDateString() == AlpObject(i).ObjectDefaultValueString) || (AlpObject(i).ObjectTip == TelvenorObjectTip.Sayısal && AlpObject(i).ObjectValueSayısal == AlpObject(i).ObjectDefaultValueSayısal))
                        throw new Exception(AlpObject(i).ObjectName + " alanında veri bulunmamaktadır.");
                }
            }
        }
        /// <summary>
        /// Valid member class
        /// </summary>
        /// <param name="MemberAlt"></param>
        public virtual void KayitKontrol(TelvenorClass MemberAlt)
        {
            // Applies the same rules to another instance's objects, so a caller can validate a
            // member class alongside this one.
            for (int i = 0; i < MemberAlt.ObjLen; i++)
            {
                if (MemberAlt.AlpObject(i).ObjectPrimary || MemberAlt.AlpObject(i).ObjectBosGecme)
                {
                    if ((MemberAlt.AlpObject(i).ObjectTip == TelvenorObjectTip.AlfaSayısal && MemberAlt.AlpObject(i).ObjectValueString == "") || (MemberAlt.AlpObject(i).ObjectTip == TelvenorObjectTip.Tarih && DateTime.Parse(MemberAlt.AlpObject(i).ObjectValueString).ToShortDateString() == MemberAlt.AlpObject(i).ObjectDefaultValueString) || (MemberAlt.AlpObject(i).ObjectTip == TelvenorObjectTip.Sayısal && MemberAlt.AlpObject(i).ObjectValueSayısal == MemberAlt.AlpObject(i).ObjectDefaultValueSayısal))
                        throw new Exception(MemberAlt.AlpObject(i).ObjectName + " alanında veri bulunmamaktadır.");
                }
            }
        }
        /// <summary>
        /// Kayıt yeni
        /// </summary>
        public virtual void KayıtYeni()
        {
            // Validation runs before any text is built, so a missing required value throws without
            // reaching either database.
            KayitKontrol();
            string sqlComm = this.SQLKayıtYeni();
            // Mobil sends the statement to Firma.DatabaseIslemleriCe and Server sends it to
            // Firma.DatabaseIslemleri. MobilServer runs both with the Ce side first, and
            // ServerMobil runs them in the reverse order. The two calls are not wrapped together:
            // if the first Komut throws the second never runs, and if the second throws the first
            // has already been applied.
            if (SqlHedef == SqlHedefTipi.Mobil)
            {
                Firma.DatabaseIslemleriCe.Komut(sqlComm);
            }
            else if (SqlHedef == SqlHedefTipi.Server)
            {
                Firma.DatabaseIslemleri.Komut(sqlComm);
            }
            else if (SqlHedef == SqlHedefTipi.MobilServer)
            {
                Firma.DatabaseIslemleriCe.Komut(sqlComm);
                Firma.DatabaseIslemleri.Komut(sqlComm);
            }
            else if (SqlHedef == SqlHedefTipi.ServerMobil)
            {
                Firma.DatabaseIslemleri.Komut(sqlComm);
                Firma.DatabaseIslemleriCe.Komut(sqlComm);
            }
        }




        #region Update

        /// <summary>
        /// Kayıt Değiştir String
        /// </summary>
        /// <returns></returns>
        protected string SQLKayıtDegistir()
        {
            // Builds an UPDATE with the non-primary objects in SET and the primary objects in
            // WHERE, in ObjList order. The Sube and change-audit assignments follow the object
            // assignments.
            if (DataBaseTableName == "")
                throw new Exception("Database Tablo ismi 'DataBaseTableName' propertisine boş geçilemez.");
            if (ObjLen > 0)
            {
                string sqlComm = "UPDATE " + DataBaseTableName + " SET ";
                // Here bosmu means an item has already been written, which decides whether a comma
                // is needed. It is reset before the WHERE loop, where it decides whether ' AND '
                // is needed.
                bool bosmu = false;
                for (int i = 0; i < ObjLen; i++)
                {
                    if (!ObjList[i].ObjectPrimary)
                    {
                        if (bosmu)
                            sqlComm += ",";
                        // Sayısal and Logical objects both take their value from
                        // ObjectValueSayısal here, with commas turned into periods. A Tarih
                        // containing 1900-01-01 is set to NULL, and strings get their apostrophes
                        // doubled, as in SQLKayıtYeni.
                        if (ObjList[i].ObjectTip == TelvenorObjectTip.Sayısal || ObjList[i].ObjectTip == TelvenorObjectTip.Logical)
                            sqlComm += ObjList[i].DataBaseColumnName + "='" + ObjList[i].ObjectValueSayısal.ToString().Replace(",", ".") + "'";
                        else if (ObjList[i].ObjectTip == TelvenorObjectTip.Logical)
                            sqlComm += ObjList[i].DataBaseColumnName + "='" + AlpConvert.BoolToInt(ObjList[i].ObjectValueLogical).ToString() + "'";
                        else if (ObjList[i].ObjectTip == TelvenorObjectTip.Tarih)
                            if (ObjList[i].ObjectValueTarih.ToString().IndexOf("1900-01-01") != -1)
                                sqlComm += ObjList[i].DataBaseColumnName + " = NULL ";
                            else
                                sqlComm += ObjList[i].DataBaseColumnName + " = '" + ObjList[i].ObjectValueTarih.ToString() + "' ";
                        else
                            if (!this.IngilizceColletion)
                            {
                                sqlComm += ObjList[i].DataBaseColumnName + "='" + ObjList[i].ObjectValueString.ToString().Replace("'", "''") + "'";
                            }
                            else
                            {
                                sqlComm += ObjList[i].DataBaseColumnName + "='" + AlpConvert.DbTrToNetsisEng(ObjList[i].ObjectValueString.ToString()).Replace("'", "''") + "'";
                            }
                        bosmu = true;
                    }
                }
                // Adds the separator before the tracking columns. With one object item and both
                // flags on, the tail is A='x',[Sube] =
                // 'S1',[DegisenKullanici]='u',[DegisenTarih]='...'. The comma between Sube and the
                // audit pair is added only when both flags are on.
                if (bosmu && (this.SubeTakibi || this.KullanıcıTakibi))
                    sqlComm += ",";
                if (SubeTakibi)
                {
                    if (SubeKodu != "")
                        sqlComm += "[Sube] = '" + SqlMetin(SubeKodu) + "'";
                    else
                        sqlComm += "[Sube] = NULL";
                }
                if (this.SubeTakibi && this.KullanıcıTakibi)
                    sqlComm += ",";
                if (KullanıcıTakibi)
                {
                    // Only the change-audit columns are set on update, so YaratanKullanici and
                    // YaratanTarih keep their inserted values.
                    sqlComm += "[DegisenKullanici]='" + SqlMetin(Firma.KullanıcıLoginName) + "',[DegisenTarih]='" + DateTime.Now + "'";
                }
                sqlComm += " WHERE ";
                bosmu = false;
                // The WHERE part lists every primary object joined with ' AND ', for example Kod=
                // 'A1' AND Sira= '2'. Unlike in SET, Tarih keys are always compared to their
                // quoted text, with no NULL case.
                for (int i = 0; i < ObjLen; i++)
                {
                    if (ObjList[i].ObjectPrimary)
                    {
                        if (bosmu)
                            sqlComm += " AND ";
                        if (ObjList[i].ObjectTip == TelvenorObjectTip.Sayısal || ObjList[i].ObjectTip == TelvenorObjectTip.Logical)
                            sqlComm += ObjList[i].DataBaseColumnName + "= '" + ObjList[i].ObjectValueSayısal.ToString().Replace(",", ".") + "'";
                        else if (ObjList[i].ObjectTip == TelvenorObjectTip.Tarih)
                            sqlComm += ObjList[i].DataBaseColumnName + " = '" + ObjList[i].ObjectValueTarih.ToString() + "' ";
                        else
                            if (!this.IngilizceColletion)
                            {
                                sqlComm += ObjList[i].DataBaseColumnName + "= '" + ObjList[i].ObjectValueString.ToString().Replace("'", "''") + "'";
                            }
                            else
                            {
                                sqlComm += ObjList[i].DataBaseColumnName + "= '" + AlpConvert.DbTrToNetsisEng(ObjList[i].ObjectValueString.ToString()).Replace("'", "''") + "'";
                            }
                        bosmu = true;
                    }
                }
                return sqlComm;
            }
            else
                throw new Exception("Class'da hiç obje bulunmamaktadır.");
        }
        /// <summary>
        /// Kayıt Değiştir Id 
        /// </summary>
        /// <returns></returns>
        protected string SQLKayıtDegistirId()
        {
            // Builds the same SET part as SQLKayıtDegistir, but chooses the row by T_TelvenorID =
            // ID instead of by the primary objects.
            if (DataBaseTableName == "")
                throw new Exception("Database Tablo ismi 'DataBaseTableName' propertisine boş geçilemez.");
            if (ObjLen > 0)
            {
                string sqlComm = "UPDATE " + DataBaseTableName + " SET ";
                bool bosmu = false;

                for (int i = 0; i < ObjLen; i++)
                {
                    // An object whose ObjectName is T_TelvenorID is written in SET even when it is
                    // marked primary. All other primary objects are left out of SET.
                    if (!ObjList[i].ObjectPrimary || ObjList[i].ObjectName == "T_TelvenorID")
                    {
                        if (bosmu)
                            sqlComm += ",";
                        if (ObjList[i].ObjectTip == TelvenorObjectTip.Sayısal || ObjList[i].ObjectTip == TelvenorObjectTip.Logical)
                            sqlComm += ObjList[i].DataBaseColumnName + "='" + ObjList[i].ObjectValueSayısal.ToString().Replace(",", ".") + "'";
                        else if (ObjList[i].ObjectTip == TelvenorObjectTip.Logical)
                            sqlComm += ObjList[i].DataBaseColumnName + "='" + AlpConvert.BoolToInt(ObjList[i].ObjectValueLogical).ToString() + "'";
                        else if (ObjList[i].ObjectTip == TelvenorObjectTip.Tarih)
                            if (ObjList[i].ObjectValueTarih.ToString().IndexOf("1900-01-01") != -1)
                                sqlComm += ObjList[i].DataBaseColumnName + " = NULL ";
                            else
                                sqlComm += ObjList[i].DataBaseColumnName + " = '" + ObjList[i].ObjectValueTarih.ToString() + "' ";
                        else
                            if (!this.IngilizceColletion)
                            {
                                sqlComm += ObjList[i].DataBaseColumnName + "='" + ObjList[i].ObjectValueString.ToString().Replace("'", "''") + "'";
                            }
                            else
                            {
                                sqlComm += ObjList[i].DataBaseColumnName + "='" + AlpConvert.DbTrToNetsisEng(ObjList[i].ObjectValueString.ToString()).Replace("'", "''") + "'";
                            }
                        bosmu = true;
                    }
                }
                if (bosmu && (this.SubeTakibi || this.KullanıcıTakibi))
                    sqlComm += ",";

                if (SubeTakibi)
                {
                    if (SubeKodu != "")
                        sqlComm += "[Sube] = '" + SqlMetin(SubeKodu) + "'";
                    else
                        sqlComm += "[Sube] = NULL";
                }
                if (this.SubeTakibi && this.KullanıcıTakibi)
                    sqlComm += ",";
                if (KullanıcıTakibi)
                {
                    sqlComm += "[DegisenKullanici]='" + SqlMetin(Firma.KullanıcıLoginName) + "',[DegisenTarih]='" + DateTime.Now + "'";
                }

                sqlComm += " WHERE ";
                bosmu = false;
                // kayitlId is quoted after its apostrophes are doubled, so the comparison is
                // against text even for a numeric id column.
                sqlComm += "T_TelvenorID = '" + SqlMetin(this.kayitlId) +"'";

                return sqlComm;
            }
            else
                throw new Exception("Class'da hiç obje bulunmamaktadır.");

        }
        /// <summary>
        /// Kayıt Değiştir 
        /// </summary>
        public virtual void KayıtDegistir()
        {
            // Validates first, then picks the ID-keyed or primary-keyed statement from
            // IDyeGoreKayitGetir and routes it by SqlHedef exactly as KayıtYeni does.
            KayitKontrol();
            string sqlComm;
            if (IDyeGoreKayitGetir)
            {
                sqlComm = this.SQLKayıtDegistirId();
            }
            else
            {
                sqlComm = this.SQLKayıtDegistir();
            }
            if (SqlHedef == SqlHedefTipi.Mobil)
            {
                Firma.DatabaseIslemleriCe.Komut(sqlComm);
            }
            else if (SqlHedef == SqlHedefTipi.Server)
            {
                Firma.DatabaseIslemleri.Komut(sqlComm);
            }
            else if (SqlHedef == SqlHedefTipi.MobilServer)
            {
                Firma.DatabaseIslemleriCe.Komut(sqlComm);
                Firma.DatabaseIslemleri.Komut(sqlComm);
            }
            else if (SqlHedef == SqlHedefTipi.ServerMobil)
            {
                Firma.DatabaseIslemleri.Komut(sqlComm);
                Firma.DatabaseIslemleriCe.Komut(sqlComm);
            }
        }
        #endregion

        #region getter

        /// <summary>
        /// Kayıtlı string 
        /// </summary>
        /// <returns></returns>
        protected string SQLKayıtlı()
        {
            // Builds the SELECT * used by Kayıtlı and KayıtGetir(). With IDyeGoreKayitGetir on,
            // the filter is only T_TelvenorID = ID and the Sube filter is not applied.
            if (DataBaseTableName == "")
                throw new Exception("Database Tablo ismi 'DataBaseTableName' propertisine boş geçilemez.");

            if (ObjLen > 0)
            {
                string sqlComm = "SELECT * FROM " + DataBaseTableName + "";
                if (IDyeGoreKayitGetir)
                {
                    sqlComm += " WHERE ";
                    sqlComm += "T_TelvenorID = '" + SqlMetin(this.kayitlId) + "'";
                    return sqlComm;
                }
                else
                {
                    sqlComm += " WHERE ";
                    bool bosmu = false;
                    for (int i = 0; i < ObjLen; i++)
                    {
                        if (ObjList[i].ObjectPrimary)
                        {
                            if (bosmu)
                                sqlComm += " AND ";
                            if (ObjList[i].ObjectTip == TelvenorObjectTip.Sayısal || ObjList[i].ObjectTip == TelvenorObjectTip.Logical)
                                sqlComm += ObjList[i].DataBaseColumnName + "= '" + ObjList[i].ObjectValueSayısal.ToString().Replace(",", ".") + "'";
                            else if (ObjList[i].ObjectTip == TelvenorObjectTip.Tarih)
                                sqlComm += ObjList[i].DataBaseColumnName + " = '" + ObjList[i].ObjectValueTarih.ToString() + "' ";
                            else
                                if (!this.IngilizceColletion)
                                {
                                    sqlComm += ObjList[i].DataBaseColumnName + "= '" + ObjList[i].ObjectValueString.ToString().Replace("'", "''") + "'";
                                }
                                else
                                {
                                    sqlComm += ObjList[i].DataBaseColumnName + "= '" + AlpConvert.DbTrToNetsisEng(ObjList[i].ObjectValueString.ToString()).Replace("'", "''") + "'";
                                }
                            bosmu = true;
                        }
                    }
                    // Adds the branch filter after the keys: rows of this branch and rows with no
                    // branch both match, and with an empty SubeKodu only rows with a NULL [Sube]
                    // match. For the key Kod='A1' and SubeKodu 'S1', the tail is Kod= 'A1' AND
                    // ([Sube] = 'S1' OR [Sube] IS NULL ).
                    if (SubeTakibi)
                    {
                        if (SubeKodu != "")
                            sqlComm += " AND ([Sube] = '" + SqlMetin(SubeKodu) + "' OR [Sube] IS NULL )";
                        else
                            sqlComm += " AND [Sube] IS NULL";
                    }

                    return sqlComm;
                }


            }
            else
                throw new Exception("Class'da hiç obje bulunmamaktadır.");
        }
        /// <summary>
        /// Kayıt Getir
        /// </summary>
        /// <param name="Sutunlar">Sorgular </param>
        /// <returns></returns>
        protected string SQLKayıtGetir(string Sutunlar)
        {
            if (DataBaseTableName == "")
                throw new Exception("Database Tablo ismi 'DataBaseTableName' propertisine boş geçilemez.");
            if (ObjLen > 0)
            {
                // Sutunlar is placed verbatim as the select list, so 'Kod, Ad' gives SELECT Kod,
                // Ad FROM T WHERE ... The WHERE part is built exactly as in SQLKayıtlı.
                string sqlComm = "SELECT " + Sutunlar + " FROM " + DataBaseTableName + "";
                if (IDyeGoreKayitGetir)
                {
                    sqlComm += " WHERE ";
                    sqlComm += "T_TelvenorID = '" + SqlMetin(this.kayitlId) + "'";
                    return sqlComm;
                }
                else
                {
                    sqlComm += " WHERE ";
                    bool bosmu = false;

                    for (int i = 0; i < ObjLen; i++)
                    {
                        if (ObjList[i].ObjectPrimary)
                        {
                            if (bosmu)
                                sqlComm += " AND ";
                            if (ObjList[i].ObjectTip == TelvenorObjectTip.Sayısal || ObjList[i].ObjectTip == TelvenorObjectTip.Logical)
                                sqlComm += ObjList[i].DataBaseColumnName + "= '" + ObjList[i].ObjectValueSayısal.ToString().Replace(",", ".") + "'";
                            else if (ObjList[i].ObjectTip == TelvenorObjectTip.Tarih)
                                sqlComm += ObjList[i].DataBaseColumnName + " = '" + ObjList[i].ObjectValueTarih.ToString() + "' ";
                            else
                                if (!this.IngilizceColletion)
                                {
                                    sqlComm += ObjList[i].DataBaseColumnName + "= '" + ObjList[i].ObjectValueString.ToString().Replace("'", "''") + "'";
                                }
                                else
                                {
                                    sqlComm += ObjList[i].DataBaseColumnName + "= '" + AlpConvert.DbTrToNetsisEng(ObjList[i].ObjectValueString.ToString()).Replace("'", "''") + "'";
                                }

                            bosmu = true;
                        }
                    }
                    if (SubeTakibi)
                    {
                        if (SubeKodu != "")
                            sqlComm += " AND ([Sube] = '" + SqlMetin(SubeKodu) + "' OR [Sube] IS NULL )";
                        else
                            sqlComm += " AND [Sube] IS NULL";
                    }

                    return sqlComm;
                }
            }
            else
                throw new Exception("Class'da hiç obje bulunmamaktadır.");
        }
        /// <summary>
        /// Kayıt Mevcutmu 
        /// </summary>
        /// <returns></returns>
        public virtual bool Kayıtlı()
        {
            // Reads go to one side only: MobilServer reads from DatabaseIslemleriCe and
            // ServerMobil from DatabaseIslemleri, the first target of each pair.
            DataTable dtx=null;
            string comm = this.SQLKayıtlı();
            if (SqlHedef == SqlHedefTipi.Mobil)
            {
                dtx = Firma.DatabaseIslemleriCe.TableDataTable(comm);
            }
            else if (SqlHedef == SqlHedefTipi.Server)
            {
                dtx = Firma.DatabaseIslemleri.TableDataTable(comm);
            }
            else if (SqlHedef == SqlHedefTipi.MobilServer)
            {
                dtx = Firma.DatabaseIslemleriCe.TableDataTable(comm);
            }
            else if (SqlHedef == SqlHedefTipi.ServerMobil)
            {
                dtx = Firma.DatabaseIslemleri.TableDataTable(comm);
            }

            // Any returned row counts as found; the number of matching rows is not checked.
            if (dtx.Rows.Count > 0)
                return true;
            else
                return false;
        }
        #endregion

        #region Remove
        /// <summary>
        /// Kayıt Sil String 
        /// </summary>
        /// <returns></returns>
        protected string SQLKayıtSil()
        {
            if (DataBaseTableName == "")
                throw new Exception("Database Tablo ismi 'DataBaseTableName' propertisine boş geçilemez.");

            if (ObjLen > 0)
            {
                // The WHERE text comes from SQLKayıtGetirKisit, which covers the primary objects
                // and, with SubeTakibi on, the Sube filter.
                string sqlComm = "DELETE FROM " + DataBaseTableName +
                    " WHERE " + this.SQLKayıtGetirKisit();
                return sqlComm;
            }
            else
                throw new Exception("Class'da hiç obje bulunmamaktadır.");
        }
        /// <summary>
        /// Kayıt Sil Id 
        /// </summary>
        /// <returns></returns>
        protected string SQLKayıtSilId()
        {
            if (DataBaseTableName == "")
                throw new Exception("Database Tablo ismi 'DataBaseTableName' propertisine boş geçilemez.");
            if (ObjLen > 0)
            {
                // Deletes by T_TelvenorID = ID, with the id quoted after its apostrophes are
                // doubled.
                string sqlComm = "DELETE FROM " + DataBaseTableName +
                    " WHERE T_TelvenorID = '" + SqlMetin(kayitlId) + "'";
                return sqlComm;
            }
            else
                throw new Exception("Class'da hiç obje bulunmamaktadır.");

        }
        /// <summary>
        /// Kayıt Sil 
        /// </summary>
        public virtual void KayıtSil()
        {
            // KayitKontrol is not called before a delete. The statement is chosen by
            // IDyeGoreKayitGetir and routed like KayıtYeni, with the same two-step order for the
            // paired targets.
            string sqlComm;

            if (IDyeGoreKayitGetir)
            {
                sqlComm = this.SQLKayıtSilId();
            }
            else
            {
                sqlComm = this.SQLKayıtSil();
            }
            if (SqlHedef == SqlHedefTipi.Mobil)
            {
                Firma.DatabaseIslemleriCe.Komut(sqlComm);
            }
            else if (SqlHedef == SqlHedefTipi.Server)
            {
                Firma.DatabaseIslemleri.Komut(sqlComm);
            }
            else if (SqlHedef == SqlHedefTipi.MobilServer)
            {
                Firma.DatabaseIslemleriCe.Komut(sqlComm);
                Firma.DatabaseIslemleri.Komut(sqlComm);
            }
            else if (SqlHedef == SqlHedefTipi.ServerMobil)
            {
                Firma.DatabaseIslemleri.Komut(sqlComm);
                Firma.DatabaseIslemleriCe.Komut(sqlComm);
            }
        }
        #endregion

        #region Oku

        /// <summary>
        /// Kayıt Getir
        /// </summary>
        public virtual void KayıtGetir()
        {
            // Loads the row selected by SQLKayıtlı into the object values. With no matching row,
            // the instance is reset by ClassTemizle. Every failure is rethrown with the table and
            // column being read at the front of the message.
            string str = "";
            DataTable dt=null;
            string qComm = this.SQLKayıtlı();
            if (SqlHedef == SqlHedefTipi.Mobil)
            {
                dt = Firma.DatabaseIslemleriCe.TableDataTable(qComm);
            }
            else if (SqlHedef == SqlHedefTipi.Server)
            {
                dt = Firma.DatabaseIslemleri.TableDataTable(qComm);
            }
            else if (SqlHedef == SqlHedefTipi.MobilServer)
            {
                dt = Firma.DatabaseIslemleriCe.TableDataTable(qComm);
            }
            else if (SqlHedef == SqlHedefTipi.ServerMobil)
            {
                dt = Firma.DatabaseIslemleri.TableDataTable(qComm);
            }
            try
            {
                // Only the first returned row is used, even when the filter matches several.
                if (dt.Rows.Count > 0)
                {
                    // ID is refreshed only when the result has a T_TelvenorID column; otherwise it
                    // keeps its previous value.
                    if (dt.Columns.IndexOf("T_TelvenorID") >= 0)
                        kayitlId = dt.Rows[0]["T_TelvenorID"].ToString();

                    for (int i = 0; i < ObjLen; i++)
                    {
                        // str names the column being read, for example T[Miktar], and becomes the
                        // message prefix if this iteration throws.
                        str = DataBaseTableName + "[" + this.AlpObject(i).DataBaseColumnName + "]";
                        // A DBNull cell prints as an empty string, so NULLs and empty strings both
                        // take the default-value branch.
                        if (dt.Rows[0][ObjList[i].DataBaseColumnName] == null || dt.Rows[0][ObjList[i].DataBaseColumnName].ToString() == "")
                        {
                            // The object is looked up again by its column name through
                            // AlpObject(string). Tarih values are kept as text in
                            // ObjectValueString, like AlfaSayısal.
                            if (this.AlpObject(ObjList[i].DataBaseColumnName).ObjectTip == TelvenorObjectTip.AlfaSayısal || ObjList[i].ObjectTip == TelvenorObjectTip.Tarih)
                            {
                                if (!this.IngilizceColletion)
                                {
                                    this.AlpObject(ObjList[i].DataBaseColumnName).ObjectValueString = this.AlpObject(ObjList[i].DataBaseColumnName).ObjectDefaultValueString;
                                }
                                else
                                {
                                    // With IngilizceColletion on, the default text passes through
                                    // AlpConvert before it is stored. This is the reading-side
                                    // conversion this class uses wherever its writes convert the
                                    // other way.
                                    this.AlpObject(ObjList[i].DataBaseColumnName).ObjectValueString = AlpConvert.DbNetsisEngToTr(this.AlpObject(ObjList[i].DataBaseColumnName).ObjectDefaultValueString);
                                }
                            }
                            else if (this.AlpObject(ObjList[i].DataBaseColumnName).ObjectTip == TelvenorObjectTip.Sayısal)
                                this.AlpObject(ObjList[i].DataBaseColumnName).ObjectValueSayısal = this.AlpObject(ObjList[i].DataBaseColumnName).ObjectDefaultValueSayısal;
                            else if (ObjList[i].ObjectTip == TelvenorObjectTip.Logical)
                                this.AlpObject(ObjList[i].DataBaseColumnName).ObjectValueLogical = this.AlpObject(ObjList[i].DataBaseColumnName).ObjectDefaultValueLogical;
                        }
                        else
                        {

                            // Non-empty cells are stored by type. Text is kept as is, or converted
                            // by AlpConvert when IngilizceColletion is on. Sayısal goes through
                            // double.Parse in the current culture, and Logical through bool.Parse,
                            // which accepts only 'True' or 'False' text.
                            if (this.AlpObject(ObjList[i].DataBaseColumnName).ObjectTip == TelvenorObjectTip.AlfaSayısal || ObjList[i].ObjectTip == TelvenorObjectTip.Tarih)
                            {
                                if (!this.IngilizceColletion)
                                {
                                    this.AlpObject(ObjList[i].DataBaseColumnName).ObjectValueString = dt.Rows[0][ObjList[i].DataBaseColumnName].ToString();
                                }
                                else
                                {
                                    this.AlpObject(ObjList[i].DataBaseColumnName).ObjectValueString = AlpConvert.DbNetsisEngToTr(dt.Rows[0][ObjList[i].DataBaseColumnName].ToString());
                                }
                            }
                            else if (this.AlpObject(ObjList[i].DataBaseColumnName).ObjectTip == TelvenorObjectTip.Sayısal)
                                this.AlpObject(ObjList[i].DataBaseColumnName).ObjectValueSayısal = double.Parse(dt.Rows[0][ObjList[i].DataBaseColumnName].ToString());
                            else if (ObjList[i].ObjectTip == TelvenorObjectTip.Logical)
                                this.AlpObject(ObjList[i].DataBaseColumnName).ObjectValueLogical = bool.Parse(dt.Rows[0][ObjList[i].DataBaseColumnName].ToString());

                        }
                    }
                    #region Kullanıcı Eksiltme
                    // The audit fields are reset to empty names and DateTime.Now before reading.
                    // Without KullanıcıTakibi, with missing columns, or with empty date cells, the
                    // dates therefore report the time of this call.
                    this.yaratankullanici = "";
                    this.yaratanTarih = System.DateTime.Now;
                    this.degisenKullanici = "";
                    this.degisenTarih = System.DateTime.Now;
                    if (KullanıcıTakibi)
                    {
                        if (dt.Columns.IndexOf("YaratanKullanici") >= 0)
                            yaratankullanici = dt.Rows[0]["YaratanKullanici"].ToString();

                        if (dt.Columns.IndexOf("YaratanTarih") >= 0)
                            if (dt.Rows[0]["YaratanTarih"].ToString() != "")
                                yaratanTarih = System.DateTime.Parse(dt.Rows[0]["YaratanTarih"].ToString());

                        if (dt.Columns.IndexOf("DegisenKullanici") >= 0)
                            degisenKullanici = dt.Rows[0]["DegisenKullanici"].ToString();

                        if (dt.Columns.IndexOf("DegisenTarih") >= 0)
                            if (dt.Rows[0]["DegisenTarih"].ToString() != "")
                                degisenTarih = System.DateTime.Parse(dt.Rows[0]["DegisenTarih"].ToString());


                    }
                    #endregion

                }
                else
                    this.ClassTemizle();
            }
            catch (Exception ex)
            {
                // The new Exception carries only str and the original message; the original
                // exception is not attached as InnerException.
                throw new Exception(str + ex.Message);
            }
        }
        /// <summary>
        /// Sorgu İle Kayıt Getir
        /// </summary>
        /// <param name="Sutunlar">Sorgu Stringi</param>
        public virtual void KayıtGetir(string Sutunlar)
        {
            // Follows the same flow as KayıtGetir(), but the query selects only Sutunlar. Objects
            // whose column is missing from the result are skipped and keep their current values.
            string str = "";
            DataTable dt=null;
            string qComm = this.SQLKayıtGetir(Sutunlar);
            if (SqlHedef == SqlHedefTipi.Mobil)
            {
                dt = Firma.DatabaseIslemleriCe.TableDataTable(qComm);
            }
            else if (SqlHedef == SqlHedefTipi.Server)
            {
                dt = Firma.DatabaseIslemleri.TableDataTable(qComm);
            }
            else if (SqlHedef == SqlHedefTipi.MobilServer)
            {
                dt = Firma.DatabaseIslemleriCe.TableDataTable(qComm);
            }
            else if (SqlHedef == SqlHedefTipi.ServerMobil)
            {
                dt = Firma.DatabaseIslemleri.TableDataTable(qComm);
            }
            try
            {
                if (dt.Rows.Count > 0)
                {
                    if (dt.Columns.IndexOf("T_TelvenorID") >= 0)
                        kayitlId = dt.Rows[0]["T_TelvenorID"].ToString();

                    for (int i = 0; i < this.ObjLen; i++)
                    {
                        // The object is resolved by its column name, and then its own column name
                        // is tested against the result, so only columns present in dt are read.
                        if (!dt.Columns.Contains(this.AlpObject(AlpObject(i).DataBaseColumnName).DataBaseColumnName))
                            continue;
                        str = DataBaseTableName + "[" + this.AlpObject(i).DataBaseColumnName + "]";
                        if (dt.Rows[0][ObjList[i].DataBaseColumnName] == null || dt.Rows[0][ObjList[i].DataBaseColumnName].ToString() == "")
                        {
                            if (this.AlpObject(ObjList[i].DataBaseColumnName).ObjectTip == TelvenorObjectTip.AlfaSayısal || ObjList[i].ObjectTip == TelvenorObjectTip.Tarih)
                            {
                                if (!this.IngilizceColletion)
                                {
                                    this.AlpObject(ObjList[i].DataBaseColumnName).ObjectValueString = this.AlpObject(ObjList[i].DataBaseColumnName).ObjectDefaultValueString;
                                }
                                else
                                {
                                    this.AlpObject(ObjList[i].DataBaseColumnName).ObjectValueString = AlpConvert.DbNetsisEngToTr(this.AlpObject(ObjList[i].DataBaseColumnName).ObjectDefaultValueString);
                                }
                            }
                            else if (this.AlpObject(ObjList[i].DataBaseColumnName).ObjectTip == TelvenorObjectTip.Sayısal)
                                this.AlpObject(ObjList[i].DataBaseColumnName).ObjectValueSayısal = this.AlpObject(ObjList[i].DataBaseColumnName).ObjectDefaultValueSayısal;
                            else if (ObjList[i].ObjectTip == TelvenorObjectTip.Logical)
                                this.AlpObject(ObjList[i].DataBaseColumnName).ObjectValueLogical = this.AlpObject(ObjList[i].DataBaseColumnName).ObjectDefaultValueLogical;
                        }
                        else
                        {

                            if (this.AlpObject(ObjList[i].DataBaseColumnName).ObjectTip == TelvenorObjectTip.AlfaSayısal || ObjList[i].ObjectTip == TelvenorObjectTip.Tarih)
                            {
                                if (!this.IngilizceColletion)
                                {
                                    this.AlpObject(ObjList[i].DataBaseColumnName).ObjectValueString = dt.Rows[0][ObjList[i].DataBaseColumnName].ToString();
                                }
                                else
                                {
                                    this.AlpObject(ObjList[i].DataBaseColumnName).ObjectValueString = AlpConvert.DbNetsisEngToTr(dt.Rows[0][ObjList[i].DataBaseColumnName].ToString());
                                }
                            }
                            else if (this.AlpObject(ObjList[i].DataBaseColumnName).ObjectTip == TelvenorObjectTip.Sayısal)
                                this.AlpObject(ObjList[i].DataBaseColumnName).ObjectValueSayısal = double.Parse(dt.Rows[0][ObjList[i].DataBaseColumnName].ToString());
                            else if (ObjList[i].ObjectTip == TelvenorObjectTip.Logical)
                                this.AlpObject(ObjList[i].DataBaseColumnName).ObjectValueLogical = bool.Parse(dt.Rows[0][ObjList[i].DataBaseColumnName].ToString());

                        }
                    }
                    #region Kullanıcı Eksiltme
                    // The audit fields are handled exactly as in KayıtGetir().
                    yaratankullanici = "";
                    yaratanTarih = System.DateTime.Now;
                    degisenKullanici = "";
                    degisenTarih = System.DateTime.Now;
                    if (KullanıcıTakibi)
                    {
                        if (dt.Columns.IndexOf("YaratanKullanici") >= 0)
                            yaratankullanici = dt.Rows[0]["YaratanKullanici"].ToString();

                        if (dt.Columns.IndexOf("YaratanTarih") >= 0)
                            if (dt.Rows[0]["YaratanTarih"].ToString() != "")
                                yaratanTarih = System.DateTime.Parse(dt.Rows[0]["YaratanTarih"].ToString());

                        if (dt.Columns.IndexOf("DegisenKullanici") >= 0)
                            degisenKullanici = dt.Rows[0]["DegisenKullanici"].ToString();

                        if (dt.Columns.IndexOf("DegisenTarih") >= 0)
                            if (dt.Rows[0]["DegisenTarih"].ToString() != "")
                                degisenTarih = System.DateTime.Parse(dt.Rows[0]["DegisenTarih"].ToString());

                    }
                    #endregion
                }
                else
                    this.ClassTemizle();
            }
            catch (Exception ex)
            {
                throw new Exception(str + ex.Message);
            }
        }
        /// <summary>
        /// Kayıt Getir DataRow
        /// </summary>
        /// <param name="Dr">Aktarılacak DataRow</param>
        /// <param name="alpatac">Doldurulacak Class</param>
        public virtual void KayıtGetir(DataRow Dr, TelvenorClass alpatac)
        {
            // Fills another instance from a row the caller already has, without querying. The text
            // conversion follows this instance's IngilizceColletion rather than alpatac's. A null
            // row clears this instance through ClassTemizle, and the audit fields of neither
            // instance are changed.
            string str = "";
            try
            {
                if (Dr != null)
                {
                    // kayitlId is private but reachable on alpatac because both are TelvenorClass.
                    // It is set only when the row's table has a T_TelvenorID column.
                    if (Dr.Table.Columns.IndexOf("T_TelvenorID") >= 0)
                        alpatac.kayitlId = Dr["T_TelvenorID"].ToString();

                    for (int i = 0; i < alpatac.ObjLen; i++)
                    {
                        str = alpatac.DataBaseTableName + "[" + alpatac.ObjList[i].DataBaseColumnName + "]";
                        // Every object of alpatac must have a column in Dr. A missing column
                        // throws ArgumentException, which is rethrown with str as its prefix.
                        if (Dr[alpatac.ObjList[i].DataBaseColumnName] == null || Dr[alpatac.ObjList[i].DataBaseColumnName].ToString() == "")
                        {
                            if (alpatac.ObjList[i].ObjectTip == TelvenorObjectTip.AlfaSayısal || alpatac.ObjList[i].ObjectTip == TelvenorObjectTip.Tarih)
                            {
                                if (!this.IngilizceColletion)
                                {
                                    alpatac.ObjList[i].ObjectValueString = alpatac.ObjList[i].ObjectDefaultValueString;
                                }
                                else
                                {
                                    alpatac.ObjList[i].ObjectValueString = AlpConvert.DbNetsisEngToTr(alpatac.ObjList[i].ObjectDefaultValueString);
                                }
                            }
                            else if (alpatac.ObjList[i].ObjectTip == TelvenorObjectTip.Sayısal)
                                alpatac.ObjList[i].ObjectValueSayısal = alpatac.ObjList[i].ObjectDefaultValueSayısal;
                            else if (alpatac.ObjList[i].ObjectTip == TelvenorObjectTip.Logical)
                                alpatac.ObjList[i].ObjectValueLogical = alpatac.ObjList[i].ObjectDefaultValueLogical;
                        }
                        else
                        {

                            if (alpatac.ObjList[i].ObjectTip == TelvenorObjectTip.AlfaSayısal || alpatac.ObjList[i].ObjectTip == TelvenorObjectTip.Tarih)
                            {
                                if (!this.IngilizceColletion)
                                {
                                    alpatac.ObjList[i].ObjectValueString = Dr[alpatac.ObjList[i].DataBaseColumnName].ToString();
                                }
                                else
                                {
                                    alpatac.ObjList[i].ObjectValueString = AlpConvert.DbNetsisEngToTr(Dr[alpatac.ObjList[i].DataBaseColumnName].ToString());
                                }
                            }
                            else if (alpatac.ObjList[i].ObjectTip == TelvenorObjectTip.Sayısal)
                                alpatac.ObjList[i].ObjectValueSayısal = double.Parse(Dr[alpatac.ObjList[i].DataBaseColumnName].ToString());
                            else if (alpatac.ObjList[i].ObjectTip == TelvenorObjectTip.Logical)
                                alpatac.ObjList[i].ObjectValueLogical = bool.Parse(Dr[alpatac.ObjList[i].DataBaseColumnName].ToString());

                        }
                    }
                }
                else
                    this.ClassTemizle();
            }
            catch (Exception ex)
            {
                throw new Exception(str + ex.Message);
            }
        }
        #endregion
          
        /// <summary>
        /// Class Temizleme Getirme 
        /// </summary>
        public virtual void ClassTemizle()
        {
            // Resets the non-key values to their defaults, so the instance looks like a fresh
            // record while keeping its key values. Primary objects and an object named Sube are
            // skipped, and a Tarih object is reset only when its default text is non-empty.
            for (int i = 0; i < this.ObjLen; i++)
            {
                if (!this.AlpObject(i).ObjectPrimary && this.AlpObject(i).ObjectName != "Sube")
                {
                    if (this.AlpObject(i).ObjectTip == TelvenorObjectTip.AlfaSayısal)
                        this.AlpObject(i).ObjectValueString = this.AlpObject(i).ObjectDefaultValueString;
                    else if (this.AlpObject(i).ObjectTip == TelvenorObjectTip.Sayısal)
                        this.AlpObject(i).ObjectValueSayısal = this.AlpObject(i).ObjectDefaultValueSayısal;
                    else if (this.AlpObject(i).ObjectTip == TelvenorObjectTip.Logical)
                        this.AlpObject(i).ObjectValueLogical = this.AlpObject(i).ObjectDefaultValueLogical;
                    else if (this.AlpObject(i).ObjectTip == TelvenorObjectTip.Tarih)
                        if (this.AlpObject(i).ObjectDefaultValueString != "")
                            this.AlpObject(i).ObjectValueString = this.AlpObject(i).ObjectDefaultValueString;
                }
            }
            // The audit fields are reset the same way as at the start of a read.
            yaratankullanici = "";
            yaratanTarih = System.DateTime.Now;
            degisenKullanici = "";
            degisenTarih = System.DateTime.Now;
        }

        protected void DbControl()
        {

        }

        /// <summary>
        /// Database Server da ki tabloyu class a cevir
        /// </summary>
        public void DbUpdate()
        {
            // Creates or extends the table on the DatabaseIslemleriCe side from ObjList. The
            // tracking and T_TelvenorID columns are appended to ObjList only for the length of
            // this call, so the schema includes them but the class's object list does not keep
            // them.
            if (DataBaseTableName == null || DataBaseTableName == "")
                throw new Exception("Database Tablo ismi 'DataBaseTableName' propertisine boş geçilemez.");
            string sqlComm = "";


            if (KullanıcıTakibi)
            {
                // The audit columns are nvarchar(50) for user names and datetime for dates, and
                // all of them are nullable.
                TelvenorObject DegiskenKullanici = new TelvenorObject();
                DegiskenKullanici.DataBaseColumnName = "YaratanKullanici";
                DegiskenKullanici.DataBaseColumnTipi = TelvenorDBType.dbnvarchar;
                DegiskenKullanici.DataBaseColumnLen = 50;
                DegiskenKullanici.ObjectPrimary = false;
                AlpObjEkle(DegiskenKullanici);

                DegiskenKullanici = new TelvenorObject();
                DegiskenKullanici.DataBaseColumnName = "YaratanTarih";
                DegiskenKullanici.DataBaseColumnTipi = TelvenorDBType.dbdatetime;
                DegiskenKullanici.ObjectPrimary = false;
                AlpObjEkle(DegiskenKullanici);

                DegiskenKullanici = new TelvenorObject();
                DegiskenKullanici.DataBaseColumnName = "DegisenKullanici";
                DegiskenKullanici.DataBaseColumnTipi = TelvenorDBType.dbnvarchar;
                DegiskenKullanici.DataBaseColumnLen = 50;
                DegiskenKullanici.ObjectPrimary = false;
                AlpObjEkle(DegiskenKullanici);

                DegiskenKullanici = new TelvenorObject();
                DegiskenKullanici.DataBaseColumnName = "DegisenTarih";
                DegiskenKullanici.DataBaseColumnTipi = TelvenorDBType.dbdatetime;
                DegiskenKullanici.ObjectPrimary = false;
                AlpObjEkle(DegiskenKullanici);
            }
            if (SubeTakibi)
            {
                // Sube is a nullable nvarchar(50) column.
                TelvenorObject SubeKodu = new TelvenorObject();
                SubeKodu.DataBaseColumnName = "Sube";
                SubeKodu.DataBaseColumnTipi = TelvenorDBType.dbnvarchar;
                SubeKodu.DataBaseColumnLen = 50;
                SubeKodu.ObjectPrimary = false;
                AlpObjEkle(SubeKodu);
            }
            // T_TelvenorID is a not-null bigint identity column. It is added last, so it ends the
            // CREATE TABLE column list.
            TelvenorObject TelvenorID = new TelvenorObject();
            TelvenorID.DataBaseColumnName = "T_TelvenorID";
            TelvenorID.DataBaseColumnTipi = TelvenorDBType.dbbigint;
            TelvenorID.ObjIdentity = true;
            TelvenorID.ObjectPrimary = false;
            AlpObjEkle(TelvenorID);
            // The table and column checks and all DDL here use DatabaseIslemleriCe, whatever
            // SqlHedef is.
            if (!Firma.DatabaseIslemleriCe.DbTableControl(DataBaseTableName))
            {
                // Builds one CREATE TABLE with every object in ObjList order. With both tracking
                // flags off and a single primary object Kod of type nvarchar length 20, the text
                // is CREATE TABLE T([Kod] nvarchar(20) not null,[T_TelvenorID] bigint not null
                // identity (1,1)). Length is used only for the binary, char, nchar, nvarchar,
                // varbinary and varchar types, and dbvarchar and dbvarchar_MAX are written as
                // nvarchar.
                sqlComm = "CREATE TABLE " + DataBaseTableName + "(";
                for (int i = 0; i < ObjLen; i++)
                {
                    sqlComm += "[" + ObjList[i].DataBaseColumnName + "]";
                    if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbbigint)
                        sqlComm += " bigint";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbbinary)
                        sqlComm += " binary(" + ObjList[i].DataBaseColumnLen + ")";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbbit)
                        sqlComm += " bit";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbchar)
                        sqlComm += " char(" + ObjList[i].DataBaseColumnLen + ")";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbdatetime)
                        sqlComm += " datetime";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbdecimal)
                        sqlComm += " decimal";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbfloat)
                        sqlComm += " float";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbimage)
                        sqlComm += " image";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbint)
                        sqlComm += " int";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbmoney)
                        sqlComm += " money";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbnchar)
                        sqlComm += " nchar(" + ObjList[i].DataBaseColumnLen + ")";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbntext)
                        sqlComm += " ntext";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbnumeric)
                        sqlComm += " numeric";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbnvarchar)
                        sqlComm += " nvarchar(" + ObjList[i].DataBaseColumnLen + ")";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbnvarchar_MAX)
                        sqlComm += " nvarchar (MAX)";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbreal)
                        sqlComm += " real";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbsmalldatetime)
                        sqlComm += " smalldatetime";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbsmallint)
                        sqlComm += " smallint";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbsmallmoney)
                        sqlComm += " smallmoney";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbsql_variant)
                        sqlComm += " sql_variant";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbtext)
                        sqlComm += " text";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbtimestamp)
                        sqlComm += " timestamp";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbtinyint)
                        sqlComm += " tinyint";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbvarbinary)
                        sqlComm += " varbinary(" + ObjList[i].DataBaseColumnLen + ")";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbvarbinary_MAX)
                        sqlComm += " varbinary (MAX)";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbvarchar)
                        sqlComm += " nvarchar(" + ObjList[i].DataBaseColumnLen + ")";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbvarchar_MAX)
                        sqlComm += " nvarchar (MAX)";
                    else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbxml)
                        sqlComm += " xml";

                    // Primary and identity columns are not null; all other columns are null.
                    if (ObjList[i].ObjectPrimary || ObjList[i].ObjIdentity)
                        sqlComm += " not null";
                    else
                        sqlComm += " null";
                    if (ObjList[i].ObjIdentity)
                        sqlComm += " identity (1,1)";

                    if (i != ObjLen - 1)
                        sqlComm += ",";
                }
                sqlComm += ")";
                Firma.DatabaseIslemleriCe.Komut(sqlComm);
            }
            else
            {
                // For an existing table, each column missing from it is added with ALTER TABLE ...
                // ADD. Existing columns are only checked for their type.
                for (int i = 0; i < ObjLen; i++)
                {
                    if (!Firma.DatabaseIslemleriCe.DbTableColumnControl(DataBaseTableName, ObjList[i].DataBaseColumnName))
                    {
                        #region Yeni Column
                        sqlComm =
                            "ALTER TABLE " + DataBaseTableName + " ADD [" + ObjList[i].DataBaseColumnName + "]";
                        if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbbigint)
                            sqlComm += " bigint";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbbinary)
                            sqlComm += " binary(" + ObjList[i].DataBaseColumnLen + ")";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbbit)
                            sqlComm += " bit";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbchar)
                            sqlComm += " char(" + ObjList[i].DataBaseColumnLen + ")";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbdatetime)
                            sqlComm += " datetime";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbdecimal)
                            sqlComm += " decimal";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbfloat)
                            sqlComm += " float";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbimage)
                            sqlComm += " image";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbint)
                            sqlComm += " int";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbmoney)
                            sqlComm += " money";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbnchar)
                            sqlComm += " nchar(" + ObjList[i].DataBaseColumnLen + ")";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbntext)
                            sqlComm += " ntext";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbnumeric)
                            sqlComm += " numeric";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbnvarchar)
                            sqlComm += " nvarchar(" + ObjList[i].DataBaseColumnLen + ")";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbnvarchar_MAX)
                            sqlComm += " nvarchar (MAX)";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbreal)
                            sqlComm += " real";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbsmalldatetime)
                            sqlComm += " smalldatetime";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbsmallint)
                            sqlComm += " smallint";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbsmallmoney)
                            sqlComm += " smallmoney";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbsql_variant)
                            sqlComm += " sql_variant";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbtext)
                            sqlComm += " text";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbtimestamp)
                            sqlComm += " timestamp";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbtinyint)
                            sqlComm += " tinyint";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbvarbinary)
                            sqlComm += " varbinary(" + ObjList[i].DataBaseColumnLen + ")";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbvarbinary_MAX)
                            sqlComm += " varbinary (MAX)";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbvarchar)
                            sqlComm += " nvarchar(" + ObjList[i].DataBaseColumnLen + ")";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbvarchar_MAX)
                            sqlComm += " nvarchar (MAX)";
                        else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbxml)
                            sqlComm += " xml";
                        // On this path, nullability follows ObjectPrimary alone and ObjIdentity is
                        // not applied, so an added T_TelvenorID column gets no identity clause.
                        if (ObjList[i].ObjectPrimary)
                            sqlComm += " not null";
                        else
                            sqlComm += " null";
                        Firma.DatabaseIslemleriCe.Komut(sqlComm);
                        #endregion
                    }
                    else
                    {
                        // The type name passed to the check is the enum name without its first two
                        // characters, so dbnvarchar becomes nvarchar. An ALTER COLUMN is issued
                        // only when that check fails and the object's type is dbbit; other type
                        // differences leave the column as it is.
                        if (!Firma.DatabaseIslemleriCe.DbTableColumnControl(DataBaseTableName,
                            ObjList[i].DataBaseColumnName,
                            ObjList[i].DataBaseColumnTipi.ToString().Substring(2, ObjList[i].DataBaseColumnTipi.ToString().Length - 2))
                                && ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbbit)
                        {
                            #region Column Tipi
                            sqlComm =
                                "ALTER TABLE " + DataBaseTableName + " ALTER COLUMN [" + ObjList[i].DataBaseColumnName + "]";
                            if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbbigint)
                                sqlComm += " bigint";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbbinary)
                                sqlComm += " binary(" + ObjList[i].DataBaseColumnLen + ")";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbbit)
                                sqlComm += " bit";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbchar)
                                sqlComm += " char(" + ObjList[i].DataBaseColumnLen + ")";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbdatetime)
                                sqlComm += " datetime";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbdecimal)
                                sqlComm += " decimal";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbfloat)
                                sqlComm += " float";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbimage)
                                sqlComm += " image";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbint)
                                sqlComm += " int";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbmoney)
                                sqlComm += " money";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbnchar)
                                sqlComm += " nchar(" + ObjList[i].DataBaseColumnLen + ")";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbntext)
                                sqlComm += " ntext";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbnumeric)
                                sqlComm += " numeric";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbnvarchar)
                                sqlComm += " nvarchar(" + ObjList[i].DataBaseColumnLen + ")";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbnvarchar_MAX)
                                sqlComm += " nvarchar (MAX)";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbreal)
                                sqlComm += " real";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbsmalldatetime)
                                sqlComm += " smalldatetime";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbsmallint)
                                sqlComm += " smallint";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbsmallmoney)
                                sqlComm += " smallmoney";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbsql_variant)
                                sqlComm += " sql_variant";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbtext)
                                sqlComm += " text";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbtimestamp)
                                sqlComm += " timestamp";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbtinyint)
                                sqlComm += " tinyint";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbvarbinary)
                                sqlComm += " varbinary(" + ObjList[i].DataBaseColumnLen + ")";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbvarbinary_MAX)
                                sqlComm += " varbinary (MAX)";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbvarchar)
                                sqlComm += " nvarchar(" + ObjList[i].DataBaseColumnLen + ")";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbvarchar_MAX)
                                sqlComm += " nvarchar (MAX)";
                            else if (ObjList[i].DataBaseColumnTipi == TelvenorDBType.dbxml)
                                sqlComm += " xml";
                            if (ObjList[i].ObjectPrimary)
                                sqlComm += " not null";
                            else
                                sqlComm += " null";
                            Firma.DatabaseIslemleriCe.Komut(sqlComm);
                            #endregion
                        }
                    }
                }

            }
           // Removes the temporary objects again by name. If any DDL above throws, this step is
           // skipped and they stay in ObjList, so a second call would append them once more.
           AlpObjSil(AlpObjectIndex("T_TelvenorID"));
           if (SubeTakibi)
           {
               AlpObjSil(AlpObjectIndex("Sube"));
           }
            if (KullanıcıTakibi)
            {
                AlpObjSil(AlpObjectIndex("YaratanKullanici"));
                AlpObjSil(AlpObjectIndex("YaratanTarih"));
                AlpObjSil(AlpObjectIndex("DegisenKullanici"));
                AlpObjSil(AlpObjectIndex("DegisenTarih"));
            }
        }
        /// <summary>
        /// Database tablosunun kolonlarından class doldurur
        /// </summary>
        protected void DbdenDosyaUpdate()
        {
            // Replaces ObjList with one object per column of the live table on the
            // DatabaseIslemleriCe side. Each object gets the column name as both ObjectName and
            // DataBaseColumnName, a TelvenorDBType from the type text, and an ObjectTip derived
            // from that type. It also gets empty defaults and no constraint.
            if (DataBaseTableName == null || DataBaseTableName == "")
                throw new Exception("Database Tablo ismi 'DataBaseTableName' propertisine boş geçilemez.");
            // The columns result is read by position: 1 is the column name, 3 the primary flag
            // parsed with bool.Parse, 5 the length and 7 the type name.
            DataTable tblx = Firma.DatabaseIslemleriCe.DbTableColumns(DataBaseTableName);
            if (tblx.Rows.Count > 0)
            {
                // ObjList is cleared only when the table reports columns, so an empty result keeps
                // the current list.
                this.ObjList = null;
                for (int i = 0; i < tblx.Rows.Count; i++)
                {
                    TelvenorObject objAra = new TelvenorObject();
                    objAra.ObjectName = tblx.Rows[i][1].ToString();
                    if (bool.Parse(tblx.Rows[i][3].ToString()))
                        objAra.ObjectPrimary = true;
                    else
                        objAra.ObjectPrimary = false;
                    objAra.ObjectDefaultValueSayısal = 0;
                    objAra.ObjectDefaultValueString = "";
                    objAra.ObjectValueSayısal = 0;
                    objAra.ObjectValueString = "";
                    objAra.ObjectBosGecme = false;
                    objAra.DataBaseColumnName = tblx.Rows[i][1].ToString();
                    // A length of -1 becomes 0, and a length of 0 is what selects the MAX variant:
                    // nvarchar with -1 maps to dbnvarchar_MAX and varchar with -1 to
                    // dbvarchar_MAX. Type names not in the list below leave DataBaseColumnTipi as
                    // constructed.
                    objAra.DataBaseColumnLen = int.Parse(tblx.Rows[i][5].ToString());
                    if (objAra.DataBaseColumnLen == -1)
                        objAra.DataBaseColumnLen = 0;
                    if (tblx.Rows[i][7].ToString() == "bigint")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbbigint;
                    else if (tblx.Rows[i][7].ToString() == "binary")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbbinary;
                    else if (tblx.Rows[i][7].ToString() == "bit")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbbit;
                    else if (tblx.Rows[i][7].ToString() == "char")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbchar;
                    else if (tblx.Rows[i][7].ToString() == "datetime")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbdatetime;
                    else if (tblx.Rows[i][7].ToString() == "decimal")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbdecimal;
                    else if (tblx.Rows[i][7].ToString() == "float")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbfloat;
                    else if (tblx.Rows[i][7].ToString() == "image")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbimage;
                    else if (tblx.Rows[i][7].ToString() == "int")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbint;
                    else if (tblx.Rows[i][7].ToString() == "money")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbmoney;
                    else if (tblx.Rows[i][7].ToString() == "nchar")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbnchar;
                    else if (tblx.Rows[i][7].ToString() == "ntext")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbntext;
                    else if (tblx.Rows[i][7].ToString() == "numeric")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbnumeric;
                    else if (tblx.Rows[i][7].ToString() == "nvarchar" && objAra.DataBaseColumnLen == 0)
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbnvarchar_MAX;
                    else if (tblx.Rows[i][7].ToString() == "nvarchar")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbnvarchar;
                    else if (tblx.Rows[i][7].ToString() == "real")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbreal;
                    else if (tblx.Rows[i][7].ToString() == "smalldatetime")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbsmalldatetime;
                    else if (tblx.Rows[i][7].ToString() == "smallint")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbsmallint;
                    else if (tblx.Rows[i][7].ToString() == "smallmoney")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbsmallmoney;
                    else if (tblx.Rows[i][7].ToString() == "sql_variant")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbsql_variant;
                    else if (tblx.Rows[i][7].ToString() == "text")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbtext;
                    else if (tblx.Rows[i][7].ToString() == "timestamp")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbtimestamp;
                    else if (tblx.Rows[i][7].ToString() == "tinyint")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbtinyint;
                    else if (tblx.Rows[i][7].ToString() == "varbinary")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbvarbinary;
                    else if (tblx.Rows[i][7].ToString() == "varchar" && objAra.DataBaseColumnLen == 0)
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbvarchar_MAX;
                    else if (tblx.Rows[i][7].ToString() == "varchar")
                        objAra.DataBaseColumnTipi = TelvenorDBType.dbvarchar;

                    // Numeric types, including binary in this list, become Sayısal with rounding
                    // 0. datetime becomes Tarih, and bit becomes Logical with length 0. Everything
                    // else, smalldatetime included, becomes AlfaSayısal.
                    if (objAra.DataBaseColumnTipi == TelvenorDBType.dbfloat
                        || objAra.DataBaseColumnTipi == TelvenorDBType.dbint
                        || objAra.DataBaseColumnTipi == TelvenorDBType.dbmoney
                        || objAra.DataBaseColumnTipi == TelvenorDBType.dbbigint
                        || objAra.DataBaseColumnTipi == TelvenorDBType.dbbinary
                        || objAra.DataBaseColumnTipi == TelvenorDBType.dbdecimal
                        || objAra.DataBaseColumnTipi == TelvenorDBType.dbnumeric
                        || objAra.DataBaseColumnTipi == TelvenorDBType.dbsmallint
                        || objAra.DataBaseColumnTipi == TelvenorDBType.dbsmallmoney
                        || objAra.DataBaseColumnTipi == TelvenorDBType.dbtinyint)
                    {
                        objAra.ObjectTip = TelvenorObjectTip.Sayısal;
                        objAra.ObjectYuvarlama = 0;
                    }
                    else if (objAra.DataBaseColumnTipi == TelvenorDBType.dbdatetime)
                    {
                        objAra.ObjectTip = TelvenorObjectTip.Tarih;
                    }
                    else if (objAra.DataBaseColumnTipi == TelvenorDBType.dbbit)
                    {
                        objAra.ObjectTip = TelvenorObjectTip.Logical;
                        objAra.DataBaseColumnLen = 0;
                    }
                    else
                    {
                        objAra.ObjectTip = TelvenorObjectTip.AlfaSayısal;
                    }

                    // Every object starts with no constraint in use, Benziyor as the constraint
                    // kind, an empty description and MemberObject false.
                    objAra.ObjectKisitKullan = false;
                    objAra.ObjectKisit = TelvenorKısıt.Benziyor;
                    objAra.ObjectKisitValue = "";
                    objAra.Aciklama = "";
                    objAra.MemberObject = false;

                    // Objects are appended in result order, so the class columns follow the order
                    // the database returned.
                    AlpObjEkle(objAra);
                }
            }
        }

        /// <summary>
        /// TelvenorClass Yarat
        /// </summary>
        /// <param name="Sirket">Firma</param>
        protected void ClassHazirla(TelvenorFirma Sirket)
        {
            // Stores the firm and derives SqlHedef from its connection type: Online gives Server,
            // and anything else gives Mobil. It then copies the firm's branch code and clears the
            // descriptor state. With a null Sirket, SqlHedef and SubeKodu keep their previous
            // values.
            Firma = Sirket;
            if (Firma != null)
            {
                if (Firma.BaglantiTip == FirmaBaglantiTipi.Online)
                    SqlHedef = SqlHedefTipi.Server;
                else
                    SqlHedef = SqlHedefTipi.Mobil;
                SubeKodu = Firma.SubeKod;
            }
            // LTemizle runs after Firma is set, so the DataBaseTableName setter it calls can read
            // Firma if year tracking was on.
            LTemizle();
        }

        /// <summary>
        /// Grup için
        /// </summary>
        /// <param name="DbColumnName"></param>
        /// <returns></returns>
        public DataTable GroupListe(string DbColumnName)
        {
            string comm = "";
            // Groups on the raw DbColumnName while selecting the expression AlpConvert builds from
            // it. The table name includes any year suffix.
            comm = "SELECT " + AlpConvert.SqlDbNetsisEngToTr(DbColumnName, DbColumnName) + " FROM " + DataBaseTableName + " GROUP BY " + DbColumnName;
            DataTable dt = null;
            if (SqlHedef == SqlHedefTipi.Mobil)
            {
                dt = Firma.DatabaseIslemleriCe.TableDataTable(comm);
            }
            else if (SqlHedef == SqlHedefTipi.Server)
            {
                dt = Firma.DatabaseIslemleri.TableDataTable(comm);
            }
            else if (SqlHedef == SqlHedefTipi.MobilServer)
            {
                dt = Firma.DatabaseIslemleriCe.TableDataTable(comm);
            }
            else if (SqlHedef == SqlHedefTipi.ServerMobil)
            {
                dt = Firma.DatabaseIslemleri.TableDataTable(comm);
            }
            // Reads from the first target of a paired SqlHedef, like Kayıtlı. If SqlHedef is none
            // of the four, dt stays null and null is returned.
            return dt;
        }


        /// <summary>
        /// Returns the next value after the column's maximum: a maximum of 41 gives 42, and an
        /// empty table or an all-NULL column gives 1.
        /// </summary>
        public double MaxDeger(string DbColumnName)
        {
            string comm = "";
            comm = "SELECT MAX(" + DbColumnName + ") FROM " + DataBaseTableName;
            DataTable dt = null;
            if (SqlHedef == SqlHedefTipi.Mobil)
            {
                dt = Firma.DatabaseIslemleriCe.TableDataTable(comm);
            }
            else if (SqlHedef == SqlHedefTipi.Server)
            {
                dt = Firma.DatabaseIslemleri.TableDataTable(comm);
            }
            else if (SqlHedef == SqlHedefTipi.MobilServer)
            {
                dt = Firma.DatabaseIslemleriCe.TableDataTable(comm);
            }
            else if (SqlHedef == SqlHedefTipi.ServerMobil)
            {
                dt = Firma.DatabaseIslemleri.TableDataTable(comm);
            }
            if (dt.Rows.Count > 0)
            {
                // A NULL maximum prints as an empty string and is treated as no data.
                if (dt.Rows[0][0].ToString() == "")
                    return 1;
                else
                    return double.Parse(dt.Rows[0][0].ToString()) + 1;
            }
            return 1;
        }
        /// <summary>
        /// Shortcut with no filter, so the WHERE clause is omitted.
        /// </summary>
        public string SonDeger(string DbColumnName)
        {
            return SonDeger(DbColumnName, "");
        }
        /// <summary>
        /// Shortcut for the minimum with no filter, so the WHERE clause is omitted.
        /// </summary>
        public string IlkDeger(string DbColumnName)
        {
            return IlkDeger(DbColumnName, "");
        }
        /// <summary>
        /// Kisit is appended verbatim after WHERE, so it must already be valid SQL text with its
        /// own quoting. The result is the maximum as text. An empty table gives the empty string,
        /// since a NULL aggregate prints as empty.
        /// </summary>
        public string SonDeger(string DbColumnName, string Kisit)
        {
            string comm = "";
            comm = "SELECT MAX(" + DbColumnName + ") FROM " + DataBaseTableName;
            if (Kisit != "")
                comm += " WHERE " + Kisit;

            DataTable dt = null;
            if (SqlHedef == SqlHedefTipi.Mobil)
            {
                dt = Firma.DatabaseIslemleriCe.TableDataTable(comm);
            }
            else if (SqlHedef == SqlHedefTipi.Server)
            {
                dt = Firma.DatabaseIslemleri.TableDataTable(comm);
            }
            else if (SqlHedef == SqlHedefTipi.MobilServer)
            {
                dt = Firma.DatabaseIslemleriCe.TableDataTable(comm);
            }
            else if (SqlHedef == SqlHedefTipi.ServerMobil)
            {
                dt = Firma.DatabaseIslemleri.TableDataTable(comm);
            }
            if (dt.Rows.Count > 0)
                return dt.Rows[0][0].ToString();
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Works like SonDeger, with MIN in place of MAX.
        /// </summary>
        public string IlkDeger(string DbColumnName, string Kisit)
        {
            string comm = "";
            comm = "SELECT MIN(" + DbColumnName + ") FROM " + DataBaseTableName;
            if (Kisit != "")
                comm += " WHERE " + Kisit;

            DataTable dt = null;
            if (SqlHedef == SqlHedefTipi.Mobil)
            {
                dt = Firma.DatabaseIslemleriCe.TableDataTable(comm);
            }
            else if (SqlHedef == SqlHedefTipi.Server)
            {
                dt = Firma.DatabaseIslemleri.TableDataTable(comm);
            }
            else if (SqlHedef == SqlHedefTipi.MobilServer)
            {
                dt = Firma.DatabaseIslemleriCe.TableDataTable(comm);
            }
            else if (SqlHedef == SqlHedefTipi.ServerMobil)
            {
                dt = Firma.DatabaseIslemleri.TableDataTable(comm);
            }
            if (dt.Rows.Count > 0)
                return dt.Rows[0][0].ToString();
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Selects DbColumnName with the optional raw Kisit and returns the first row's first cell
        /// as is, DBNull.Value included. Only an empty result gives null.
        /// </summary>
        public object ColumnDeger(string DbColumnName, string Kisit)
        {
            string comm = "";
            comm = "SELECT " + DbColumnName + " FROM " + DataBaseTableName;
            if (Kisit != "")
                comm += " WHERE " + Kisit;

            DataTable dt = null;
            if (SqlHedef == SqlHedefTipi.Mobil)
            {
                dt = Firma.DatabaseIslemleriCe.TableDataTable(comm);
            }
            else if (SqlHedef == SqlHedefTipi.Server)
            {
                dt = Firma.DatabaseIslemleri.TableDataTable(comm);
            }
            else if (SqlHedef == SqlHedefTipi.MobilServer)
            {
                dt = Firma.DatabaseIslemleriCe.TableDataTable(comm);
            }
            else if (SqlHedef == SqlHedefTipi.ServerMobil)
            {
                dt = Firma.DatabaseIslemleri.TableDataTable(comm);
            }
            if (dt.Rows.Count > 0)
                return dt.Rows[0][0];
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Class'ın Kullanılmadığını Belirleyen sorgu
        /// </summary>
        public bool Kullanildimi
        {
            // Counts the rows in each control's table that refer to the current record, and
            // returns true at the first positive count. With no controls it returns false without
            // running a query.
            get
            {
                string comm = "";
                if (CtrlLen > 0)
                {
                    for (int i = 0; i < CtrlLen; i++)
                    {
                        comm = "SELECT COUNT(*) AS Sonuc FROM " + CtrlList[i].DataBaseTableName;
                        // TableColumnName is the full WHERE condition text; an empty one counts
                        // every row of the control's table.
                        if (CtrlList[i].TableColumnName != "")
                            comm += " WHERE " + CtrlList[i].TableColumnName;


                        // Replaces each [Column] token in the condition with this record's value
                        // for that column: with Kod = 'A1', the text CariKod = [Kod] becomes
                        // CariKod = 'A1'. Tarih and string values have their apostrophes doubled,
                        // Logical is written as its bool text, and Sayısal as its default
                        // ToString.
                        for (int t = 0; t < ObjLen; t++)
                        {
                            if (ObjList[t].ObjectTip == TelvenorObjectTip.Tarih)
                                comm = comm.Replace("[" + ObjList[t].DataBaseColumnName + "]", " '" + SqlMetin(ObjList[t].ObjectValueString) + "' ");
                            else if (ObjList[t].ObjectTip == TelvenorObjectTip.Logical)
                                comm = comm.Replace("[" + ObjList[t].DataBaseColumnName + "]", "'" + ObjList[t].ObjectValueLogical.ToString() + "'");
                            else if (ObjList[t].ObjectTip == TelvenorObjectTip.Sayısal)
                                comm = comm.Replace("[" + ObjList[t].DataBaseColumnName + "]", "'" + ObjList[t].ObjectValueSayısal + "'");
							else
                                comm = comm.Replace("[" + ObjList[t].DataBaseColumnName + "]", "'" + ObjList[t].ObjectValueString.Replace("'", "''") + "'");
                        }
                        DataTable dt = null;
                        if (SqlHedef == SqlHedefTipi.Mobil)
                        {
                            dt = Firma.DatabaseIslemleriCe.TableDataTable(comm);
                        }
                        else if (SqlHedef == SqlHedefTipi.Server)
                        {
                            dt = Firma.DatabaseIslemleri.TableDataTable(comm);
                        }
                        else if (SqlHedef == SqlHedefTipi.MobilServer)
                        {
                            dt = Firma.DatabaseIslemleriCe.TableDataTable(comm);
                        }
                        else if (SqlHedef == SqlHedefTipi.ServerMobil)
                        {
                            dt = Firma.DatabaseIslemleri.TableDataTable(comm);
                        }
                        // A missing or zero Sonuc moves on to the next control.
                        if (dt.Rows.Count > 0)
                            if (dt.Rows[0]["Sonuc"] != null)
                                if (double.Parse(dt.Rows[0]["Sonuc"].ToString()) > 0)
                                    return true;
                    }

                    return false;
                }
                else
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// Get kaydinin kısıt kullanarak whererını kısıtlar
        /// </summary>
        /// <returns></returns>
        protected string SQLKayıtGetirKisit()
        {
            // Returns only the condition text, with no WHERE keyword, built from the primary
            // objects and the Sube filter. SQLKayıtSil puts it after its own WHERE.
            if (DataBaseTableName == "")
                throw new Exception("Database Tablo ismi 'DataBaseTableName' propertisine boş geçilemez.");
            if (ObjLen > 0)
            {
                string alp = "";
                // Here bosmu means nothing has been written yet, the opposite sense of the flag in
                // the SQLKayıt builders, so ' AND ' goes before every key but the first.
                bool bosmu = true;
                for (int i = 0; i < ObjLen; i++)
                {
                    if (ObjList[i].ObjectPrimary)
                    {
                        if (bosmu)
                        {
                            bosmu = false;
                        }
                        else
                        {
                            alp += " AND ";
                        }
                        if (ObjList[i].ObjectTip == TelvenorObjectTip.Sayısal || ObjList[i].ObjectTip == TelvenorObjectTip.Logical)
                            alp += ObjList[i].DataBaseColumnName + "='" + ObjList[i].ObjectValueSayısal.ToString().Replace(",", ".") + "'";
                        else if (ObjList[i].ObjectTip == TelvenorObjectTip.Tarih)
                            alp += ObjList[i].DataBaseColumnName + " = '" + ObjList[i].ObjectValueTarih.ToString() + "' ";
                        else
                            if (!this.IngilizceColletion)
                            {
                                alp += ObjList[i].DataBaseColumnName + "='" +
                                    ObjList[i].ObjectValueString.ToString().Replace("'", "''") + "'";
                            }
                            else
                            {
                                alp += ObjList[i].DataBaseColumnName + "='" + AlpConvert.DbTrToNetsisEng(ObjList[i].ObjectValueString.ToString()).Replace("'", "''") + "'";
                            }
                    }
                }

                if (SubeTakibi)
                {
                    if (bosmu)
                    {
                        // SQLKayıtSil has written WHERE already.
                        alp += " ";
                    }
                    else
                    {
                        alp += " AND ";
                    }
                    if (SubeKodu != "")
                        alp += " ([Sube] = '" + SqlMetin(SubeKodu) + "' OR [Sube] IS NULL )";
                    else
                        alp += " [Sube] IS NULL";
                }

                return alp;
            }
            else
                throw new Exception("Class'da hiç obje bulunmamaktadır.");

        }
        /// <summary>
        /// Get Proses Kısıt 
        /// </summary>
        /// <param name="SubeTabloIsmi">Sube Table</param>
        /// <returns></returns>
        protected string SQLKayıtGetirKisit(string SubeTabloIsmi)
        {
            // Uses the same keys as the other overload, but qualifies [Sube] with the given table,
            // for example ( [Stok].[Sube] = 'S1' OR [Stok].[Sube] IS NULL). With no primary
            // objects, this overload puts ' WHERE ' in front of the Sube condition itself.
            if (DataBaseTableName == "")
                throw new Exception("Database Tablo ismi 'DataBaseTableName' propertisine boş geçilemez.");
            if (ObjLen > 0)
            {
                string alp = "";
                bool bosmu = true;

                for (int i = 0; i < ObjLen; i++)
                {
                    if (ObjList[i].ObjectPrimary)
                    {
                        if (bosmu)
                        {
                            bosmu = false;
                        }
                        else
                        {
                            alp += " AND ";
                        }
                        if (ObjList[i].ObjectTip == TelvenorObjectTip.Sayısal || ObjList[i].ObjectTip == TelvenorObjectTip.Logical)
                            alp += ObjList[i].DataBaseColumnName + "='" + ObjList[i].ObjectValueSayısal.ToString().Replace(",", ".") + "'";
                        else if (ObjList[i].ObjectTip == TelvenorObjectTip.Tarih)
                            alp += ObjList[i].DataBaseColumnName + " = '" + ObjList[i].ObjectValueTarih.ToString() + "' ";
                        else
                            if (!this.IngilizceColletion)
                            {
                                alp += ObjList[i].DataBaseColumnName + "='" + ObjList[i].ObjectValueString.ToString().Replace("'", "''") + "'";
                            }
                            else
                            {
                                alp += ObjList[i].DataBaseColumnName + "='" + AlpConvert.DbTrToNetsisEng(ObjList[i].ObjectValueString.ToString()).Replace("'", "''") + "'";
                            }
                    }
                }
                if (SubeTakibi)
                {
                    if (bosmu)
                    {
                        alp += " WHERE ";
                    }
                    else
                    {
                        alp += " AND ";
                    }
                    if (SubeKodu != "")
                    {
                        alp += " ( [" + SubeTabloIsmi + "].[Sube] = '" + SqlMetin(SubeKodu) +
                       "' OR [" + SubeTabloIsmi + "].[Sube] IS NULL)";
                    }
                    else
                        alp += " [" + SubeTabloIsmi + "].[Sube] IS NULL";
                }

                return alp;
            }
            else
                throw new Exception("Class'da hiç obje bulunmamaktadır.");

        }
        /// <summary>
        /// Get Kayıtının Sıralamsı İçin Tutulan String
        /// </summary>
        /// <returns></returns>
        protected string SQLKayıtGetirSirala()
        {
            // Builds ' ORDER BY ' followed by the primary columns in ObjList order joined with '
            // ,', for example ORDER BY Kod ,Sira. All the type branches write the bare column
            // name.
            if (DataBaseTableName == "")
                throw new Exception("Database Tablo ismi 'DataBaseTableName' propertisine boş geçilemez.");
            if (ObjLen > 0)
            {
                string alp = " ORDER BY ";
                bool bosmu = true;
                for (int i = 0; i < ObjLen; i++)
                {
                    if (ObjList[i].ObjectPrimary)
                    {
                        if (bosmu)
                        {
                            bosmu = false;
                        }
                        else
                        {
                            alp += " ,";
                        }
                        if (ObjList[i].ObjectTip == TelvenorObjectTip.Sayısal || ObjList[i].ObjectTip == TelvenorObjectTip.Logical)
                            alp += ObjList[i].DataBaseColumnName;
                        else if (ObjList[i].ObjectTip == TelvenorObjectTip.Tarih)
                            alp += ObjList[i].DataBaseColumnName;
                        else
                            alp += ObjList[i].DataBaseColumnName;
                    }

                }
                return alp;
            }
            else
                throw new Exception("Class'da hiç obje bulunmamaktadır.");
        }
        /// <summary>
        /// string Getir SqlKayıtGetirSirala
        /// </summary>
        public string SqlKayıtGetirSirala
        {
            // Rebuilt on every read, so it throws in the same cases as SQLKayıtGetirSirala: an
            // empty table name or no objects.
            get { return SQLKayıtGetirSirala(); }
        }

        /// <summary>
        /// SQL metin sabiti içinde kullanılacak değerdeki tırnakları çiftler
        /// </summary>
        /// <param name="deger">Değer</param>
        /// <returns></returns>
        private static string SqlMetin(string deger)
        {
            // Doubles every apostrophe so the value can sit inside a quoted SQL literal: d'a
            // becomes d''a. Null comes back as null, which string concatenation then treats as
            // empty.
            return deger == null ? null : deger.Replace("'", "''");
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public TelvenorClass() : base()
        {
            // A new instance targets the Mobil side and keys rows by the primary objects. Firma
            // stays null until ClassHazirla or Sirket sets it.
            ObjList = null;
            CtrlList = null;
            hedefArac = SqlHedefTipi.Mobil;
            idgoregetir = false;
        }

        #endregion
    }
}
