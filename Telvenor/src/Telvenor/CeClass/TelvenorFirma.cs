/*
 * Holds the connection settings for one company database and the handles built from them, and
 * sends SQL commands and queries to a SQL Server connection, a local Ce database file or a web
 * service, as BaglantiTip selects. Properties build connection strings from sunucu, dbKullanici
 * and sifre. The VerTabani... methods build the handles and set the open flags, and each must run
 * before its Database... property is read, because the handle fields stay null until then.
 * NetsisSirketlerDoldur caches each server database that answers a branch query in netsisFirmalar,
 * and the NetsisSirket... lookups search that cache by name. Guncelmi loads the newest update row
 * and compares its date with a local version file, and MobilDataOlustur builds a Ce file and runs
 * every .cls file in a folder against it.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Telvenor.CeData;
using Telvenor.CeClass.DataBaseIslemleri;
using TelroBex;
using Telvenor.CeClass;
namespace Telvenor.CeClass
{
    /// <summary>
    /// Oracle,Sql,Xml
    /// </summary>
    public partial class TelvenorFirma
    {
        /// <summary>
        /// The numeric values are cast to Int32 and passed as the first argument of each web
        /// service call below, so renumbering them changes what the service receives.
        /// </summary>
        public enum DataBaseTür
        {
            Xml=0,
            Sql=1,
            Oracle=2
        }
        //Bağlantı için
        private string sunucu;
        /// <summary>
        /// Initial Catalog of Connection. OncekiYilFirmaDatabase takes the database to search as a
        /// parameter instead of reading this field.
        /// </summary>
        private string firmaDatabase;
        /// <summary>
        /// Together with dbKullanici, it goes into every SQL Server connection string built here
        /// and into every web service call.
        /// </summary>
        private string sifre;
        private string dbKullanici;
        /// <summary>
        /// Set only by the constructors. DataTuru and VerTabanı both return it.
        /// </summary>
        private DataBaseTür dataTuru;
        private string firmaAdi;
        private string subeKodu;
        /// <summary>
        /// Set, together with aktifYilKullan, by the nine-argument constructor. The seven-argument
        /// constructor leaves them at null and false until the properties are used.
        /// </summary>
        private string aktifYil;
        private bool aktifYilKullan;
        /// <summary>
        /// Cache filled by NetsisSirketlerDoldur and emptied by NetsisSirketTemizle. While it is
        /// null, the lookups return null, an empty string or an empty table rather than throwing.
        /// </summary>
        private NetsisFirma[] netsisFirmalar;
        /// <summary>
        /// File path used as the whole Data Source of ConnectionCe. MobilDataOlustur replaces it
        /// with the file it creates.
        /// </summary>
        private string dataCe;
        //public
        /// <summary>
        /// Xmlin bulunduğu fiziksel dizin
        /// </summary>
        public string DosyaYolu;
        //End public
        private CeVeriTabanı veriTabaniCe;
        /// <summary>
        /// Built again by VerTabaniNetsisSirketSqlAc each time a company database name is passed
        /// in.
        /// </summary>
        private VeriTabanı veriTabaniNetsisSirket;
        /// <summary>
        /// Handle on the NetsisDestek catalog, made by VerTabaniNetsisSqlAc. NetsisSirketlerDoldur
        /// lists the server's databases through it.
        /// </summary>
        private VeriTabanı veriTabaniNetsis;
        /// <summary>
        /// Main company handle made by VerTabaniSqlAc. The Online routes in DBKomut,
        /// DBTableDataTable and DBTableDataSource use it, as do OncekiYilFirmaDatabase, Guncelmi
        /// and GuncellemeLoguYaz.
        /// </summary>
        private VeriTabanı veriTabani;
        //Bağlantı için
        private string netsisDatabaseAdi;
        private bool kullaniciAdmin;
        private string kullaniciKodu;
        private string kullaniciAdi;
        private string kullaniciSoyadi;
        private string kullaniciLoginName;
        private string kullaniciGrupKodu;
        //ek alanlar
        public string EkAlan1;
        public string EkAlan2;
        public string EkAlan3;
        public string EkAlan4;
        public string EkAlan5;
        private string netsisSirket;
        private int netsisSubeKod;
        private string netsisSubeAciklama;
        private double kullaniciEntegreID;
        /// <summary>
        /// Connection timeout appended to Connection. Both constructors set 90, and a value of 0 or
        /// less leaves the Connection Timeout part out.
        /// </summary>
        private double dataBaseConTime;
        /// <summary>
        /// Chooses the route in the DB... methods. The constructors start at Online, and
        /// VerTabaniSqlAcCe switches it to Offline.
        /// </summary>
        private FirmaBaglantiTipi baglantiTip;
        /// <summary>
        /// These four flags are set to true by the VerTabani... methods. Apart from the
        /// constructors, nothing here sets them back to false.
        /// </summary>
        private bool netsisSirketAcik;
        private bool ceAcik;
        private bool netsisAcik;
        private bool veriServerAcik;
        /// <summary>
        /// Web service client, used only when BaglantiTip is Web. Its Url is copied from WebUrl
        /// right before each call.
        /// </summary>
        private DataBaseIslemleri.DataBaseIslemleri webServisi;
        private string programAdi;
        public DataBaseTür DataTuru
        {
            get { return dataTuru; }
        }
        public string KullanıcıGrupKodu
        {
            get { return kullaniciGrupKodu; }
            set { kullaniciGrupKodu = value; }
        }
        public double KullanıcıEntegreID
        {
            get { return kullaniciEntegreID; }
            set { kullaniciEntegreID = value; }
        }
        public string NetsisSirket
        {
            get { return netsisSirket; }
            set { netsisSirket = value; }
        }
        public int NetsisSubeKod
        {
            get { return netsisSubeKod; }
            set { netsisSubeKod = value; }
        }
        public string NetsisSubeAciklama
        {
            get { return netsisSubeAciklama; }
            set { netsisSubeAciklama = value; }
        }
        /// <summary>
        /// Bulunduğunuz Firma'nın önceki yılı
        /// </summary>
        public String OncekiYilFirmaDatabase(String FirmaDataBase)
        {
            try
            {
                // SqlAdi doubles any ] before the name is bracketed, so a name such as a]b is
                // written as [a]]b]. The query runs on the main handle, so VerTabaniSqlAc must
                // have run first.
                DataTable Firma = this.DatabaseIslemleri.TableDataTable("select * from [" + SqlAdi(FirmaDataBase) + "].dbo.[LOGOYIL] where [VERSIYON_NO]=1");
                if (Firma.Rows.Count > 0)
                {
                    // The yil column of the first matching row must parse as Int32. If it doesn't,
                    // the FormatException reaches the caller through the catch below.
                    Int32 AktifYil = Int32.Parse(Firma.Rows[0]["yil"].ToString());
                    // This second lookup searches LOGOYIL in FirmaDataBase too. The target year is
                    // AktifYil - 1 (a yil of 15 looks for 14), passed through strToN with 2 and
                    // compared as text.
                    Firma = this.DatabaseIslemleri.TableDataTable("select * from [" + SqlAdi(FirmaDataBase) + "].dbo.[LOGOYIL] where [VERSIYON_NO]=1 and [yil]='" + Telvenor.CeOrtak.AlpConvert.strToN((AktifYil - 1).ToString(), 2)+ "'");
                    if (Firma.Rows.Count > 0)
                    {
                        // The DB_NAME column of the previous-year row is the result.
                        return Firma.Rows[0]["DB_NAME"].ToString();
                    }
                    else
                    {
                        // A current year without a previous-year row is an error. A database with
                        // no VERSIYON_NO 1 row at all returns an empty string instead.
                        throw new Exception("Önceki yıl bulunamadı.");
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        public String ProgramAdi
        {
            get { return this.programAdi; }
            set { this.programAdi = value; }
        }
        public Boolean AktifYilKullan
        {
            get { return aktifYilKullan; }
            set { aktifYilKullan = value; }
        }
        public String AktifYil
        {
            get { return aktifYil; }
            set { aktifYil = value; }
        }
        public Double DataBaseConTime
        {
            get { return dataBaseConTime; }
            set { dataBaseConTime = value; }
        }
        public bool KullanıcıAdmin
        {
            get { return kullaniciAdmin; }
            set { kullaniciAdmin = value; }
        }
        public string KullanıcıKodu
        {
            get { return kullaniciKodu; }
            set { kullaniciKodu = value; }
        }
        public string KullanıcıAdi
        {
            get { return kullaniciAdi; }
            set { kullaniciAdi = value; }
        }
        public string KullanıcıSoyadı
        {
            get { return kullaniciSoyadi; }
            set { kullaniciSoyadi = value; }
        }
        public string KullanıcıLoginName
        {
            get { return kullaniciLoginName; }
            set { kullaniciLoginName = value; }
        }
        /// <summary>
        /// Firma nesnesinin bağlantı tipi
        /// Online,OffLine,Web
        /// </summary>
        public FirmaBaglantiTipi BaglantiTip
        {
            get { return baglantiTip; }
            set { baglantiTip = value; }
        }
        public bool VeriServerNetsiSirketAcik
        {
            get { return this.netsisSirketAcik; }
        }
        public bool VeriServerAcik
        {
            get { return veriServerAcik; }
        }
        public bool VeriServerNetsisAcik
        {
            get { return this.netsisAcik; }
        }
        public bool VeriServerCeAcik
        {
            get { return this.ceAcik; }
        }
        public VeriTabanı DatabaseNetsisSirketIslemleri
        {
            get { return veriTabaniNetsisSirket; }
        }
        public VeriTabanı DatabaseNetsisIslemleri
        {
            get { return veriTabaniNetsis; }
        }
        public VeriTabanı DatabaseIslemleri
        {
            get { return veriTabani; }
        }
        public CeVeriTabanı DatabaseIslemleriCe
        {
            get { return veriTabaniCe; }

        }
        public string UserName
        {
            get { return dbKullanici; }
        }
        public string UserDSifre
        {
            get { return sifre; }
        }
        public string SubeKod
        {
            get { return subeKodu; }
        }
        public string Firma
        {
            get { return this.YazFirma; }
        }
        public string Sunucum
        {
            get { return sunucu; }
        }
        public string FirmaDatabase
        {
            get { return firmaDatabase; }
        }
        public string YazFirma
        {
            // Both constructors set this to "TelvenorClass". Firma returns the same value.
            get { return firmaAdi; }
        }
        public DataBaseTür VerTabanı
        {
            get { return dataTuru; }
        }
        /// <summary>
        /// Built again on every read from the current fields, so a change to DataBaseConTime only
        /// affects handles made afterwards. For example, server srv, database DB1, user u, password
        /// p and the default timeout give Data Source=srv;Initial Catalog=DB1;User
        /// ID=u;password=p;Connection Timeout=90;
        /// </summary>
        public string Connection
        {
            get { return "Data Source=" + sunucu + ";Initial Catalog=" + firmaDatabase + ";User ID=" + dbKullanici + ";password=" + sifre + ";" + (this.dataBaseConTime > 0 ? "Connection Timeout=" + this.dataBaseConTime.ToString() + ";" : ""); }
        }
        ////Destek kodları için DB
        public string NetsisDataConnection
        {
            // Uses the same server and login as Connection, but always the NetsisDestek catalog
            // and never a timeout part.
            get { return "Data Source=" + sunucu + ";Initial Catalog=NetsisDestek" + ";User ID=" + dbKullanici + ";password=" + sifre + ";"; }
        }
        public string NetsisSirketDataConnection
        {
            get
            {
                // An empty name gives an empty string, which VerTabaniNetsisSirketSqlAc would pass
                // unchanged to the VeriTabanı constructor.
                if (this.netsisDatabaseAdi == "")
                {
                    return "";
                }
                else
                {
                    return "Data Source=" + sunucu + ";Initial Catalog=" + this.netsisDatabaseAdi + ";User ID=" + dbKullanici + ";password=" + sifre + ";";
                }
            }
        }
        ////End Desteek kodları için
        public string ConnectionCe
        {
            // Only the file path is used. No login is added for the Ce database.
            get { return "Data Source=" + dataCe; }
        }
        public string DataCe
        {
            get { return dataCe; }
            set { dataCe = value; }
        }
        public string NetsisDatabaseAdi
        {
            get { return netsisDatabaseAdi; }
            set { netsisDatabaseAdi = value; }
        }
        public void NetsisSirketlerDoldur()
        {
            // VerTabaniNetsisSqlAc must run first. Until it does, netsisAcik is false and the
            // method throws instead of querying.
            if (this.netsisAcik == true)
            {
                String Sql = "";
                try
                {
                    // Lists every database on the server except the system ones and NetsisDestek.
                    // Each one is then tried in turn as a company database.
                    Sql = "SELECT Name name FROM sys.databases WHERE name NOT IN ('master', 'tempdb', 'NetsisDestek', 'model', 'msdb')";
                    DataTable LogoCenter = this.veriTabaniNetsis.TableDataTable(Sql);
                    if (LogoCenter.Rows.Count > 0)
                    {
                        // The cache is cleared only when the server returns at least one database.
                        // If the list is empty, the companies cached earlier stay.
                        this.netsisFirmalar = null;
                        for (Int32 i = 0; i <= LogoCenter.Rows.Count - 1; i++)
                        {
                            try
                            {
                                NetsisFirma NetsisFirmaTemp = new NetsisFirma(this);
                                NetsisFirmaTemp.FirmaIsmi = LogoCenter.Rows[i]["name"].ToString();
                                // The company connection is rebuilt for every database in turn,
                                // and the branches are read from that database's own table.
                                // After the loop, NetsisDatabaseAdi and
                                // DatabaseNetsisSirketIslemleri point at the last database tried,
                                // not at one chosen by the caller.
                                this.VerTabaniNetsisSirketSqlAc(LogoCenter.Rows[i]["name"].ToString());
                                // A database that lacks this table or these columns throws here.
                                // The empty catch below skips it, so only databases that answer
                                // the branch query are kept.
                                Sql = "SELECT logo.NAME logoname ,LN_Nr numbers,Kaynak logosubenr FROM dbo.L_CAPIDIV logo order by LN_Nr";
                                DataTable LogoSubeler = this.veriTabaniNetsisSirket.TableDataTable(Sql);
                                // A database that answers the query but has no branch rows is also
                                // left out of the cache.
                                if (LogoSubeler.Rows.Count > 0)
                                {
                                    for (Int32 f = 0; f <= LogoSubeler.Rows.Count - 1; f++)
                                    {
                                        // The branch number goes in as SubeKodu and its name as
                                        // SubeAd, which NetsisSubeKodAd and NetsisSirketSubeKodu
                                        // read back from SubeLıstesi.
                                        NetsisFirmaTemp.SubeEkle(Telvenor.CeOrtak.AlpConvert.DbNetsisEngToTr(LogoSubeler.Rows[f]["numbers"].ToString()), Telvenor.CeOrtak.AlpConvert.DbNetsisEngToTr(LogoSubeler.Rows[f]["logoname"].ToString()));
                                    }
                                    NetsisFirma[] eskiFirmalar = netsisFirmalar;
                                    // The array grows by one slot for each company kept, and the
                                    // old entries are copied across. After three companies are
                                    // kept, it has length 3, in the order the server listed them.
                                    if (netsisFirmalar == null) netsisFirmalar = new NetsisFirma[1]; else
                                    {
                                        netsisFirmalar = new NetsisFirma[netsisFirmalar.Length + 1];
                                    }
                                    if (eskiFirmalar != null)
                                    {
                                        for (int s = 0; s < eskiFirmalar.Length; s++) netsisFirmalar[s] = eskiFirmalar[s];
                                    }
                                    netsisFirmalar[netsisFirmalar.Length - 1] = NetsisFirmaTemp;
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    throw exp;
                }
            }
            else
            {
                throw new Exception("Netsis DataBase Bağlantı Hatası bulunamadı.");
            }
        }
        public void NetsisSirketTemizle()
        {
            // After this call, the lookup methods behave as if NetsisSirketlerDoldur had never
            // run.
            netsisFirmalar = null;
        }
        public System.Data.DataTable NetsisSirketLıstesi()
        {
            try
            {
                // Returns a one-column table named name, with one row per cached company in cache
                // order. When nothing is cached, it returns an empty table rather than null.
                System.Data.DataTable NetsisFirmaDataTable = new System.Data.DataTable();
                System.Data.DataColumn FirmaIsmi = new System.Data.DataColumn("name");
                FirmaIsmi.DataType = System.Type.GetType("System.String");
                NetsisFirmaDataTable.Columns.Add(FirmaIsmi);
                if (netsisFirmalar != null)
                {
                    for (Int32 i = 0; i <= netsisFirmalar.Length - 1; i++)
                    {
                        System.Data.DataRow detay = NetsisFirmaDataTable.NewRow();
                        detay["name"] = netsisFirmalar[i].FirmaIsmi;
                        NetsisFirmaDataTable.Rows.Add(detay);
                    }

                }
                return NetsisFirmaDataTable;
            }
            catch (Exception hata)
            {
                throw hata;
            }
        }
        public System.Data.DataTable NetsisSirketSubeLıstesi(String SirketIsmi)
        {
            try
            {
                if (netsisFirmalar != null)
                {
                    for (Int32 i = 0; i <= netsisFirmalar.Length - 1; i++)
                    {
                        // Names are compared with ==, so the match is exact and case-sensitive,
                        // and the first matching company wins.
                        if (SirketIsmi == netsisFirmalar[i].FirmaIsmi)
                        {
                            return netsisFirmalar[i].SubeLıstesi();
                        }
                    }
                    // An unknown company and an empty cache both return null.
                    return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception hata)
            {
                throw hata;
            }
        }
        public String NetsisSirketSubeKodu(String SirketIsmi, Int32 SubeIndex)
        {
            try
            {
                if (netsisFirmalar != null)
                {
                    for (Int32 i = 0; i <= netsisFirmalar.Length - 1; i++)
                    {
                        if (SirketIsmi == netsisFirmalar[i].FirmaIsmi)
                        {
                            System.Data.DataTable deger = netsisFirmalar[i].SubeLıstesi();
                            // SubeIndex is a row position, not a branch code: 0 gives the SubeKodu
                            // of the first row SubeLıstesi returns. An index out of range throws,
                            // and the catch passes the exception on.
                            return deger.Rows[SubeIndex]["SubeKodu"].ToString();
                        }
                    }
                    // An unknown company gives an empty string, and so does an empty cache.
                    return "";
                }
                else
                {
                    return "";
                }
            }
            catch (Exception hata)
            {
                throw hata;
            }
        }
        public String NetsisSubeKodAd(String SirketIsmi, Int32 SubeKodu)
        {
            try
            {
                if (netsisFirmalar != null)
                {
                    for (Int32 i = 0; i <= netsisFirmalar.Length - 1; i++)
                    {
                        if (SirketIsmi == netsisFirmalar[i].FirmaIsmi)
                        {
                            System.Data.DataTable deger = netsisFirmalar[i].SubeLıstesi();
                            for (Int32 g = 0; g <= deger.Rows.Count - 1; g++)
                            {
                                // Every branch code must parse as Int32, or a FormatException is
                                // passed on. The result is "SubeKodu-SubeAdi", for example 3 and
                                // "Merkez" give "3-Merkez".
                                if (Int32.Parse(deger.Rows[g]["SubeKodu"].ToString()) == SubeKodu)
                                {
                                    return deger.Rows[g]["SubeKodu"] + "-" + deger.Rows[g]["SubeAdi"];
                                }
                            }

                        }
                    }
                    // Also reached when the company is found but none of its branches has the
                    // given code.
                    return "";
                }
                else
                {
                    return "";
                }
            }
            catch (Exception hata)
            {
                throw hata;
            }
        }
        public System.Data.DataTable NetsisSirketSubeComboLıstesi(String SirketIsmi)
        {
            try
            {
                if (netsisFirmalar != null)
                {
                    for (Int32 i = 0; i <= netsisFirmalar.Length - 1; i++)
                    {
                        if (SirketIsmi == netsisFirmalar[i].FirmaIsmi)
                        {
                            // Uses the same lookup as NetsisSirketSubeLıstesi but returns
                            // SubeComboLıstesi of the match, or null when there is no match.
                            return netsisFirmalar[i].SubeComboLıstesi();
                        }
                    }
                    return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception hata)
            {
                throw hata;
            }
        }
        public void VerTabaniNetsisSirketSqlAc(String Sirket)
        {
            try
            {
                // The name is stored first because NetsisSirketDataConnection reads it. The flag
                // is set before VeriTabanı is constructed, so it stays true if the constructor
                // throws. Ac is not called here.
                this.netsisDatabaseAdi = Sirket;
                netsisSirketAcik = true;
                this.veriTabaniNetsisSirket = new VeriTabanı(this.NetsisSirketDataConnection);
            }
            catch (Exception Hata)
            {
                throw Hata;
            }
        }
        public void VerTabaniNetsisSqlAc()
        {
            try
            {
                // Only the handle is made here; Ac is not called. netsisAcik becomes true once the
                // constructor returns.
                veriTabaniNetsis = new VeriTabanı(this.NetsisDataConnection);
                netsisAcik = true;
            }
            catch (Exception Hata)
            {
                throw Hata;

            }
        }
        public void VerTabaniSqlAc()
        {
            try
            {
                veriTabani = new VeriTabanı(this.Connection);
                veriTabani.Ac();
                // The flag is set only once Ac has opened the connection.
                veriServerAcik = true;
            }
            catch (Exception Hata)
            {
                throw Hata;

            }
        }
        public void VerTabaniSqlAcCe()
        {
            try
            {
                veriTabaniCe = new CeVeriTabanı(ConnectionCe);
                // ceAcik is set before Ac, so it is already true if Ac throws. The switch to
                // Offline happens only after Ac returns, and from then on the DB... methods go to
                // the Ce file.
                ceAcik = true;
                veriTabaniCe.Ac();
                this.BaglantiTip = FirmaBaglantiTipi.Offline;
            }
            catch (Exception Hata)
            {
                throw Hata;
            }
        }
        public void VerTabaniSqlCeHazirla()
        {
            try
            {
                // Makes a Ce handle without a connection string. MobilDataOlustur uses it to call
                // DbOlustur before the file exists.
                veriTabaniCe = new CeVeriTabanı();
            }
            catch (Exception Hata)
            {
                throw Hata;
            }
        }
        /// <summary>
        /// Mobil kullanım için (Online)
        /// </summary>
        /// <param name="DataTür">Sql,Xml,Oracle</param>
        /// <param name="Sunucu">Ana Sunucu</param>
        /// <param name="DataAdi">Firmamın DB ismi</param>
        /// <param name="User">kullanıcı nadi</param>
        /// <param name="PassWord">kullanıcı şifresi</param>
        /// <param name="SubeKodu">şube kodu</param>
        /// <param name="SunucuCeData">Mobil sunucu</param>
        public TelvenorFirma(DataBaseTür DataTür, string Sunucu, string DataAdi, string User, string PassWord, string SubeKodu, string SunucuCeData)
        {
            // Both constructors set the same defaults: every open flag false, no company database
            // name, a timeout of 90, Online routing and an empty WebUrl. This one leaves aktifYil
            // null and aktifYilKullan false.
            this.firmaAdi = "TelvenorClass";
            this.webServisi = new DataBaseIslemleri.DataBaseIslemleri();
            dataTuru = DataTür;
            sunucu = Sunucu;
            firmaDatabase = DataAdi;
            dbKullanici = User;
            sifre = PassWord;
            subeKodu = SubeKodu;
            this.dataCe = SunucuCeData;
            veriServerAcik = false;
            netsisAcik = false;
            netsisSirketAcik = false;
            ceAcik = false;
            this.netsisDatabaseAdi = "";
            kullaniciEntegreID = 0;
            this.dataBaseConTime = 90;
            this.baglantiTip = FirmaBaglantiTipi.Online;
            this.webUrl = "";
        }
        /// <summary>
        /// Mobil kullanım için (Online)
        /// </summary>
        /// <param name="DataTür">Sql,Xml,Oracle</param>
        /// <param name="Sunucu">Ana Sunucu</param>
        /// <param name="DataAdi">Firmamın DB ismi</param>
        /// <param name="User">kullanıcı nadi</param>
        /// <param name="PassWord">kullanıcı şifresi</param>
        /// <param name="AktfYl">Yıl</param>
        /// <param name="AktifYilAktif">Otomatik yıl seçimi</param>
        /// <param name="SubeKodu">şube kodu</param>
        /// <param name="SunucuCeData">Mobil sunucu</param>
        public TelvenorFirma(DataBaseTür DataTür, string Sunucu, string DataAdi, string User, string PassWord, string AktfYl,bool AktifYilAktif, string SubeKodu, string SunucuCeData)
        {
            // Differs from the other constructor only in also storing the year and the year
            // switch.
            this.firmaAdi = "TelvenorClass";
            this.webServisi = new DataBaseIslemleri.DataBaseIslemleri();
            dataTuru = DataTür;
            sunucu = Sunucu;
            firmaDatabase = DataAdi;
            dbKullanici = User;
            sifre = PassWord;
            this.aktifYil = AktfYl;
            this.aktifYilKullan = AktifYilAktif;
            subeKodu = SubeKodu;
            this.dataCe = SunucuCeData;
            veriServerAcik = false;
            netsisAcik = false;
            netsisSirketAcik = false;
            ceAcik = false;
            this.netsisDatabaseAdi = "";
            kullaniciEntegreID = 0;
            this.dataBaseConTime = 90;
            this.baglantiTip = FirmaBaglantiTipi.Online;
            this.webUrl = "";
        }
        public String MobilDataOlustur(String Sdf, String AClsPath,Boolean UzerineYaz)
        {
            StringBuilder Giden = new StringBuilder();
            // An existing file is reused unless UzerineYaz is true, in which case it is deleted
            // and created again. A missing file is always created.
            if (File.Exists(Sdf))
            {
                if (UzerineYaz == true)
                {
                    File.Delete(Sdf);
                    this.VerTabaniSqlCeHazirla();
                    this.DatabaseIslemleriCe.DbOlustur(Sdf);
                }
            }
            else
            {
                this.VerTabaniSqlCeHazirla();
                this.DatabaseIslemleriCe.DbOlustur(Sdf);
            }
            // DataCe must point at the file before VerTabaniSqlAcCe runs, because ConnectionCe is
            // built from it. That call also switches BaglantiTip to Offline.
            this.DataCe = Sdf;
            this.VerTabaniSqlAcCe();
            String[] ClsDosyaAdi = null;
            // GetFiles throws for a missing folder. This call is outside the per-file try, so that
            // exception reaches the caller.
            ClsDosyaAdi = System.IO.Directory.GetFiles(AClsPath, "*.cls");
            if (ClsDosyaAdi != null)
            {
                for (int iciFor = 0; iciFor < ClsDosyaAdi.Length; iciFor++)
                {
                    // A failing file does not stop the loop. Its message plus a carriage return is
                    // added to the result, so an empty return means no file threw.
                    try
                    {
                        TelvenorClass ClsTemp = new TelvenorClass();
                        ClsTemp.Sirket = this;
                        ClsTemp.XmlYukle(ClsDosyaAdi[iciFor],"");
                        ClsTemp.DbUpdate();
                    }
                    catch (Exception ex)
                    {
                        Giden.Append(ex.Message + (char)13);
                    }
                }
            }
            return Giden.ToString();
        }
        private string guncellemeYazisi;
        ///Güncelleme kontrolünün      
        public String GuncellemeYazisi
        {
            get
            {
                // A null or empty value is replaced by a fixed marker string on the next read, so
                // this getter never returns null or empty.
                if (string.IsNullOrEmpty(this.guncellemeYazisi)) this.guncellemeYazisi = "<%a1h21c49c4YzG739sO%>";
                return this.guncellemeYazisi;
            }
            set { this.guncellemeYazisi = value; }
        }
        private string guncellemeSunucu1Adres;
        public String GuncellemeSunucu1Adres
        {
            get { return this.guncellemeSunucu1Adres; }
            set { this.guncellemeSunucu1Adres = value; }
        }
        private string guncellemeSunucu1KullaniciAdi;
        public String GuncellemeSunucu1KullaniciAdi
        {
            get { return this.guncellemeSunucu1KullaniciAdi; }
            set { this.guncellemeSunucu1KullaniciAdi = value; }
        }
        private string guncellemeSunucu1Sifre;
        public String GuncellemeSunucu1Sifre
        {
            get { return this.guncellemeSunucu1Sifre; }
            set { this.guncellemeSunucu1Sifre = value; }
        }
        private string guncellemeSunucu2Adres;
        public String GuncellemeSunucu2Adres
        {
            get { return this.guncellemeSunucu2Adres; }
            set { this.guncellemeSunucu2Adres = value; }
        }
        private string guncellemeSunucu2KullaniciAdi;
        public String GuncellemeSunucu2KullaniciAdi
        {
            get { return this.guncellemeSunucu2KullaniciAdi; }
            set { this.guncellemeSunucu2KullaniciAdi = value; }
        }
        private string guncellemeSunucu2Sifre;
        public String GuncellemeSunucu2Sifre
        {
            get { return this.guncellemeSunucu2Sifre; }
            set { this.guncellemeSunucu2Sifre = value; }
        }
        private string guncellemeGeciciKlasor;
        public String GuncellemeGeciciKlasor
        {
            get { return this.guncellemeGeciciKlasor; }
            set { this.guncellemeGeciciKlasor = value; }
        }
        private Boolean guncellemeSunucu1Aktif;
        public Boolean GuncellemeSunucu1Aktif
        {
            get { return this.guncellemeSunucu1Aktif; }
            set { this.guncellemeSunucu1Aktif = value; }
        }
        private Boolean guncellemeSunucu2Aktif;
        public Boolean GuncellemeSunucu2Aktif
        {
            get { return this.guncellemeSunucu2Aktif; }
            set { this.guncellemeSunucu2Aktif = value; }
        }
        private Boolean guncellemeDegisenler;
        public Boolean GuncellemeDegisenler
        {
            get { return this.guncellemeDegisenler; }
            set { this.guncellemeDegisenler = value; }
        }
        private Boolean guncellemeTumDosyalar;
        public Boolean GuncellemeTumDosyalar
        {
            get { return this.guncellemeTumDosyalar; }
            set { this.guncellemeTumDosyalar = value; }
        }
        private string guncellemeProgramAdi;
        public String GuncellemeProgramAdi
        {
            get { return this.guncellemeProgramAdi; }
            set { this.guncellemeProgramAdi = value; }
        }
        private string guncellemeTarih;
        public String GuncellemeTarih
        {
            get { return this.guncellemeTarih; }
            set { this.guncellemeTarih = value; }
        }
        private Boolean programGuncelmi;
        public Boolean ProgramGuncelmi
        {
            get { return this.programGuncelmi; }
            set { this.programGuncelmi = value; }
        }
        private string bilgiUrl;
        public String BilgiUrl
        {
            get { return this.bilgiUrl; }
            set { this.bilgiUrl = value; }
        }
        private Int32 guncellemeId;
        public Int32 GuncellemeId
        {
            get { return this.guncellemeId; }
            set { this.guncellemeId = value; }
        }
        private String guncellemeNotlar;
        public String GuncellemeNotlar
        {
            get { return this.guncellemeNotlar; }
            set { this.guncellemeNotlar = value; }
        }
        public bool Guncelmi()
        {
            StreamReader OkunanSR = null;
            try
            {
                String VersiyonNo = "";
                // DosyaYolu is joined with a backslash. If no version file exists, VersiyonNo
                // stays empty and can only match an empty Tarih.
                if (File.Exists(DosyaYolu + @"\version"))
                {
                    OkunanSR = new StreamReader(DosyaYolu + @"\version");
                    VersiyonNo = OkunanSR.ReadLine();
                    OkunanSR.Close();
                    OkunanSR = null;
                }
                // The row with the highest ID is taken as the newest update. It is read through
                // the main handle, so VerTabaniSqlAc must have run.
                System.Data.DataTable Guncellemeler = this.DatabaseIslemleri.TableDataTable("select top 1 *from Telvenor_ProgramGuncellemeler order by ID desc");
                if (Guncellemeler != null)
                {
                    if (Guncellemeler.Rows.Count > 0)
                    {
                        this.GuncellemeYazisi = Guncellemeler.Rows[0]["Tarih"].ToString() + " - " + Guncellemeler.Rows[0]["Aciklama"].ToString();
                        this.BilgiUrl = Guncellemeler.Rows[0]["BilgiUrl"].ToString();
                        this.GuncellemeSunucu1Adres = Guncellemeler.Rows[0]["Sunucu1Adres"].ToString();
                        this.GuncellemeSunucu1KullaniciAdi = Guncellemeler.Rows[0]["Sunucu1Kullanici"].ToString();
                        this.GuncellemeSunucu1Sifre = Guncellemeler.Rows[0]["Sunucu1Sifre"].ToString();
                        this.GuncellemeSunucu2Adres = Guncellemeler.Rows[0]["Sunucu2Adres"].ToString();
                        this.GuncellemeSunucu2KullaniciAdi = Guncellemeler.Rows[0]["Sunucu2Kullanici"].ToString();
                        this.GuncellemeSunucu2Sifre = Guncellemeler.Rows[0]["Sunucu2Sifre"].ToString();
                        this.GuncellemeGeciciKlasor = Guncellemeler.Rows[0]["GeciciKlasor"].ToString();
                        // Boolean.Parse needs True or False text. A failed parse or a missing
                        // column lands in the catch below, which reports the program as up to
                        // date, and the properties set before the failure keep their new values.
                        this.GuncellemeSunucu1Aktif = Boolean.Parse(Guncellemeler.Rows[0]["SeciliSun1"].ToString());
                        this.GuncellemeSunucu2Aktif = Boolean.Parse(Guncellemeler.Rows[0]["SeciliSun2"].ToString());
                        this.GuncellemeDegisenler = Boolean.Parse(Guncellemeler.Rows[0]["seciliDegisenler"].ToString());
                        this.GuncellemeTumDosyalar = Boolean.Parse(Guncellemeler.Rows[0]["Tumu"].ToString());
                        this.GuncellemeProgramAdi = Guncellemeler.Rows[0]["ProgramAdi"].ToString();
                        this.GuncellemeTarih = Guncellemeler.Rows[0]["Tarih"].ToString();
                        this.GuncellemeId = Int32.Parse(Guncellemeler.Rows[0]["ID"].ToString());
                        this.GuncellemeNotlar = Guncellemeler.Rows[0]["fark"].ToString();
                        // Up to date means the first line of the version file equals the Tarih
                        // text character for character. Any difference counts as out of date,
                        // without checking which one is newer.
                        if (VersiyonNo == Guncellemeler.Rows[0]["Tarih"].ToString())
                        {
                            ProgramGuncelmi = true;
                            return true;
                        }
                        else
                        {
                            ProgramGuncelmi = false;
                            return false;
                        }
                    }
                    else
                    {
                        // No update rows, a null table and any exception all count as up to date.
                        // In those cases the Guncelleme... properties keep whatever they held
                        // before.
                        ProgramGuncelmi = true;
                        return true;
                    }
                }
                else
                {
                    ProgramGuncelmi = true;
                    return true;
                }
            }
            catch
            {
                ProgramGuncelmi = true;
                return true;
            }
        }
        public void GuncellemeLoguYaz(String Kullanici, DateTime GuncellemeBaslamaTarih, DateTime GuncellemeBitisTarih, String IP)
        {
            try
            {
                // An end date of 01.01.1800 marks the start of an update and inserts a row. Any
                // other end date updates the row that matches GuncellemeId, the user and the start
                // time. DateTime.Parse reads this text with the current culture.
                if (GuncellemeBitisTarih == DateTime.Parse("01.01.1800"))
                {
                    // Dates go into the SQL text through DateTime.ToString with the current
                    // culture, so the Baslama match in the update relies on the insert having used
                    // the same format. GuncellemeId comes from the last Guncelmi call or from the
                    // setter.
                    this.DatabaseIslemleri.Komut("Insert into Telvenor_ProgramGuncellemelerLog(GuncellemeId,Kullanici,Baslama,Bitis,IP) values(" + GuncellemeId + ",'" + SqlMetni(Kullanici) + "','" + GuncellemeBaslamaTarih + "','01.01.1800','" + SqlMetni(IP) + "')");
                }
                else
                {
                    this.DatabaseIslemleri.Komut("update Telvenor_ProgramGuncellemelerLog set bitis='" + GuncellemeBitisTarih + "' where GuncellemeId=" + GuncellemeId + " and kullanici='" + SqlMetni(Kullanici) + "' and Baslama='" + GuncellemeBaslamaTarih + "'");
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, for example it's
        /// becomes it''s. Null stays null.
        /// </summary>
        private static string SqlMetni(string deger)
        {
            return deger == null ? null : deger.Replace("'", "''");
        }
        /// <summary>
        /// Doubles ] so the value can sit inside a bracketed SQL name. Null stays null.
        /// </summary>
        private static string SqlAdi(string deger)
        {
            return deger == null ? null : deger.Replace("]", "]]");
        }
        private string webUrl;
        public string WebUrl
        {
            get { return this.webUrl; }
            set { this.webUrl = value; }
        }
        public void DBKomut(string SqlCommand)
        {
            // Offline goes to the Ce handle, Online to the main SQL handle, and Web to the service
            // along with the database type, database, branch code and login. Any other value does
            // nothing.
            if (BaglantiTip == FirmaBaglantiTipi.Offline)
                DatabaseIslemleriCe.Komut(SqlCommand);
            else if (BaglantiTip == FirmaBaglantiTipi.Online)
                DatabaseIslemleri.Komut(SqlCommand);
            else
                if (BaglantiTip == FirmaBaglantiTipi.Web)
                {
                    // Url is set on every call, so a change to WebUrl takes effect on the next
                    // command.
                    webServisi.Url = WebUrl;
                    webServisi.DbKomut((Int32)this.DataTuru, this.FirmaDatabase, this.SubeKod, this.dbKullanici, this.sifre, SqlCommand);
                }
        }
        public string DBPocedureKomut(string SqlCommand, string[] VeriListesi)
        {
            // Only the Web route runs procedures. Every other connection type returns an empty
            // string and sends nothing.
            if (BaglantiTip == FirmaBaglantiTipi.Web)
            {
                webServisi.Url = WebUrl;
                return webServisi.DbKomutProcedure((Int32)this.DataTuru, this.FirmaDatabase, this.SubeKod, this.dbKullanici, this.sifre, SqlCommand, VeriListesi);
            }
            else
                return "";
        }
        public void DBKomut(string[] SqlCommand, bool Transaction)
        {
            // Routes the same way as the single-command DBKomut. The Transaction flag is passed to
            // each handle and to DbKomut_.
            if (BaglantiTip == FirmaBaglantiTipi.Offline)
                DatabaseIslemleriCe.Komut(SqlCommand, Transaction);
            else if (BaglantiTip == FirmaBaglantiTipi.Online)
                DatabaseIslemleri.Komut(SqlCommand, Transaction);
            else
                if (BaglantiTip == FirmaBaglantiTipi.Web)
                {
                    webServisi.Url = WebUrl;
                    webServisi.DbKomut_((Int32)this.DataTuru, this.FirmaDatabase, this.SubeKod, this.dbKullanici, this.sifre, SqlCommand, Transaction);
                }
        }
        public DataTable DBTableDataTable(string SqlCommand)
        {
            // EngColletion defaults to false.
            return this.DBTableDataTable(SqlCommand, false);
        }
        public DataTable DBTableDataTable(string SqlCommand, Boolean EngColletion)
        {
            // EngColletion reaches the Offline and Online handles but not the web service call. A
            // connection type outside the three returns null.
            if (BaglantiTip == FirmaBaglantiTipi.Offline)
                return DatabaseIslemleriCe.TableDataTable(SqlCommand, EngColletion);
            else if (BaglantiTip == FirmaBaglantiTipi.Online)
                return DatabaseIslemleri.TableDataTable(SqlCommand, EngColletion);
            else
                if (BaglantiTip == FirmaBaglantiTipi.Web)
                {
                    webServisi.Url = WebUrl;
                    return webServisi.DbTableDataTable((Int32)this.DataTuru, this.FirmaDatabase,this.SubeKod,this.dbKullanici,this.sifre,SqlCommand);
                }
                else
                    return null;
        }
        public object DBTableDataSource(string SqlCommand)
        {
            // There is no Web route here, so a Web connection returns null.
            if (BaglantiTip == FirmaBaglantiTipi.Offline)
                return DatabaseIslemleriCe.TableDataSource(SqlCommand);
            else if (BaglantiTip == FirmaBaglantiTipi.Online)
                return DatabaseIslemleri.TableDataSource(SqlCommand);
            else
                return null;
        }
    }
}
