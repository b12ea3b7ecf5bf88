namespace Telvenor.CeOrtak
{
    #region Using Directives
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlServerCe;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    #endregion

    /// <summary>
    /// Değer dönüşümleri için pratik çözümler sağlar.
    /// </summary>
    /// <remarks>
    /// Tüm dönüşümler <b>Statik</b> yapıdadır. Ek bir yapı oluşturmaya gerek
    /// kalmadan, bu sınıfın target static ifade edilerek dönüşüm işlemleri
    /// yaptırılabilir.
    /// </remarks>
    /// 
    public static class AlpConvert
    {
        #region Public API (PInvoke Functions)
        static AlpConvert()
        {
            // This culture is read once, when the class is first used. A later change to the
            // thread's UI culture is not seen unless CulturelInformation is set again.
            // NumberDecimalSeparator, SayiYaziyla and the date properties read from it.
            platformHelper = new Platform.PInvoke();
            CulturelInformation = CultureInfo.CurrentUICulture;
            provider = CultureInfo.InvariantCulture;
            TarihFormat = "dd.MM.yyyy";
        }

        public static System.Globalization.CultureInfo CulturelInformation;
        public static System.Globalization.CultureInfo provider;
        public static string TarihFormat;

        [DllImport("Coredll.dll", EntryPoint = "GetCapture", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr GetCapture();

        [DllImport("aygshell", EntryPoint = "SHFullScreen", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SHFullScreen(IntPtr hwndRequester, int dwState);
        #endregion

        [DllImport("Coredll.dll", EntryPoint = "FindWindow", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr FindWindow([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpClassName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpWindowName);

        [DllImport("Coredll.dll", EntryPoint = "ShowWindow", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool ShowWindow(IntPtr hWnd, int cmdShow);

        [DllImport("Coredll.dll", EntryPoint = "SetSystemTime", SetLastError = true)]
        public static extern bool WinCESetSystemTime(ref SYSTEMTIME st);


        public static bool IsPocketPC()
        {
            bool Sonuc;
            //Detect if we are running on Windows CE
            try
            {
                // The platform name must match exactly, including case, as the platform reports it.
                Sonuc = (platformHelper.GetPlatformType() == "PocketPC");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Sonuc;
        }



        /// <summary>
        /// This always returns false, and the ShowWindow result is not checked.
        /// </summary>
        public static bool WindowMenuActivate()
        {
            bool Sonuc = false;
            try
            {
                string CeTaskBar = "HHTaskBar";                 //Dil Bağımsız

                string WindowName = "";

                // Handle to the PocketPC taskbar

                taskBarHandle = FindWindow(ref CeTaskBar, ref WindowName);

                // Force the taskbar to display again

                ShowWindow(taskBarHandle, 1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Sonuc;
        }

        public static bool MakeFullScreen(ref System.Windows.Forms.Form objForm, bool blnIsCEDotNet)
        {
            bool Sonuc = false;

            try
            {
                // Taking mouse capture makes GetCapture return this form's window handle, and
                // capture is released straight after.
                objForm.Capture = true;
                formHandle = AlpConvert.GetCapture();
                objForm.Capture = false;

                // make the form fullscreen
                FullScreen(formHandle, true);

                // Only this path hides the taskbar and sets the form to 600 by 500. Otherwise only
                // the full-screen call is made.
                if (blnIsCEDotNet == true)
                {
                    // you don't need to hide the SIP buttons outside of .net CF
                    // as normal desktop windows don't have a SIP, or SIP buttons

                    //	now hide the SIP buttons by grabbing the window handle using
                    //	PInvoke to the API function, then hiding that 'window'
                    string CeTaskBar = "HHTaskBar";                 //Dil Bağımsız

                    string WindowName = "";

                    // Handle to the PocketPC taskbar
                    taskBarHandle = FindWindow(ref CeTaskBar, ref WindowName);

                    // Hide the taskbar
                    ShowWindow(taskBarHandle, 0);

                    objForm.Size = new Size(600, 500);
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
            // This always returns false. The form reference is never reassigned, so ref has no
            // effect on the caller's variable.
            return Sonuc;
        }

        public static bool MakeFullScreen(ref System.Windows.Forms.Form objForm)
        {
            // This defaults to the CE path, which also hides the taskbar.
            return MakeFullScreen(ref objForm, true);
        }

        public static bool FullScreen(System.IntPtr sHwnd, bool Full)
        {
            // Full sends 32 to SHFullScreen and false sends 16. Its result is returned as is.
            if (Full)
            {
                return SHFullScreen(sHwnd, 32);
            }
            else
                return SHFullScreen(sHwnd, 16);
        }

        #region Public API

        public static string NumberDecimalSeparator
        {
            get { return AlpConvert.CulturelInformation.NumberFormat.NumberDecimalSeparator; }
        }

        public static string ShortDateFormat
        {
            get { return AlpConvert.CulturelInformation.DateTimeFormat.ShortDatePattern; }
        }


        public static string LongDateFormat
        {
            get { return AlpConvert.CulturelInformation.DateTimeFormat.LongDatePattern; }
        }

        public static string DateSeperator
        {
            get { return AlpConvert.CulturelInformation.DateTimeFormat.DateSeparator; }
        }

        public static string DbDateNumber
        {
            get
            {

                // Any TarihFormat other than the two checked returns the same "104" as the
                // default.
                if (TarihFormat == "dd.MM.yyyy")
                    return "104";
                else if (TarihFormat == "MM.dd.yyyy")
                    return "110";

                else return "104";
            }
        }

        /// <summary>
        /// .NET'e özgü tip ile SQL'e özgü tipi eşleştirir.
        /// </summary>
        /// <param name="Value">Dönüştürülecek Değer</param>
        /// <param name="Tip">SqlDbType</param>
        /// <returns>Object</returns>
        public static object SystemTypeToDBType(object Value, SqlDbType Tip)
        {
            try
            {
                // Null is rejected before any cast. Each cast below unboxes, so Value must hold
                // exactly that type. An int passed with BigInt throws InvalidCastException, which
                // is rethrown wrapped with this method's name.
                if (Value == null)
                {
                    throw new Exception("Numeric Unknown Error!!!");
                }

                if (Tip == SqlDbType.DateTime)
                {
                    return (DateTime)Value;
                }

                if (Tip == SqlDbType.BigInt)
                {
                    return (Int64)Value;
                }

                // Binary, Image and Timestamp all expect an Image and return it JPEG-encoded.
                if (Tip == SqlDbType.Binary)
                {
                    return ImageToByteArray((Image)Value, ImageFormat.Jpeg);
                }

                if (Tip == SqlDbType.Bit)
                {
                    return (Boolean)Value;
                }

                if (Tip == SqlDbType.Char)
                {
                    return (String)Value;
                }

                if (Tip == SqlDbType.Decimal)
                {
                    return (Decimal)Value;
                }

                if (Tip == SqlDbType.Float)
                {
                    return (Double)Value;
                }

                if (Tip == SqlDbType.Image)
                {
                    return ImageToByteArray((Image)Value, ImageFormat.Jpeg);
                }

                if (Tip == SqlDbType.Int)
                {
                    return (Int32)Value;
                }

                if (Tip == SqlDbType.Money)
                {
                    return (Double)Value;
                }

                if (Tip == SqlDbType.NChar)
                {
                    return (String)Value;
                }

                if (Tip == SqlDbType.NText)
                {
                    return (String)Value;
                }

                if (Tip == SqlDbType.NVarChar)
                {
                    return (String)Value;
                }

                if (Tip == SqlDbType.Real)
                {
                    return (Single)Value;
                }

                if (Tip == SqlDbType.SmallDateTime)
                {
                    return (DateTime)Value;
                }

                if (Tip == SqlDbType.SmallInt)
                {
                    return (Int16)Value;
                }

                if (Tip == SqlDbType.SmallMoney)
                {
                    return (Decimal)Value;
                }

                if (Tip == SqlDbType.Text)
                {
                    return (String)Value;
                }

                if (Tip == SqlDbType.Timestamp)
                {
                    return ImageToByteArray((Image)Value, ImageFormat.Jpeg);
                }

                if (Tip == SqlDbType.TinyInt)
                {
                    return (Byte)Value;
                }

                if (Tip == SqlDbType.VarChar)
                {
                    return (String)Value;
                }

                if (Tip == SqlDbType.Variant)
                {
                    return Value;
                }


                // Types not listed return Value unchanged.
                return Value;

            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.ToString() + "  - SystemTypeToDBType");
            }
        }

        /// <summary>
        /// Image türündeki değeri Byte türüne çevirir.
        /// </summary>
        /// <param name="Value">Dönüştürülecek Değer</param>
        /// <returns>byte[]</returns>
        public static byte[] ImageToByteArray(Image Value, ImageFormat ImgFormat)
        {
            try
            {
                if (Value == null)
                {
                    throw new Exception("Numeric Unknown Error!!!");
                }

                MemoryStream strm = new MemoryStream();
                Value.Save(strm, ImgFormat);
                return strm.ToArray();


            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.ToString() + "  - ImageToByteArray");
            }

        }

        /// <summary>
        /// Bir Datareader nesnesini DataTable nesnesine çevirir
        /// </summary>
        /// <param name="Value">CE Reader Nesnesi</param>
        public static DataTable ReaderToDataTable(SqlCeDataReader Value)
        {
            return ReaderToDataTable(Value, false);
        }


        public static DataTable ReaderToDataTable(SqlCeDataReader Value, bool TrCevir)
        {
            DataTable SchameTable = Value.GetSchemaTable();
            DataTable dt;
            DataColumn Column;
            DataRow Row;
            ArrayList MetinKolonlari = new ArrayList();
            dt = new DataTable();
            for (int i = 0; i < SchameTable.Rows.Count; i++)
            {
                Column = new DataColumn();
                // A repeated column name gets its reader ordinal appended (Kod, Ad, Kod2), so each
                // reader column has its own table column in the same position, where its values
                // are written.
                {
                    Column.ColumnName = SchameTable.Rows[i]["ColumnName"].ToString();
                    if (dt.Columns.Contains(Column.ColumnName)) Column.ColumnName += i;
                    Column.DataType = (Type)SchameTable.Rows[i]["DataType"];
                    if (Column.DataType.ToString() == "System.String")
                        MetinKolonlari.Add(i);
                    Column.AllowDBNull = true;
                    dt.Columns.Add(Column);
                }

            }
            while (Value.Read())
            {
                Row = dt.NewRow();
                for (int i = 0; i < Value.FieldCount; i++)
                {
                    // Only Int32 and Int16 nulls become 0. Other types keep DBNull, which
                    // AllowDBNull permits.
                    if ((dt.Columns[i].DataType == System.Type.GetType("System.Int32") || dt.Columns[i].DataType == System.Type.GetType("System.Int16")) && Value.IsDBNull(i) == true)
                        Row[i] = 0;
                    else
                    {
                        Row[i] = Value.GetValue(i);
                        // Only columns the schema reports as string are converted. A DBNull in
                        // such a column is stored as "" because DBNull.ToString() returns an empty
                        // string.
                        if (TrCevir == true)
                            if (MetinKolonlari.IndexOf(i) >= 0)
                                Row[i] = DbNetsisEngToTr(Row[i].ToString());
                    }
                }
                dt.Rows.Add(Row);
            }
            return dt;
        }

        public static DataTable ReaderToDataTable(SqlDataReader Value)
        {
            return ReaderToDataTable(Value, false);
        }

        public static DataTable ReaderToDataTable(SqlDataReader Value, bool TrCevir)
        {
            DataTable SchameTable = Value.GetSchemaTable();
            DataTable dt;
            DataColumn Column;
            DataRow Row;
            ArrayList MetinKolonlari = new ArrayList();
            dt = new DataTable();
            for (int i = 0; i < SchameTable.Rows.Count; i++)
            {
                Column = new DataColumn();
                // As in the SqlCeDataReader form, a repeated column name gets its reader ordinal.
                {
                    Column.ColumnName = SchameTable.Rows[i]["ColumnName"].ToString();
                    if (dt.Columns.Contains(Column.ColumnName)) Column.ColumnName += i;
                    Column.DataType = (Type)SchameTable.Rows[i]["DataType"];
                    if (Column.DataType.ToString() == "System.String")
                        MetinKolonlari.Add(i);
                    // Constraints are copied from the schema. A repeated value in a unique column
                    // makes Rows.Add throw ConstraintException, and a DBNull in a column that
                    // disallows it makes loading fail.
                    Column.Unique = System.Convert.ToBoolean(SchameTable.Rows[i]["IsUnique"]);
                    Column.AllowDBNull = System.Convert.ToBoolean(SchameTable.Rows[i]["AllowDBNull"]);
                    Column.ReadOnly = System.Convert.ToBoolean(SchameTable.Rows[i]["IsReadOnly"]);
                    dt.Columns.Add(Column);
                }

            }
            while (Value.Read())
            {
                Row = dt.NewRow();
                for (int i = 0; i < Value.FieldCount; i++)
                {
                    Row[i] = Value.GetValue(i);
                    if (TrCevir == true)
                        if (MetinKolonlari.IndexOf(i) >= 0)
                            Row[i] = DbNetsisEngToTr(Row[i].ToString());
                }
                dt.Rows.Add(Row);
            }
            return dt;
        }

        /// <summary>
        /// Reader dosyasında tüm alanların tipi Stringe dönüştürülür.
        /// DataTableReader türündeki nesnelerde kullanılmıştır!!!
        /// </summary>
        /// <param name="Value">DataTableReader</param>
        /// <returns>DataTable</returns>
        public static DataTable ReaderToDataTableColumnsString(DataTableReader Value)
        {
            DataTable SchameTable = Value.GetSchemaTable();
            DataTable dt;
            DataColumn Column;
            DataRow Row;
            dt = new DataTable();
            for (int i = 0; i < SchameTable.Rows.Count; i++)
            {
                Column = new DataColumn();
                if (dt.Columns.Contains(SchameTable.Rows[i]["ColumnName"].ToString()) == false)
                {
                    Column.ColumnName = SchameTable.Rows[i]["ColumnName"].ToString();
                    // Every column is typed as string, so the DataTable converts each value to
                    // text on assignment. DBNull stays DBNull.
                    Column.DataType = System.Type.GetType("System.String");
                    Column.Unique = System.Convert.ToBoolean(SchameTable.Rows[i]["IsUnique"]);
                    Column.AllowDBNull = System.Convert.ToBoolean(SchameTable.Rows[i]["AllowDBNull"]);
                    Column.ReadOnly = System.Convert.ToBoolean(SchameTable.Rows[i]["IsReadOnly"]);
                    dt.Columns.Add(Column);
                }

            }
            while (Value.Read())
            {
                Row = dt.NewRow();
                for (int i = 0; i < Value.FieldCount; i++)
                    Row[i] = Value.GetValue(i);
                dt.Rows.Add(Row);
            }
            return dt;
        }


        /// <summary>
        /// Byte türündeki değeri Image türüne çevirir.
        /// </summary>
        /// <param name="Value">Dönüştürülecek Değer</param>
        /// <returns>Image</returns>
        public static Image ByteArrayToImage(byte[] Value)
        {

            try
            {
                if (Value == null)
                {
                    throw new Exception("Numeric Unknown Error!!!");
                }

                MemoryStream str = new MemoryStream(Value);

                // A Bitmap built from a stream keeps reading from it for its whole life, so the
                // stream must stay open while the image is in use.
                return new Bitmap(str);


            }
            catch (Exception Ex)
            {
                // Only the inner message is kept here, while the other wrappers keep the full
                // exception text.
                throw new Exception(Ex.Message + "  - ByteArrayToImage");
            }



        }

        /// <summary>
        /// True false değerleri 0,1 formatına çevirir 
        /// </summary>
        /// <param name="Deger">0,1 formatı olarak çevirilmek istenen değer</param>
        /// <returns>0 yada 1</returns>
        public static int BoolToInt(bool Deger)
        {
            try
            {
                if (Deger)
                    return 1;
                else return 0;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// 0,1 değerlerini true false formatına çevirir
        /// </summary>
        /// <param name="Deger">true falsa formatına çevirilmek istenen değer</param>
        /// <returns>true yada false</returns>
        public static bool IntToBool(int Deger)
        {
            try
            {
                // Any value of 1 or more gives true; 0 and negatives give false.
                if (Deger >= 1)
                    return true;
                else return false;
            }
            catch (Exception Ex)
            {
                throw Ex;

            }
        }

        /// <summary>
        /// Cemaeyeti Tr Cevrilen Türkçe Deger tekrar netsis Sql FontTipine çevirme metodu
        /// </summary>
        /// <param name="Cevrilecek">Db Sorgusu Sonucu Dönen ,Türkçe Olan Metin'i SqlFonttipine cevirir</param>
        public static string DbNetsisEngToTr(string Cevrilecek)
        {
            try
            {
                // Null is treated as empty and comes back as "".
                if (Cevrilecek == null) Cevrilecek = "";
                if (Cevrilecek != "")
                {
                    // Each Replace works on the output of the one before. No target here is the
                    // source of a later pair, so reordering these six lines does not change the
                    // result.
                    Cevrilecek = Cevrilecek.Replace("ğ", "Ğ");
                    Cevrilecek = Cevrilecek.Replace("Ş", "ş");
                    Cevrilecek = Cevrilecek.Replace("Ý", "ý");
                    Cevrilecek = Cevrilecek.Replace("Ç", "ç");
                    Cevrilecek = Cevrilecek.Replace("Ü", "ü");
                    Cevrilecek = Cevrilecek.Replace("Ö", "ö");

                }
                return Cevrilecek;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Türkçe karakteri Netsis için çevirir...
        /// </summary>
        /// <param name="Cevrilecek">DB'ye aktarılacak string</param>
        /// <returns>String</returns>
        public static string DbTrToNetsisEng(string Cevrilecek)
        {

            try
            {
                // This swaps the same six pairs as DbNetsisEngToTr in the other direction. An
                // input that already holds a target letter cannot be told apart afterwards, so a
                // round trip through both methods can change text.
                if (Cevrilecek != "")
                {
                    Cevrilecek = Cevrilecek.Replace("Ğ", "ğ");
                    Cevrilecek = Cevrilecek.Replace("ş", "Ş");
                    Cevrilecek = Cevrilecek.Replace("ý", "Ý");
                    Cevrilecek = Cevrilecek.Replace("ç", "Ç");
                    Cevrilecek = Cevrilecek.Replace("ü", "Ü");
                    Cevrilecek = Cevrilecek.Replace("ö", "Ö");
                }
                return Cevrilecek;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

        }

        public static string DbTrToPrintEng(string Cevrilecek)
        {

            try
            {
                if (Cevrilecek != "")
                {
                    // The first group handles the letters DbTrToNetsisEng deals with. The group
                    // below handles the forms SqlDbTrToNetsisEng writes. Characters in neither
                    // group pass through unchanged, and "ö" becomes "Ö", which is not plain ASCII.
                    Cevrilecek = Cevrilecek.Replace("Ğ", "G");
                    Cevrilecek = Cevrilecek.Replace("ş", "S");
                    Cevrilecek = Cevrilecek.Replace("ý", "i");
                    Cevrilecek = Cevrilecek.Replace("ç", "C");
                    Cevrilecek = Cevrilecek.Replace("ü", "U");
                    Cevrilecek = Cevrilecek.Replace("ö", "Ö");

                    //CE
                    //ı ın yerine i
                    //ş ın yerine S
                    //Ş ın yerine s
                    //ğ ın yerine g
                    //Ğ ın yerine G

                    Cevrilecek = Cevrilecek.Replace("ð", "g");
                    Cevrilecek = Cevrilecek.Replace("Ð", "G");
                    Cevrilecek = Cevrilecek.Replace("È", "S");
                    Cevrilecek = Cevrilecek.Replace("è", "s");
                    Cevrilecek = Cevrilecek.Replace("ø", "o");
                    Cevrilecek = Cevrilecek.Replace("Ø", "O");
                    Cevrilecek = Cevrilecek.Replace("È", "S");
                    Cevrilecek = Cevrilecek.Replace("è", "s");

                }
                return Cevrilecek;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

        }

        /// <summary>
        /// Türkçe tablo alanını Netsis için çevirir...
        /// </summary>
        /// <param name="Cevrilecek">DB'ye aktarılacak string</param>
        /// <returns>String</returns>
        public static string SqlDbNetsisEngToTr(string Cevrilecek, string ColumnName)
        {
            try
            {
                // Each step wraps the previous expression, so the first pair is applied innermost.
                // For "KOD" the text starts " Replace(  Replace(" and ends with " As " and the
                // column name. Both arguments go into the SQL text as given, so they must already
                // be a valid expression and name.
                Cevrilecek = " Replace( " + Cevrilecek + ",'ø','ö')";

                Cevrilecek = " Replace( " + Cevrilecek + ",'Ø','Ö')";

                Cevrilecek = " Replace( " + Cevrilecek + ",'ð','ğ')";

                Cevrilecek = " Replace( " + Cevrilecek + ",'Ð','Ğ')";

                Cevrilecek = " Replace( " + Cevrilecek + ",'È','Ş')";

                Cevrilecek = " Replace( " + Cevrilecek + ",'è','ş')";

                return Cevrilecek + " As " + ColumnName;

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Türkçe tablo alanını Netsis için çevirir...
        /// </summary>
        /// <param name="Cevrilecek">DB'ye aktarılacak string</param>
        /// <returns>String</returns>
        public static string SqlDbTrToNetsisEng(string Cevrilecek, string ColumnName)
        {
            try
            {
                // This is the reverse of SqlDbNetsisEngToTr: the same six pairs with source and
                // target swapped.
                Cevrilecek = " Replace( " + Cevrilecek + ",'ö','ø')";

                Cevrilecek = " Replace( " + Cevrilecek + ",'Ö','Ø')";

                Cevrilecek = " Replace( " + Cevrilecek + ",'ğ','ð')";

                Cevrilecek = " Replace( " + Cevrilecek + ",'Ğ','Ð')";

                Cevrilecek = " Replace( " + Cevrilecek + ",'Ş','È')";

                Cevrilecek = " Replace( " + Cevrilecek + ",'ş','è')";

                return Cevrilecek + " As " + ColumnName;

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Arttırma işlemi yapılacak sayının NDigits ile belirlenen 
        /// Haneden küçük olması durumunda sayının önüne 0 (sıfır) eklenir...
        /// </summary>
        /// <param name="str">Art işlemi Arttırılacak değer</param>
        /// <param name="N">Uzunluğun hangi limite kadar kıyaslanacağı</param>
        /// <returns>String</returns>
        public static string strToN(string str, int N)
        {
            // Adding zeoros to the left of a decimal string Numeric...
            try
            {
                // This left-pads with zeros, so "42", 5 gives "00042". Longer strings are returned
                // unchanged, and a null input is caught and returns "".
                while (str.Length < N)
                    str = "0" + str;
                return str;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Arama Belirlenen Artış Miktarı kadar arttırılırken
        /// toplam hane sayısı gelen uzunluk miktarına göre ekelenir...
        /// </summary>
        /// <param name="Deger">Belirlenen Artış Miktarının Eklenmiş hali</param>
        /// <param name="ArtisMiktari">1 isterseniz 2 yada 3 seriden bir değer</param>
        /// <param name="BasamakSayisi">Arttırma İşleminden sonra doldurulacak toplam değer</param>
        public static string stringArttir(string Deger, int ArtisMiktari, int BasamakSayisi)
        {
            // Arttırma işlemi yapılacak sayının NDigits ile belirlenen haneden küçük olması
            // durumunda sayının önüne 0 (sıfır) eklenir...
            try
            {

                if (Deger == "")
                {
                    Deger = "0";
                }
                for (int i = 0; i < Deger.Length; i++)
                {
                    if (!char.IsDigit(Deger.Substring(i, 1).ToCharArray()[0]))
                    {
                        if (i == 0)
                            Deger = Deger.Substring(i + 1, Deger.Length - i - 1);
                        else if (i > 0)
                            Deger = Deger.Substring(0, i) + Deger.Substring((i + 1), Deger.Length - i - 1);
                        // Setting i to -1 restarts the scan at index 0 after the loop increment,
                        // because removing a character shifts the rest left. Every non-digit goes,
                        // including a leading minus, so "AB-007" becomes "007".
                        i = -1;
                    }
                }

                // Example: "AB-007", 1, 5 gives 7 + 1 = 8, padded to "00008". Input with no digits
                // at all, such as "ABC", is stripped to "" and the conversion throws, so the catch
                // returns "".
                Deger = (System.Convert.ToInt32(Deger) + ArtisMiktari).ToString();

                // This adds BasamakSayisi minus the current length zeros. A result that is already
                // that long or longer is left as it is, never cut.
                for (int i = (Deger.Length + 1); i <= BasamakSayisi; i++)
                {
                    Deger = "0" + Deger;
                }

                return Deger;

            }
            catch
            {
                // This returns Deger as it stands at the failure, which may already be stripped of
                // non-digits. A null input comes back as null.
                return Deger;
            }
        }

        /// <summary>
        /// Artış miktarı kadar azaltırken toplam hane sayısı
        /// miktarına göre ekeler
        /// </summary>
        /// <param name="Deger">Hane miktarı düzeltilecek değer</param>
        /// <param name="AzalisMiktari">Azalış miktarı -1 yada -2 gibi</param>
        /// <param name="BasamakSayisi">Toplam hae sayısı</param>
        public static string stringEksilt(string Deger, int AzalisMiktari, int BasamakSayisi)
        {
            // Arttırma işlemi yapılacak sayının NDigits ile belirlenen haneden küçük olması
            // durumunda sayının önüne 0 (sıfır) eklenir...
            try
            {

                if (Deger == "")
                {
                    Deger = "0";
                }


                // The amount is subtracted, so a positive AzalisMiktari lowers the number: "010",
                // 1, 3 gives "009". Nothing is stripped here, so text with letters fails the
                // conversion and is returned unchanged.
                Deger = (System.Convert.ToInt32(Deger) - AzalisMiktari).ToString();

                for (int i = (Deger.Length + 1); i <= BasamakSayisi; i++)
                {
                    Deger = "0" + Deger;
                }

                return Deger;

            }
            catch
            {
                return Deger;
            }
        }

        public static string StringArttir(string Deger, string Ekle, EklemeYonu Yon, int TopBasSayi)
        {
            try
            {
                if (Deger.Length < TopBasSayi)
                {

                    // Ekle is added at most TopBasSayi minus the current length times, stopping
                    // once the string is long enough. Substring then keeps the first TopBasSayi
                    // characters. With a two-character Ekle the overshoot is cut from the end, and
                    // an input longer than TopBasSayi loses its tail. An empty Ekle never
                    // lengthens the string, so the Substring throws.
                    for (int i = Deger.Length; i <= (TopBasSayi - 1); i++)
                    {
                        if (Yon == EklemeYonu.Onune)
                        {
                            Deger = Ekle + Deger;
                        }
                        else
                        {
                            Deger = Deger + Ekle;
                        }
                        if (Deger.Length >= (TopBasSayi))
                            break;
                    }

                }
                return Deger.Substring(0, TopBasSayi);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Object türündeki dizinin yapısını stringleştirir
        /// </summary>
        /// <param name="Deger">String'e çevirilmesi istenilen dizi</param>
        public static string[] DiziObjectToString(object[] Deger)
        {
            string[] Sonuc = new string[Deger.Length];
            for (int i = 0; i < Deger.Length; i++)
            {
                // Each element must be a string or null; anything else throws
                // InvalidCastException.
                Sonuc[i] = (string)Deger[i];
            }
            return Sonuc;
        }

        /// <summary>
        /// İki object dizini birleştirir
        /// </summary>
        /// <param name="Ilk">Birinci direkt olarak dizi birleştirme işlemi yaparken</param>
        /// <param name="Sonraki">Bir sonraki</param>
        /// <param name="BosKontrol">Boşvve sıfır değerlerini kontrol eder</param>
        /// <returns>Object[]</returns>
        public static object[] DiziBirlestir(object[] Ilk, object[] Sonraki, bool BosKontrol)
        {
            if (Sonraki != null)
            {
                for (int i = 0; i < Sonraki.Length; i++)
                {
                    Ilk = DiziEkle(Ilk, Sonraki[i], BosKontrol);
                }
            }
            return Ilk;
        }

        /// <summary>
        /// Diziye bir nesne ekler
        /// </summary>
        /// <param name="Ilk">Mevcut Dizi Nesnesi</param>
        /// <param name="Eklenecek">Eklenecek Oje</param>
        /// <param name="BosKontrol">Boşvve sıfır değerlerini kontrol eder</param>
        /// <returns>Object[]</returns>
        public static object[] DiziEkle(object[] Ilk, object Eklenecek, bool BosKontrol)
        {
            bool ekle = true;

            // Null, "" and a boxed double of exactly -1 are skipped. An int -1 is not a double and
            // is still added.
            if (BosKontrol)
            {
                if (Eklenecek == null)
                {
                    ekle = false;
                }
                else if (Eklenecek is string)
                {
                    if ((string)Eklenecek == "")
                        ekle = false;
                }
                else if (Eklenecek is double)
                {
                    if ((double)Eklenecek == -1)
                        ekle = false;
                }
                else if (Eklenecek is DateTime)
                {
                    DateTime DTVal = (DateTime)Eklenecek;
                    if (DTVal != null)
                        ekle = true;
                }
            }

            if (ekle)
            {

                // Each call copies into a new array one longer, so adding n items one by one
                // copies on the order of n squared elements. A null Ilk counts as empty.
                int length = 0;
                if (Ilk != null) length = Ilk.Length;
                object[] Sonuc = new object[length + 1];
                for (int i = 0; i < length; i++)
                    Sonuc[i] = Ilk[i];
                Sonuc[Sonuc.Length - 1] = Eklenecek;
                return Sonuc;
            }
            else
            {
                // The original reference comes back, which is null when nothing was ever added.
                return Ilk;
            }
        }
        /// <summary>
        /// String ifade ekler
        /// </summary>
        /// <param name="Ilk">Mevcut Dizi Nesnesi</param>
        /// <param name="Eklenecek">Eklenecek Oje</param>
        /// <param name="BosKontrol">Boşa reaasiyon yapılmaz</param>
        /// <returns>Obje sonucu döner</returns>
        public static object[] DiziEkle(object[] Ilk, string Eklenecek, bool BosKontrol)
        {
            // The (object) cast selects the object overload. Without it this call binds to itself
            // and recurses until the stack overflows.
            return DiziEkle(Ilk, (object)Eklenecek, BosKontrol);
        }
        /// <summary>
        /// Array'se içinde tek bir Nesneyi de liste haline getirip sonucu döner
        /// Yada List'ler, Object[] giri olarak gelip, tek bir nesnenin arkasına ekleme yapar
        /// </summary>
        /// <param name="Ilk">Bulunan Nesne</param>
        /// <param name="Sonraki">Eklenmek istenilen liste</param>
        /// <param name="BosKontrol">Eklemede boş varsa eklenmez</param>
        public static object[] DiziBirlestir(object Ilk, object[] Sonraki, bool BosKontrol)
        {
            object[] Dizi = new object[1];
            // Ilk is placed first without the BosKontrol check, so a null or empty first value is
            // kept.
            Dizi[0] = Ilk;

            return DiziBirlestir(Dizi, Sonraki, BosKontrol);
        }

        /// <summary>
        /// Verilen Source nesnesini Destunation nesnesine Özellikleri ile birlikte
        /// kopyalar.
        /// </summary>
        /// <param name="Source">Copy Source</param>
        /// <param name="Destination">To Destination</param>
        public static void Clone(object Source, object Destination)
        {
            if (Source == null)
                throw new ArgumentNullException("Source Is Null");
            if (Destination == null)
                throw new ArgumentNullException("Destination Is Null");
            // Runtime types must match exactly, so an instance of a subclass is rejected.
            if (Destination.GetType() != Source.GetType())
                throw new ArgumentException("Arguments are not of same type.");

            PropertyInfo[] CollProp = Source.GetType().GetProperties();
            // Public properties with both a getter and a setter are copied, with values assigned
            // as they are. Reference-type properties therefore end up shared between the two
            // objects. A public indexer with get and set makes GetValue throw, since no index is
            // passed.
            foreach (PropertyInfo oPropInfo in CollProp)
            {
                if (oPropInfo.CanRead && oPropInfo.CanWrite)
                    oPropInfo.SetValue(Destination, oPropInfo.GetValue(Source, null), null);

            }

        }
        /// <summary>
        /// WinCE .Net'de sayısal virgülden sonrası boş bulunduğu için (0,000 ) hali ayarlamak için yapıldı...
        /// </summary>
        /// <param name="Deger">Sayısal virgülden sonrasını düzeltilecek değer</param>
        /// <param name="A_SayısalVirgul">Virgülden sonra kaç hane olacak</param>
        public static string SayisalAyarla(string Deger, int A_SayısalVirgul)
        {
            string Format = "";

            Format = "{0:0";

            if (A_SayısalVirgul > 0)
            {
                Format += ".";

                // Example: 3 digits builds "{0:0.000}".
                for (int i = 0; i < A_SayısalVirgul; i++)
                {
                    Format += "0";
                }
            }

            Format += "}";
            if (Deger == "") Deger = "0";
            // Parsing and formatting both use the current culture, so "2,5" with 3 digits gives
            // "2,500" where the comma is the decimal separator. A digit count of 0 or less gives
            // "{0:0}", which rounds to a whole number.
            return string.Format(Format, double.Parse(Deger));
        }

        /// <summary>
        /// WinCE .Net'de sayısal virgülden sonrası boş bulunduğu için (0,000 ) hali ayarlamak için yapıldı...
        /// </summary>
        /// <param name="Deger">Sayısal virgülden sonrasını düzeltilecek değer</param>
        /// <param name="A_SayısalVirgul">Virgülden sonra kaç hane olacak</param>
        public static string SayisalAyarla(double Deger, int A_SayısalVirgul)
        {
            string Format = "";

            Format = "{0:0";

            if (A_SayısalVirgul > 0)
            {
                Format += ".";

                for (int i = 0; i < A_SayısalVirgul; i++)
                {
                    Format += "0";
                }
            }

            Format += "}";
            if (Deger.ToString() == "") Deger = 0;
            return string.Format(Format, Deger);
        }

        public static string SayiYaziyla(double Value, string TamHaneBirim, string VirgulHaneBirim, int VirgulHanesi)
        {
            int Sayi1;
            int Sayi2;
            string Sonuc;
            double DecimalValue = Math.Round(Value, VirgulHanesi);
            string DecimalStr = Math.Abs(Math.Round(Value, VirgulHanesi)).ToString();
            double MantisaVal;

            if (DecimalValue < 0)
            {
                Sonuc = "Eksi ";
                DecimalValue = Math.Abs(DecimalValue);
            }
            else
                Sonuc = "";

            if (DecimalStr.IndexOf(NumberDecimalSeparator) >= 0)
            {
                // This splits on the separator of CulturelInformation, which has to match the one
                // ToString put into the rounded value. Otherwise int.Parse throws.
                Sayi1 = int.Parse(DecimalStr.Substring(0, DecimalStr.LastIndexOf(NumberDecimalSeparator)));
                Sayi2 = int.Parse(DecimalStr.Substring(DecimalStr.LastIndexOf(NumberDecimalSeparator) + 1));
            }
            else
            {
                Sayi1 = int.Parse(DecimalStr);
                Sayi2 = 0;
            }

            MantisaVal = Math.Round(DecimalValue - Sayi1, VirgulHanesi);
            // The fraction is scaled rather than read from the text, and rounded, so 12.5 with two
            // digits gives 50, not 5, and 12.29 gives 29. With "TL" and "Kr" the result is "OnIki TL
            // Elli Kr".
            Sayi2 = (int)Math.Round(MantisaVal * Math.Pow(10, VirgulHanesi));

            Sonuc = Sonuc + YCevir(Sayi1) + " " + TamHaneBirim;

            // A zero fraction adds no second part, so 12.0 gives just "OnIki TL".
            if (Sayi2 != 0)
                Sonuc = Sonuc + " " + YCevir(Sayi2) + " " + VirgulHaneBirim;

            return Sonuc;
        }

        public static string YCevir(int Value)
        {
            string[] Rakamlar = new string[25];
            string[] Birler = { "", "Bir", "Iki", "Uc", "Dort", "Bes", "Alti", "Yedi", "Sekiz", "Dokuz" };
            string[] Onlar = { "", "On", "Yirmi", "Otuz", "Kirk", "Elli", "Altmis", "Yetmis", "Seksen", "Doksan" };
            string[] Katlar = { "", "Bin", "Milyon", "Milyar", "Yüz", "" };

            string Str = "";
            string Sonuc = "";
            int c;
            int z = 0;
            int k = 0;
            int ct = 0;

            // Digits are stored least significant first in Rakamlar, and its 25 slots cover any int.
            string s = Value.ToString();
            c = s.Length;
            z = c;
            while (z >= 1)
            {
                Rakamlar[k] = s.Substring(z - 1, 1);
                k++;
                z--;
            }

            for (z = 1; z <= c; z++)
            {
                // z % 3 picks the table: 1 for units, 2 for tens, 0 for hundreds, where a lone 1
                // hundred is just "Yüz". Parts are joined without spaces, so 305 gives "UcYüzBes"
                // and 12 gives "OnIki". A value of 0 yields an empty string. A group of three digits
                // gets its word (Bin, Milyon, Milyar) only when one of them is not zero, and a thousands
                // group of exactly one is just "Bin".
                k = z % 3;
                ct = int.Parse(Rakamlar[z - 1]);
                Str = "";
                switch (k)
                {
                    case 1:
                        Str = Birler[ct] + (Value / (int)Math.Pow(10, z - 1) % 1000 != 0 ? Katlar[z / 3] : "");
                        if ((Value / 1000 % 1000 == 1) && (Str == "Bir" + Katlar[1]))
                            Str = Katlar[1];

                        break;
                    case 2:
                        Str = Onlar[ct];
                        break;
                    case 0:
                        if (ct == 0)
                            Str = "";
                        else if (ct == 1)
                            Str = Katlar[4];
                        else Str = Birler[ct] + Katlar[4];
                        break;
                }
                Sonuc = Str + Sonuc;
            }

            if (Sonuc == "Sıfır")
                Sonuc = "";
            else
            {
                Sonuc.Replace(Katlar[1], "");
                Sonuc.Replace(Katlar[3], "");
                Sonuc.Replace(Katlar[2], "");
            }
            return Sonuc;
        }



        /// <summary>
        /// TR den netsis formatına çevirirken önce formattaki enterleri temizler...
        /// Sonra cevirmeye dfevam eler ...
        /// </summary>
        /// <param name="Cevrilecek"></param>
        public static string StringEnterTemizle(string Cevrilecek)
        {
            //Windows yazı içine düzenlenen Daha Düzgün Görüntüsü için
            //Enter Başına yerleştirilen Chatacterleri temizler
            //Öncelikle temizleme yapılmalıdır...
            try
            {
                if (Cevrilecek != "")
                {
                    // Each line break becomes one space, "\r\n" first, so "a\r\nb" gives "a b". Trim
                    // only removes spaces at the ends.
                    Cevrilecek = Cevrilecek.Replace("\r\n", " ");
                    Cevrilecek = Cevrilecek.Replace("\n", " ");
                    Cevrilecek = Cevrilecek.Replace("\r", " ");
                    Cevrilecek = Cevrilecek.Trim();
                }
                return Cevrilecek;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

        }

        public static string TrToPrintEng(string Cevrilecek)
        {

            try
            {
                if (Cevrilecek != "")
                {
                    // These targets belong to a printer's own character set, and each line works
                    // on the output of the ones above it.
                    Cevrilecek = Cevrilecek.Replace("Ğ", "â");
                    Cevrilecek = Cevrilecek.Replace("ş", "Þ");
                    Cevrilecek = Cevrilecek.Replace("ý", "ß");
                    Cevrilecek = Cevrilecek.Replace("ç", "’");
                    Cevrilecek = Cevrilecek.Replace("ü", "‚");
                    Cevrilecek = Cevrilecek.Replace("ö", "Ö");
                    // This runs after the "ü" replacement above, so a "ü" produced here is not
                    // mapped again. Moving this line before that one would send every "ð" on to
                    // "‚".
                    Cevrilecek = Cevrilecek.Replace("ð", "ü");
                    Cevrilecek = Cevrilecek.Replace("Ð", "”");
                    Cevrilecek = Cevrilecek.Replace("È", "–");
                    Cevrilecek = Cevrilecek.Replace("è", "");
                    Cevrilecek = Cevrilecek.Replace("ø", "");
                    Cevrilecek = Cevrilecek.Replace("Ø", "");

                }
                return Cevrilecek;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

        }

        /// <summary>
        /// Türkçe karakteri PrinEngli Özel Karakter sette Çevirir...
        /// </summary>
        /// <param name="Cevrilecek">DB'ye aktarılacak string</param>
        /// <returns>String</returns>
        public static string TrToPrintEngCE(string Cevrilecek)
        {

            try
            {
                if (Cevrilecek != "")
                {
                    // This is the same mapping as the two groups in DbTrToPrintEng.
                    Cevrilecek = Cevrilecek.Replace("Ğ", "G");
                    Cevrilecek = Cevrilecek.Replace("ş", "S");
                    Cevrilecek = Cevrilecek.Replace("ý", "i");
                    Cevrilecek = Cevrilecek.Replace("ç", "C");
                    Cevrilecek = Cevrilecek.Replace("ü", "U");
                    Cevrilecek = Cevrilecek.Replace("ö", "Ö");


                    //CE
                    //ı ın yerine i
                    //ş ın yerine S
                    //Ş ın yerine s
                    //ğ ın yerine g
                    //Ğ ın yerine G

                    Cevrilecek = Cevrilecek.Replace("ð", "g");
                    Cevrilecek = Cevrilecek.Replace("Ð", "G");
                    Cevrilecek = Cevrilecek.Replace("È", "S");
                    Cevrilecek = Cevrilecek.Replace("è", "s");
                    Cevrilecek = Cevrilecek.Replace("ø", "o");
                    Cevrilecek = Cevrilecek.Replace("Ø", "O");

                }
                return Cevrilecek;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

        }


        /// <summary>
        /// Oracle
        /// </summary>
        /// <param name="SqlCommand"></param>
        public static string OracleCommandDuzenle(string SqlCommand)
        {
            // The " Replace( " text built above contains "Replace(", so this turns those calls
            // into Ascii_Replace. All replacements are literal and case-sensitive, and they also
            // hit text inside string literals.
            return SqlCommand
                .Replace("Unicode", "")
                .Replace("[", "")
                .Replace("Replace(", "Ascii_Replace(")
                .Replace("]", "'")
                .Replace("'''", "'''");
        }

        /// <summary>
        /// Oralcledan gelen bir değeri düzenlemek için
        /// </summary>
        /// <param name="SqlCommand"></param>
        public static string OracleSelectDuzenle(string SqlCommand)
        {
            // This also drops " As ", leaving the alias to follow the expression after a space.
            return SqlCommand
                .Replace("Unicode", "")
                .Replace("[", "")
                .Replace("Replace(", "Ascii_Replace(")
                .Replace(" As ", " ")
                .Replace("]", "'")
                .Replace("'''", "'''");
        }

        #endregion
        /// <summary>
        /// These handles are shared by every caller and hold whatever the last call found.
        /// </summary>
        static System.IntPtr formHandle;
        static Platform.PInvoke platformHelper;
        static System.IntPtr taskBarHandle;

        /// <summary>
        /// Eklenecek Nesne Alanlarının Yönünü Belirler
        /// </summary>
        public enum EklemeYonu
        {
            /// <summary>
            /// Onune prepends the padding and Arkasına appends it.
            /// </summary>
            Onune, Arkasına
        }
    }

}
