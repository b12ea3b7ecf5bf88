/*
 * Holds procedure-call settings and turns them into SqlClient parameters, alongside a simple trace
 * record type. VeriTabanıProcedureValues keeps an ordered array of VeriTabanıProcedureParam
 * objects. The YeniParametre overloads append to it, and the Parametre and ParametreSil overloads
 * read and remove entries by position or name. Lookups go through IndexKontrol, which throws with
 * a message from Interop.NativeHelper.GetString. ParameterCollection and ParametreCommand copy
 * every stored entry, in insertion order, into a SqlCommand's Parameters. Each param object
 * converts its value through AlpConvert.SystemTypeToDBType using the SqlDbType held at that
 * moment, so callers must set the type before the value.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Telvenor.CeData
{
    #region Trace

    /// <summary>
    /// Trace kayıtları tutulur
    /// </summary>
    public class DataTrace
    {
        /// <summary>
        /// Backing fields for the trace record; the constructor gives every string field an empty
        /// string, so none is null unless a caller assigns null.
        /// </summary>
        string veriTabani;
        DateTime tarih;
        TraceTipi tip;
        string sqlKomut;
        string aciklama;
        TraceDurumu traceDurum;
        string hata;
        /// <summary>
        /// Verritabanı X Tablosu yada Verritabanı X Procedure Name
        /// </summary>
        public string VeriTabani
        {
            get
            {
                return veriTabani;
            }
            set
            {
                veriTabani = value;
            }
        }
        /// <summary>
        /// Datatrace tarihi
        /// </summary>
        public DateTime Tarih
        {
            get
            {
                return tarih;
            }
            set
            {
                tarih = value;
            }
        }
        /// <summary>
        /// Datatrace tipi (Query,Procedure...)
        /// </summary>
        public TraceTipi Tip
        {
            get
            {
                return tip;
            }
            set
            {
                tip = value;
            }
        }
        /// <summary>
        /// Eğer trace tipi Sql query ise sql kodu Procedure ise ise parametreleri yazilir
        /// </summary>
        public string SqlKomut
        {
            get
            {
                return sqlKomut;
            }
            set
            {
                sqlKomut = value;
                // Assigning the command text also restamps tarih with the current time. Tarih then
                // reflects the last SqlKomut assignment. A Tarih value set before that is
                // overwritten, while one set after it is kept.
                tarih = DateTime.Now;
            }
        }
        /// <summary>
        /// Acıklama alanı
        /// </summary>
        public string Aciklama
        {
            get
            {
                return aciklama;
            }
            set
            {
                aciklama = value;
            }
        }
        /// <summary>
        /// Trace durumu hata veya işlem başarılı
        /// </summary>
        public TraceDurumu Durum
        {
            get
            {
                return traceDurum;
            }
            set
            {
                traceDurum = value;
            }
        }
        /// <summary>
        /// Eğer hata var ise string olarak kaydedilir
        /// </summary>
        public string Hata
        {
            get
            {
                return hata;
            }
            set
            {
                hata = value;
            }
        }

        /// <summary>
        ///Trace Kaydı
        /// </summary>
        public DataTrace()
        {
            // Defaults: empty strings, the creation time, and Diger for both the trace type and
            // the trace status.
            veriTabani = "";
            tarih = DateTime.Now;
            tip = TraceTipi.Diger;
            sqlKomut = "";
            aciklama = "";
            traceDurum = TraceDurumu.Diger;
            hata = "";
        }
    }

    #endregion

    #region Param

    /// <summary>
    /// Veritabanı Procedure çalıştırırken parametreleri belirlemek için kullanılır
    /// </summary>
    public class VeriTabanıProcedureParam
    {
        /// <summary>
        /// Backing fields; parametreUzunlugu starts at 0, which the builders in
        /// VeriTabanıProcedureValues treat as "no size given".
        /// </summary>
        ParameterDirection direction;
        string parametreAdi;
        SqlDbType parametreTipi;
        Object parametreDegeri;
        int parametreUzunlugu;
        /// <summary>
        /// Değer giriş (Input), Çıkış (Output)
        /// </summary>
        public ParameterDirection DegerDirection { get { return direction; } set { direction = value; } }
        /// <summary>
        /// Parametre adı
        /// </summary>
        public string ParametreAdı { get { return parametreAdi; } set { parametreAdi = value; } }
        /// <summary>
        /// Parametre Değeri
        /// </summary>
        public Object ParametreDeğeri
        {
            get { return parametreDegeri; }
            // The conversion uses whatever parametreTipi holds when the value is assigned.
            // ParametreTipi must therefore be set first, and changing the type later does not
            // reconvert an already stored value.
            set { parametreDegeri = Telvenor.CeOrtak.AlpConvert.SystemTypeToDBType(value, parametreTipi); }
        }
        /// <summary>
        /// Parametre tipi
        /// </summary>
        public SqlDbType ParametreTipi { get { return parametreTipi; } set { parametreTipi = value; } }
        /// <summary>
        /// Parametrenin uzunluğu
        /// </summary>
        public int ParametreUzunlugu { get { return parametreUzunlugu; } set { parametreUzunlugu = value; } }
        /// <summary>
        /// VeriTabanıProcedureParam Class ı
        /// </summary>
        public VeriTabanıProcedureParam() { }
    }

    /// <summary>
    /// Veritabanı Procedure çalıştırırken parametreleri belirlemek için kullanılır
    /// </summary>
    public class CeVeriTabanıProcedureParam
    {
        /// <summary>
        /// Same field layout as VeriTabanıProcedureParam; a zero length again means no explicit
        /// size.
        /// </summary>
        ParameterDirection direction;
        string parametreAdi;
        SqlDbType parametreTipi;
        Object parametreDegeri;
        int parametreUzunlugu;
        /// <summary>
        /// Değer giriş (Input), Çıkış (Output)
        /// </summary>
        public ParameterDirection DegerDirection { get { return direction; } set { direction = value; } }
        /// <summary>
        /// Parametre adı
        /// </summary>
        public string ParametreAdı { get { return parametreAdi; } set { parametreAdi = value; } }
        /// <summary>
        /// Parametre Değeri
        /// </summary>
        public Object ParametreDeğeri
        {
            get { return parametreDegeri; }
            // As in VeriTabanıProcedureParam, the value is converted with the type current at
            // assignment time, so set ParametreTipi before ParametreDeğeri.
            set { parametreDegeri = Telvenor.CeOrtak.AlpConvert.SystemTypeToDBType(value, parametreTipi); }
        }
        /// <summary>
        /// Parametre tipi
        /// </summary>
        public SqlDbType ParametreTipi { get { return parametreTipi; } set { parametreTipi = value; } }
        /// <summary>
        /// Parametrenin uzunluğu
        /// </summary>
        public int ParametreUzunlugu { get { return parametreUzunlugu; } set { parametreUzunlugu = value; } }
        /// <summary>
        /// CeVeriTabanıProcedureParam Class ı
        /// </summary>
        public CeVeriTabanıProcedureParam() { }
    }
    #endregion

    #region Class

    /// <summary>
    /// Procedure çalışırken yapılan ID,parametrelerin ve aralarındaki ayarların ve durum yönetimi yapılır.
    /// </summary>   
    public class VeriTabanıProcedureValues
    {
        /// <summary>
        /// Starts true; the constructor and ClassTemizle both set it back to true.
        /// </summary>
        private bool islemdenSonraTemizle = true;
        private string procedureIsmi;
        /// <summary>
        /// Null means no parameters. Each YeniParametre call replaces the array with one exactly
        /// one element longer, so array order is insertion order and is the order parameters are
        /// added to a command.
        /// </summary>
        VeriTabanıProcedureParam[] liste;
        /// <summary>
        /// VeriTabanı procedure
        /// </summary>
        public VeriTabanıProcedureValues()
        {
            islemdenSonraTemizle = true;
        }

        /// <summary>
        /// Procedure çalıştıktan sonra parametreler temizlenirse TRUE olmalı yoksa FALSE ayarlanmalı
        /// </summary>
        public bool İşlemdenSonraTemizle { get { return islemdenSonraTemizle; } set { islemdenSonraTemizle = value; } }
        /// <summary>
        /// Procedure un Parametre Adedi
        /// </summary>
        public int ParametrelerAdet
        {
            get
            {
                // Count derives only from liste, so it is 0 both before the first YeniParametre
                // and after the last parameter is removed, when ParametreSil sets liste to null.
                if (liste != null) return liste.Length; else return 0;
            }
            set
            {

            }
        }
        /// <summary>
        /// Procedure name
        /// </summary>
        public string Procedureİsmi { get { return procedureIsmi; } set { procedureIsmi = value; } }

        /// <summary>
        /// SqlParameterCollection üretir
        /// </summary>
        public SqlParameterCollection ParameterCollection()
        {
            try
            {
                // A fresh command is created on every call, so the returned collection belongs to
                // that new command and not to any command the caller already holds.
                SqlCommand komut = new SqlCommand();
                if (ParametrelerAdet > 0)
                {
                    for (int i = 0; i < liste.Length; i++)
                    {
                        // A positive length picks the sized Add overload; for example a parameter
                        // with NVarChar and length 50 becomes Add(name, NVarChar, 50). Zero or a
                        // negative length falls to the overload without a size.
                        if (liste[i].ParametreUzunlugu > 0)
                        {
                            komut.Parameters.Add(liste[i].ParametreAdı, liste[i].ParametreTipi, liste[i].ParametreUzunlugu);
                            // Direction and value are set after Add by looking the new parameter
                            // up again by its name.
                            komut.Parameters[liste[i].ParametreAdı].Direction = liste[i].DegerDirection;
                            komut.Parameters[liste[i].ParametreAdı].Value = liste[i].ParametreDeğeri;
                        }
                        else
                        {
                            komut.Parameters.Add(liste[i].ParametreAdı, liste[i].ParametreTipi);
                            komut.Parameters[liste[i].ParametreAdı].Direction = liste[i].DegerDirection;
                            komut.Parameters[liste[i].ParametreAdı].Value = liste[i].ParametreDeğeri;

                        }
                    }
                }
                // With no stored parameters this is the empty collection of the new command.
                return komut.Parameters;
            }
            catch (DataException dex)
            {
                throw dex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// SqlParameterCollection üretir
        /// </summary>
        /// <param name="SqlCommand">SqlCommand</param>
        /// <param name="CommandTip">CommandType</param>
        public SqlParameterCollection ParameterCollection(string SqlCommand, CommandType CommandTip)
        {
            try
            {
                // Same building as the parameterless overload, but the internal command also gets
                // the given text and command type; only its Parameters collection is returned.
                SqlCommand komut = new SqlCommand();
                komut.CommandText = SqlCommand;
                komut.CommandType = CommandTip;

                if (ParametrelerAdet > 0)
                {
                    for (int i = 0; i < liste.Length; i++)
                    {
                        if (liste[i].ParametreUzunlugu > 0)
                        {
                            komut.Parameters.Add(liste[i].ParametreAdı, liste[i].ParametreTipi, liste[i].ParametreUzunlugu);
                            komut.Parameters[liste[i].ParametreAdı].Direction = liste[i].DegerDirection;
                            komut.Parameters[liste[i].ParametreAdı].Value = liste[i].ParametreDeğeri;
                        }
                        else
                        {
                            komut.Parameters.Add(liste[i].ParametreAdı, liste[i].ParametreTipi);
                            komut.Parameters[liste[i].ParametreAdı].Direction = liste[i].DegerDirection;
                            komut.Parameters[liste[i].ParametreAdı].Value = liste[i].ParametreDeğeri;

                        }
                    }
                }
                return komut.Parameters;
            }
            catch (DataException dex)
            {
                throw dex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


            /// <summary>
        /// Parametre değerlerini döndürür
            /// </summary>
        /// <param name="Index">Parametrenin Sırası</param>
        public VeriTabanıProcedureParam Parametre(int Index)
        {
            // IndexKontrol either returns true or throws its own exception, so an out-of-range or
            // empty-list index surfaces with IndexKontrol's message.
            if (IndexKontrol(Index))
                return liste[Index];
            else
                throw new Exception(Interop.NativeHelper.GetString(0));
        }

        /// <summary>
        /// Parametre değerlerini döndürür
            /// </summary>
        /// <param name="ParametreAdı">Parametrenin Adı</param>
        public VeriTabanıProcedureParam Parametre(string ParametreAdı)
        {
            // ParametreIndex yields -1 for an unknown name, which IndexKontrol rejects by
            // throwing.
            int index = ParametreIndex(ParametreAdı);
            if (IndexKontrol(index))
                return liste[index];
            else
                throw new Exception(Interop.NativeHelper.GetString(0));
        }

        /// <summary>
        /// Parametre değerlerini döndürür
            /// </summary>
        /// <param name="ParametreAdı">Parametrenin Adı</param>
        /// <param name="ParametreTipi">Parametrenin tipi</param>
        public VeriTabanıProcedureParam Parametre(string ParametreAdı, SqlDbType ParametreTipi)
        {
            // Lookup goes through ParametreIndex by name, returning the first stored parameter
            // with that name.
            int index = ParametreIndex(ParametreAdı);
            if (IndexKontrol(index))
                return liste[index];
            else
                throw new Exception(Interop.NativeHelper.GetString(0));
        }

        /// <summary>
        /// Class için yapılmış ayarları tamamen temizler ve bu işlemi başarılı yada Hataya göre raporlar.
        /// </summary>
        public void ClassTemizle()
        {
            try
            {
                // Drops all parameters, restores the clean-after flag to its default of true, and
                // blanks the procedure name through its property.
                liste = null;
                islemdenSonraTemizle = true;
                Procedureİsmi = "";
            }
            catch (DataException dex)
            {
                throw dex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Yeni parametre oluşturur
        /// </summary>
        /// <param name="ParametreAdı">Parametre Adı</param>
        /// <param name="ParametreTip">Parametre Tip</param>
        /// <param name="ParametreDeğeri">Parametre Değeri</param>
        public void YeniParametre(string ParametreAdı, SqlDbType ParametreTip, Object ParametreDeğeri)
        {
            try
            {
                // The first add creates a one-element array; later adds copy the existing
                // references into an array one longer, so each add costs time proportional to the
                // current count.
                if (liste == null)
                    liste = new VeriTabanıProcedureParam[1];
                else
                {
                    VeriTabanıProcedureParam[] eskiListe = liste;
                    liste = new VeriTabanıProcedureParam[liste.Length + 1];
                    for (int i = 0; i < eskiListe.Length; i++)
                        liste[i] = eskiListe[i];
                }
                // The new entry always goes in the last slot. The type is assigned before the
                // value so that the value conversion in ParametreDeğeri uses this parameter's
                // type.
                liste[liste.Length - 1] = new VeriTabanıProcedureParam();
                liste[liste.Length - 1].ParametreAdı = ParametreAdı;
                liste[liste.Length - 1].ParametreTipi = ParametreTip;
                // This overload always stores the parameter as Input, so ParametreOutputKalsın
                // would remove it.
                liste[liste.Length - 1].DegerDirection = ParameterDirection.Input;
                liste[liste.Length - 1].ParametreDeğeri = ParametreDeğeri;
            }
            catch (DataException dex)
            {
                throw dex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Yeni parametre oluşturur
        /// </summary>
        /// <param name="ParametreAdı">Parametre Adı</param>
        /// <param name="ParametreTip">Parametre Tip</param>
        /// <param name="Direct">Input Output</param>
        /// <param name="ParametreDeğeri">Parametre Değeri</param>
        public void YeniParametre(string ParametreAdı, SqlDbType ParametreTip, ParameterDirection Direct, Object ParametreDeğeri)
        {
            try
            {
                if (liste == null)
                    liste = new VeriTabanıProcedureParam[1];
                else
                {
                    VeriTabanıProcedureParam[] eskiListe = liste;
                    liste = new VeriTabanıProcedureParam[liste.Length + 1];
                    for (int i = 0; i < eskiListe.Length; i++)
                        liste[i] = eskiListe[i];
                }
                liste[liste.Length - 1] = new VeriTabanıProcedureParam();
                liste[liste.Length - 1].ParametreAdı = ParametreAdı;
                liste[liste.Length - 1].ParametreTipi = ParametreTip;
                // The caller's direction is stored as given; only Input entries are removed by
                // ParametreOutputKalsın.
                liste[liste.Length - 1].DegerDirection = Direct;
                liste[liste.Length - 1].ParametreDeğeri = ParametreDeğeri;
            }
            catch (DataException dex)
            {
                throw dex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Yeni parametre oluşturur
        /// </summary>
        /// <param name="ParametreAdı">Parametre Adı</param>
        /// <param name="ParametreTip">Parametre Tip</param>
        /// <param name="Uzunluk">Parametre Uzunluğu - string tipindeki değerler için</param>  
        /// <param name="ParametreDeğeri">Parametre Değeri</param>
        public void YeniParametre(string ParametreAdı, SqlDbType ParametreTip, int Uzunluk, Object ParametreDeğeri)
        {
            // Same append steps as the other overloads, with an explicit length that makes the
            // builders use the sized Add call when it is positive.
            try
            {
                if (liste == null)
                    liste = new VeriTabanıProcedureParam[1];
                else
                {
                    VeriTabanıProcedureParam[] eskiListe = liste;
                    liste = new VeriTabanıProcedureParam[liste.Length + 1];
                    for (int i = 0; i < eskiListe.Length; i++)
                        liste[i] = eskiListe[i];
                }
                liste[liste.Length - 1] = new VeriTabanıProcedureParam();
                liste[liste.Length - 1].ParametreAdı = ParametreAdı;
                liste[liste.Length - 1].ParametreTipi = ParametreTip;
                // Length is stored before the value, and the type before both. The value
                // conversion then sees the final type.
                liste[liste.Length - 1].ParametreUzunlugu = Uzunluk;
                liste[liste.Length - 1].DegerDirection = ParameterDirection.Input;
                liste[liste.Length - 1].ParametreDeğeri = ParametreDeğeri;
            }
            catch (DataException dex)
            {
                throw dex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        bool IndexKontrol(int Number)
        {
            try
            {

                // An empty parameter list is reported with a different message code than a bad
                // index.
                if (liste == null)
                    throw new Exception(Interop.NativeHelper.GetString(102));
                // Valid range is 0 to Length-1; for three parameters, indexes 0, 1 and 2 return
                // true and both -1 and 3 throw.
                if (Number >= 0)
                    if (liste.Length > Number)
                        return true;
                    else
                        throw new Exception(Interop.NativeHelper.GetString(208));
                else
                    throw new Exception(Interop.NativeHelper.GetString(208));
            }
            catch (DataException dex)
            {
                throw dex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        int ParametreIndex(string ParametreAdı)
        {
            // Matching uses C# string equality, so it is exact and case-sensitive. With duplicate
            // names the first one in insertion order wins, and -1 means not found or no list.
            if (liste == null) return -1;
            for (int i = 0; i < liste.Length; i++)
            {
                if (liste[i].ParametreAdı == ParametreAdı) return i;
            }
            return -1;
        }

        /// <summary>
        /// Seçilen parametreyi siler.
        /// </summary>
        /// <param name="Index">Parametrenin sırası</param>
        public void ParametreSil(int Index)
        {
            try
            {
                if (IndexKontrol(Index))
                {
                    // Removing the only element sets liste back to null rather than leaving an
                    // empty array, keeping ParametrelerAdet at 0 and making IndexKontrol report
                    // the empty-list case.
                    if (Index == 0 && liste.Length == 1)
                    {
                        liste = null;
                        return;
                    }

                    // Later entries shift left by one, then the first Length-1 slots are copied to
                    // a shorter array. For example, [A,B,C] with Index 1 becomes [A,C,C] and then
                    // [A,C].
                    for (int i = Index; i < liste.Length - 1; i++)
                        liste[i] = liste[i + 1];
                    VeriTabanıProcedureParam[] TempAyar = new VeriTabanıProcedureParam[liste.Length - 1];
                    Array.Copy(liste, TempAyar, TempAyar.Length);
                    liste = TempAyar;
                }
            }
            catch (DataException dex)
            {
                throw dex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Seçilen parametreyi siler
        /// </summary>
        /// <param name="ParametreAdı">Parametrenin Adı</param>
        public void ParametreSil(string ParametreAdı)
        {
            // An unknown name gives -1, so IndexKontrol throws instead of silently doing nothing;
            // with duplicate names only the first match is removed.
            ParametreSil(ParametreIndex(ParametreAdı));
        }

        /// <summary>
        /// Output dan başka parametre kullanılmayacaksa bu fonksiyon çalıştırılır
        /// </summary>
        public void ParametreOutputKalsın()
        {
            try
            {
                // Removes every parameter whose direction is exactly Input. Output, InputOutput
                // and ReturnValue entries stay, in their original relative order.
                if (ParametrelerAdet > 0)
                {
                    bool silindi = true;
                    while (silindi)
                    {
                        silindi = false;
                        // After each removal the scan restarts from index 0, because ParametreSil
                        // shifts entries and shrinks liste. For example, [In,Out,In] takes three
                        // passes: remove index 0, then index 1, then a pass that finds nothing.
                        for (int i = 0; i < ParametrelerAdet; i++)
                        {
                            // When the last Input entry is also the last entry, ParametreSil sets
                            // liste to null. ParametrelerAdet then reads 0 and the for loop ends.
                            if (liste[i].DegerDirection == ParameterDirection.Input)
                            {
                                ParametreSil(i);
                                silindi = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (DataException dex)
            {
                throw dex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Komut için parametre oluşturur
        /// </summary>
        /// <param name="DegisCommand">SqlCommand</param>        
        public SqlCommand ParametreCommand(SqlCommand DegisCommand)
        {
            try
            {
                // Parameters are appended to the caller's own command, which is changed in place;
                // any parameters it already had stay ahead of these.
                if (ParametrelerAdet > 0)
                {
                    for (int i = 0; i < liste.Length; i++)
                    {
                        if (liste[i].ParametreUzunlugu > 0)
                        {
                            DegisCommand.Parameters.Add(liste[i].ParametreAdı, liste[i].ParametreTipi, liste[i].ParametreUzunlugu);
                            DegisCommand.Parameters[liste[i].ParametreAdı].Direction = liste[i].DegerDirection;
                            DegisCommand.Parameters[liste[i].ParametreAdı].Value = liste[i].ParametreDeğeri;
                        }
                        else
                        {
                            DegisCommand.Parameters.Add(liste[i].ParametreAdı, liste[i].ParametreTipi);
                            DegisCommand.Parameters[liste[i].ParametreAdı].Direction = liste[i].DegerDirection;
                            DegisCommand.Parameters[liste[i].ParametreAdı].Value = liste[i].ParametreDeğeri;

                        }
                    }
                }
                // Returns the same instance that was passed in, so the result can be used directly
                // or ignored.
                return DegisCommand;
            }
            catch (DataException dex)
            {
                throw dex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

    #endregion
}
