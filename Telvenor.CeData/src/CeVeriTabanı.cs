/*
 * Wraps one SQL Server Compact connection and runs text commands, stored procedures and schema
 * queries on it, returning nothing, open readers, DataTables, byte arrays or images. Most query
 * methods follow one sequence: raise IslemBasladı, open the connection if BağlantıDurumu is false,
 * put a new command in the shared sqlComm field, copy any parameters queued in Pro onto it,
 * execute, clear Pro when its İşlemdenSonraTemizle flag is set, then raise IslemTamamlandı; on
 * failure HataOlustu is raised and the exception rethrown. Every StateChange of the connection is
 * turned into the Bağlanıyor, BağlantıSağlandı, BağlantıKoptu or IslemSürüyor events. The Data
 * region filters in-memory tables and runs SqlCeEngine file operations that use ConnectionString
 * or a path rather than the live connection.
 */
using System;
using System.Data;
using System.Data.Common;
using Telvenor.CeOrtak;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;

namespace Telvenor.CeData
{
    /// <summary>
    ///     Veritabanı sınıfı
    /// </summary>
    public class CeVeriTabanı
    {
        #region Değişkenler

        /// <summary>
        /// Stored apart from sqlConn; DbKontrol, DbOnar, DbKaldir and DsUpdate read this value, not
        /// the open connection, so the two can differ once the property is reassigned.
        /// </summary>
        private string _ConnectionString;
        /// <summary>
        /// The single connection behind every query method; each constructor creates it and hooks
        /// its StateChange event before anything else touches it.
        /// </summary>
        private SqlCeConnection sqlConn;
        /// <summary>
        /// Replaced by every query method with a fresh command, so it always holds whichever
        /// command ran last; readers handed back to callers were produced by it.
        /// </summary>
        private SqlCeCommand sqlComm;
        /// <summary>
        /// Set only by the Komut overloads that take a Transaction flag, and only when that flag is
        /// true; their catch blocks roll back whatever this field holds at that moment.
        /// </summary>
        private SqlCeTransaction sqlTrans;
        /// <summary>
        /// Queue of parameters and a procedure name for the next command; when ParametrelerAdet is
        /// above zero, methods pass their command through ParametreCommand so the queued values are
        /// attached.
        /// </summary>
        private CeVeriTabanıProcedureValues Pro;

        #endregion

        #region Delegateler ve eventler

        /// <summary>
        /// Signature of the three connection events; OnBaglantıSağlandı raises them with this
        /// instance as sender and the connection's StateChangeEventArgs.
        /// </summary>
        public delegate void BaglantıEventhandler(object Sender, EventArgs e);
        public event BaglantıEventhandler Bağlanıyor;
        public event BaglantıEventhandler BağlantıSağlandı;
        public event BaglantıEventhandler BağlantıKoptu;

        public delegate void DataHataEventHandler(object Sender, EventArgs e);

        /// <summary>
        /// IslemBasladı, IslemTamamlandı and HataOlustu are raised with null sender and null
        /// arguments, so handlers can only learn that a step happened, not which call caused it.
        /// </summary>
        public delegate void IslemEventHandler(object Sender, EventArgs e);
        public event IslemEventHandler IslemBasladı;
        /// <summary>
        /// Raised from two places: OnBaglantıSağlandı passes this and the StateChangeEventArgs for
        /// Executing or Fetching, while the string[] Komut overloads pass the zero-based command
        /// index as sender and null arguments, e.g. senders 0, 1, 2 for three commands.
        /// </summary>
        public event IslemEventHandler IslemSürüyor;
        public event IslemEventHandler IslemTamamlandı;
        public event IslemEventHandler HataOlustu;
        #endregion

        #region Constructorlar

        /// <summary>
        ///     Bağlantı stringini değiştirir. Opsiyonel bağlan türünü belirtir
        /// </summary>
        /// <param name="Con">Yeni Connection String</param>
        /// <param name="Baglan">Bağlanmak true, bağlanmamak false</param>
        public CeVeriTabanı(string Con, bool Baglan)
        {
            // The handler is attached before Ac so that the open performed here already goes
            // through BaglantıDurumuDegisti; because no caller holds this instance yet, those
            // events reach no subscribers.
            try
            {
                sqlConn = new SqlCeConnection(Con);
                sqlConn.StateChange += new StateChangeEventHandler(BaglantıDurumuDegisti);
                // With Baglan false the connection stays closed until Ac or the first query method
                // opens it.
                if (Baglan) this.Ac();
                Pro = new CeVeriTabanıProcedureValues();
                // Stored last, so ConnectionString is only assigned when creating and optionally
                // opening the connection succeeded.
                this.ConnectionString = Con;
            }
            catch (DataException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///     Bağlantı stringi değiştirir. 
        /// </summary>
        public CeVeriTabanı(string Con)
        {
            // Same as the two-argument constructor with Baglan false: nothing is opened here.
            try
            {
                sqlConn = new SqlCeConnection(Con);
                sqlConn.StateChange += new StateChangeEventHandler(BaglantıDurumuDegisti);
                Pro = new CeVeriTabanıProcedureValues();
                this.ConnectionString = Con;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Leaves ConnectionString null; the SqlCeEngine methods and DsUpdate read that property,
        /// so it must be assigned before them, and the connection itself can be set up through
        /// DbConnection.
        /// </summary>
        public CeVeriTabanı()
        {
            try
            {
                sqlConn = new SqlCeConnection();
                sqlConn.StateChange += new StateChangeEventHandler(BaglantıDurumuDegisti);
                Pro = new CeVeriTabanıProcedureValues();
            }
            catch (DataException ex)
            {
                if (HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
            catch (Exception ex)
            {
                if (HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
        }

        #endregion
        #region Propertyler
        /// <summary>
        ///     Bağlantı durumu.
        /// </summary>
        public bool BağlantıDurumu
        {
            // When the connection is Connecting, Fetching or Executing the getter spins until that
            // one state changes, then reports true only for Open; query methods use a false result
            // to call Ac.
            get
            {
                try
                {
                    // Only the state seen on entry is waited out; if Connecting turns into
                    // Executing, the loop ends and the getter returns false because the state is
                    // not Open.
                    if (sqlConn.State == ConnectionState.Connecting)
                    {
                        while (sqlConn.State == ConnectionState.Connecting) { }
                    }
                    else if (sqlConn.State == ConnectionState.Fetching)
                    {
                        while (sqlConn.State == ConnectionState.Fetching) { }
                    }
                    else if (sqlConn.State == ConnectionState.Executing)
                    {
                        while (sqlConn.State == ConnectionState.Executing) { }
                    }

                    // Closed and Broken both give false, which makes the caller's Ac reopen the
                    // connection.
                    if (sqlConn.State == ConnectionState.Open) return true;
                    return false;
                }
                catch (DataException ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            set { }
        }

        public string DataBaseName
        {
            get
            {
                // Reports the database of the live connection, not of the ConnectionString
                // property, which may differ after that property is reassigned.
                if (sqlConn == null) throw new Exception("Veritabanı bağlantan bulunamadı!");
                return sqlConn.Database;
            }
        }

        /// <summary>
        /// Exposes the shared connection itself; opening, closing or changing it from outside also
        /// raises this class's connection events and affects every later call.
        /// </summary>
        public SqlCeConnection DbConnection
        {
            get { return sqlConn; }
        }

        /// <summary>
        /// Bir sonraki komuta uygulanacak parametre ve procedure kuyruğu.
        /// </summary>
        public CeVeriTabanıProcedureValues Procedure
        {
            // Values queued here go onto the next command run by any method that checks
            // ParametrelerAdet, including the schema queries, and stay queued until something
            // calls ClassTemizle.
            get { return Pro; }
        }

        /// <summary>
        /// Setting this changes only the stored string; sqlConn keeps the connection string it was
        /// built with.
        /// </summary>
        public string ConnectionString
        {
            get { return _ConnectionString; }
            set { _ConnectionString = value; }
        }

        #endregion

        #region Eventlerin tetiklenmesi
        /// <summary>
        /// OnBaglan eventini tetikleyen metod
        /// </summary>
        /// <param name="e">StateChangeEventArgs</param>
        private void BaglantıDurumuDegisti(object sender, StateChangeEventArgs e)
        {
            // Every StateChange of sqlConn, whatever its cause, comes through here to the
            // dispatcher below.
            this.OnBaglantıSağlandı(e);
        }
        /// <summary>
        /// OnBaglan eventini tetikleyen method
        /// </summary>
        /// <param name="e">StateChangeEventArgs</param>
        protected virtual void OnBaglantıSağlandı(StateChangeEventArgs e)
        {
            // Mapping by new state: Open raises BağlantıSağlandı; Broken and Closed raise
            // BağlantıKoptu; Connecting raises Bağlanıyor; Executing and Fetching raise
            // IslemSürüyor. Any other state raises nothing.
            if (e.CurrentState == ConnectionState.Open)
            {
                if (this.BağlantıSağlandı != null)
                {
                    BağlantıSağlandı(this, e);
                }
            }
            else if (e.CurrentState == ConnectionState.Broken)
            {
                if (this.BağlantıKoptu != null)
                {
                    BağlantıKoptu(this, e);
                }
            }
            else if (e.CurrentState == ConnectionState.Closed)
            {
                // Closed counts as a lost connection too, so a normal Kapat, or closing a reader
                // opened with CloseConnection, raises BağlantıKoptu.
                if (this.BağlantıKoptu != null)
                {
                    BağlantıKoptu(this, e);
                }
            }
            else if (e.CurrentState == ConnectionState.Connecting)
            {
                if (this.Bağlanıyor != null)
                {
                    Bağlanıyor(this, e);
                }
            }
            else if (e.CurrentState == ConnectionState.Executing)
            {
                if (this.IslemSürüyor != null)
                {
                    IslemSürüyor(this, e);
                }
            }
            else if (e.CurrentState == ConnectionState.Fetching)
            {
                if (this.IslemSürüyor != null)
                {
                    IslemSürüyor(this, e);
                }
            }
        }

        #endregion

        #region Metodlar
        /// <summary>
        /// Veritabanı bağlantısı açar
        /// </summary>
        public void Ac()
        {
            // Opens from Closed or Broken; for a busy state it spins until that state changes and
            // opens only if it ended Closed or Broken. An already Open connection matches no
            // branch, so calling Ac twice is harmless.
            try
            {
                if (sqlConn.State == ConnectionState.Broken) sqlConn.Open();
                else if (sqlConn.State == ConnectionState.Closed) sqlConn.Open();
                else if (sqlConn.State == ConnectionState.Connecting)
                {
                    while (sqlConn.State == ConnectionState.Connecting) { }
                    // After the wait the connection may already be Open, in which case no second
                    // Open is attempted.
                    if (sqlConn.State == ConnectionState.Closed || sqlConn.State == ConnectionState.Broken) sqlConn.Open();
                }
                else if (sqlConn.State == ConnectionState.Executing)
                {
                    while (sqlConn.State == ConnectionState.Executing) { }
                    if (sqlConn.State == ConnectionState.Closed || sqlConn.State == ConnectionState.Broken) sqlConn.Open();
                }
                else if (sqlConn.State == ConnectionState.Fetching)
                {
                    while (sqlConn.State == ConnectionState.Fetching) { }
                    if (sqlConn.State == ConnectionState.Closed || sqlConn.State == ConnectionState.Broken) sqlConn.Open();
                }
            }
            catch (DataException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Veritabanı bağlantısı kapatır.
        /// </summary>
        public void Kapat()
        {
            // Waits out the one busy state seen on entry, then closes only an Open connection;
            // Closed and Broken are left as they are.
            try
            {
                if (sqlConn.State == ConnectionState.Connecting)
                {
                    while (sqlConn.State == ConnectionState.Connecting) { }
                }
                else if (sqlConn.State == ConnectionState.Executing)
                {
                    while (sqlConn.State == ConnectionState.Executing) { }
                }
                else if (sqlConn.State == ConnectionState.Fetching)
                {
                    while (sqlConn.State == ConnectionState.Fetching) { }
                }
                // Closing raises StateChange, which OnBaglantıSağlandı turns into BağlantıKoptu.
                if (sqlConn.State == ConnectionState.Open) sqlConn.Close();
            }
            catch (DataException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///     SqlCommand çalışır.
        /// </summary>
        /// <param name="SqlCommand">Çalışacak Sql Command</param>
        public void Komut(string SqlCommand)
        {
            // Runs one text command with ExecuteNonQuery, using any parameters queued in
            // Procedure, outside any transaction.
            try
            {
                // A full garbage collection runs before the work, and the finally block runs
                // another whether the command succeeds or fails.
                GC.Collect();
                if (IslemBasladı != null) IslemBasladı(null, null);
                if (this.BağlantıDurumu == false) this.Ac(); //Bağlantı kapalı ise bağlantı aç

                sqlComm = sqlConn.CreateCommand(); //Yeni Command oluştur
                sqlComm.CommandType = CommandType.Text;
                sqlComm.CommandText = SqlCommand; //Gelen commandı yükle
                // ParametreCommand receives the new command and its return value becomes sqlComm,
                // so the queued parameters are attached before execution.
                if (Pro.ParametrelerAdet > 0) sqlComm = this.Pro.ParametreCommand(sqlComm);
                sqlComm.ExecuteNonQuery(); //Çalıştır
                // Reached only after a successful execute; if the command throws, the queued
                // parameters remain in Pro and will be applied to the next command.
                if (Pro.İşlemdenSonraTemizle) Pro.ClassTemizle();
                if (this.IslemTamamlandı != null) IslemTamamlandı(null, null);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Replaces the exception with a plain Exception carrying only the first error's
                // message.
                throw new Exception(ex.Errors[0].Message);
            }
            catch (DataException ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                // The original DataException is replaced by a plain Exception with the same
                // message, so catchers see only Exception.
                throw new Exception(ex.Message);
            }
            catch (Exception ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        ///     String dizi elemanlarındaki komutları çalıştırır.
        /// </summary>
        /// <param name="SqlCommand">Çalışacak Sql Command</param>
        public void Komut(string[] SqlCommand)
        {
            // Runs each string in order on one reused command object, without parameters from
            // Procedure and without a transaction, so each command takes effect on its own.
            try
            {
                GC.Collect();
                if (IslemBasladı != null) IslemBasladı(null, null);
                // Checked after IslemBasladı has been raised, so a null array gives subscribers a
                // start followed by HataOlustu.
                if (SqlCommand == null) throw new Exception("SqlCommand null olamaz!");
                if (this.BağlantıDurumu == false) this.Ac(); //Bağlantı kapalı ise bağlantı aç

                sqlComm = sqlConn.CreateCommand(); //Yeni Command oluştur
                sqlComm.CommandType = CommandType.Text;
                // An empty array executes nothing but still raises IslemBasladı and
                // IslemTamamlandı; if command i fails, commands 0 to i-1 stay applied and the loop
                // stops.
                for (Int32 i = 0; i < SqlCommand.Length; i++)
                {
                    sqlComm.CommandText = SqlCommand[i]; //Gelen commandı yükle
                    sqlComm.ExecuteNonQuery(); //Çalıştır
                    // Progress report: the sender is the index just finished, e.g. 2 after the
                    // third command.
                    if (IslemSürüyor != null) IslemSürüyor(i, null);
                }
                if (this.IslemTamamlandı != null) IslemTamamlandı(null, null);
            }
            catch (DataException ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
            catch (Exception ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// String Dizi elemanlarındaki komutları çalıştırır
        /// </summary>
        /// <param name="SqlCommand">Çalışacak komutlar</param>
        /// <param name="Transaction">Transaction(true false)</param>
        public void Komut(string[] SqlCommand, bool Transaction)
        {
            // Like Komut(string[]), but with Transaction true all commands share one transaction
            // that is committed after the last one and rolled back if any throws.
            try
            {
                GC.Collect();
                if (IslemBasladı != null) IslemBasladı(null, null);
                if (SqlCommand == null) throw new Exception("SqlCommand null olamaz!");
                if (this.BağlantıDurumu == false) this.Ac(); //Bağlantı kapalı ise bağlantı aç

                sqlComm = sqlConn.CreateCommand(); //Yeni Command oluştur
                sqlComm.CommandType = CommandType.Text;
                if (Transaction) //Transaction varsa başlat
                {
                    // Started only after the connection is open and the command exists, and
                    // attached to the command before the first statement runs.
                    sqlTrans = sqlConn.BeginTransaction();
                    sqlComm.Transaction = sqlTrans;
                }
                for (Int32 i = 0; i < SqlCommand.Length; i++)
                {
                    sqlComm.CommandText = SqlCommand[i]; //Gelen commandı yükle
                    sqlComm.ExecuteNonQuery(); //Çalıştır
                    if (IslemSürüyor != null) IslemSürüyor(i, null);
                }
                // Commit happens only when every statement succeeded; the Commit itself throwing
                // leads into the catch blocks and their rollback.
                if (Transaction) sqlTrans.Commit();//Transactionı kapat
                if (this.IslemTamamlandı != null) IslemTamamlandı(null, null);
            }
            catch (DataException ex)
            {
                // Collects a rollback error message so it can be reported in the rethrown
                // exception instead of hiding the original failure.
                String Rollback = "";
                if (this.HataOlustu != null) HataOlustu(null, null);
                if (Transaction == true)//Transaction Hatası varsa 
                {
                    if (this.HataOlustu != null) HataOlustu(null, null);
                    try
                    {
                        // A failing rollback is caught so that the original error is still thrown,
                        // with the rollback message added.
                        sqlTrans.Rollback(); //Eğer işlem var ise tekrar at
                    }
                    catch (Exception ex2)
                    {
                        Rollback = ex2.Message;
                    }
                }
                // Message layout, e.g. original "X" with a successful rollback gives "X
                // \r\nTransaction Hatası!\r\n"; the same text is added even when Transaction is
                // false.
                throw new Exception(ex.Message + " \r\nTransaction Hatası!\r\n" + Rollback);
            }
            catch (Exception ex)
            {
                String Rollback = "";
                if (this.HataOlustu != null) HataOlustu(null, null);
                if (Transaction == true)//Transaction Hatası varsa 
                {
                    try
                    {
                        // If the failure came before BeginTransaction in this call, sqlTrans is
                        // null or left from an earlier call, and whatever Rollback throws is
                        // caught and its message appended.
                        sqlTrans.Rollback(); //Eğer işlem var ise tekrar at
                    }
                    catch (Exception ex2)
                    {
                        Rollback = ex2.Message;
                    }
                }
                throw new Exception(ex.Message + " \r\nTransaction Hatası!\r\n" + Rollback);
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// String Sql Command komutunu çalıştırır
        /// </summary>
        /// <param name="SqlCommand">Çalışacak komut</param>
        /// <param name="Transaction">Transaction(true false)</param>
        public void Komut(string SqlCommand, bool Transaction)
        {
            // Single-command version of the transactional Komut: the queued parameters are
            // attached first, then the transaction is started and assigned to the command.
            try
            {
                GC.Collect();
                if (IslemBasladı != null) IslemBasladı(null, null);
                if (this.BağlantıDurumu == false) this.Ac(); //Bağlantı kapalı ise bağlantı aç

                sqlComm = sqlConn.CreateCommand(); //Yeni Command oluştur
                sqlComm.CommandType = CommandType.Text;
                sqlComm.CommandText = SqlCommand; //Gelen commandı yükle
                if (Pro.ParametrelerAdet > 0) sqlComm = this.Pro.ParametreCommand(sqlComm);
                //-Transaction-
                if (Transaction == true) //Transaction varsa başlat
                {
                    sqlTrans = sqlConn.BeginTransaction();
                    sqlComm.Transaction = sqlTrans;
                }
                // The command runs inside the transaction when one was started, otherwise on its
                // own.
                sqlComm.ExecuteNonQuery(); //Çalıştır
                if (Transaction == true) sqlTrans.Commit();//Transactionı kapat
                // Pro is cleared only after the commit, so a failed or rolled-back run leaves the
                // queued parameters in place.
                if (Pro.İşlemdenSonraTemizle) Pro.ClassTemizle();
                if (this.IslemTamamlandı != null) IslemTamamlandı(null, null);
            }
            catch (DataException ex)
            {
                String Rollback = "";
                if (this.HataOlustu != null) HataOlustu(null, null);
                if (Transaction == true)//Transaction Hatası varsa 
                {
                    if (this.HataOlustu != null) HataOlustu(null, null);
                    try
                    {
                        sqlTrans.Rollback(); //Eğer işlem var ise tekrar at
                    }
                    catch (Exception ex2)
                    {
                        Rollback = ex2.Message;
                    }
                }
                // Same message layout as the string[] overload: original message, the fixed
                // transaction text, then any rollback error.
                throw new Exception(ex.Message + " \r\nTransaction Hatası!\r\n" + Rollback);
            }
            catch (Exception ex)
            {
                String Rollback = "";
                if (this.HataOlustu != null) HataOlustu(null, null);
                if (Transaction == true)//Transaction Hatası varsa 
                {
                    try
                    {
                        sqlTrans.Rollback(); //Eğer işlem var ise tekrar at
                    }
                    catch (Exception ex2)
                    {
                        Rollback = ex2.Message;
                    }
                }
                throw new Exception(ex.Message + " \r\nTransaction Hatası!\r\n" + Rollback);
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        ///     SqlCommand çalışır. Tabloyu dataReader olarak çalıştırır
        /// </summary>
        /// <param name="SqlCommand">Çalışacak Sql Command</param>
        /// <returns>SqlDataReader</returns>
        public SqlCeDataReader TableDataSource(string SqlCommand)
        {
            // Returns the reader still open and attached to the shared connection; IslemTamamlandı
            // is raised before any row is read, and closing the reader is left to the caller.
            try
            {
                if (IslemBasladı != null) IslemBasladı(null, null);
                if (this.BağlantıDurumu == false) this.Ac(); //Bağlantı kapalı ise bağlantı aç

                sqlComm = sqlConn.CreateCommand(); //Yeni Command oluştur
                sqlComm.CommandType = CommandType.Text;
                sqlComm.CommandText = SqlCommand; //Gelen commandı yükle
                if (Pro.ParametrelerAdet > 0) sqlComm = this.Pro.ParametreCommand(sqlComm);
                SqlCeDataReader _sqlRead = sqlComm.ExecuteReader(); //Çalıştır
                // Clearing here is done right after ExecuteReader, once the parameters have
                // already been used by the command.
                if (Pro.İşlemdenSonraTemizle) Pro.ClassTemizle();
                if (this.IslemTamamlandı != null) IslemTamamlandı(null, null);
                return _sqlRead;
            }
            catch (DataException ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
            catch (Exception ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
        }

        /// <summary>
        ///     SqlCommand çalışır. Tabloyu datatable olarak çalıştırır
        /// </summary>
        /// <param name="SqlCommand">Çalışacak Sql Command</param>
        /// <returns>DataTable</returns>
        public DataTable TableDataTable(string SqlCommand)
        {
            // Same as the two-argument overload with TrCevir false.
            return TableDataTable(SqlCommand, false);
        }

        /// <summary>
        ///     SqlCommand çalışır. Tabloyu datatable olarak çalıştırır
        /// </summary>
        /// <param name="SqlCommand">Çalışacak Sql Command</param>
        /// <returns>DataTable</returns>
        public DataTable TableDataTable(string SqlCommand, Boolean TrCevir)
        {
            // Reads the whole result into a DataTable and releases the reader and command before
            // returning; TrCevir is passed unchanged to AlpConvert.ReaderToDataTable.
            try
            {
                GC.Collect();
                if (IslemBasladı != null) IslemBasladı(null, null);
                if (this.BağlantıDurumu == false) this.Ac(); //Bağlantı kapalı ise bağlantı aç

                sqlComm = sqlConn.CreateCommand(); //Yeni Command oluştur
                sqlComm.CommandType = CommandType.Text;
                sqlComm.CommandText = SqlCommand; //Gelen commandı yükle
                if (Pro.ParametrelerAdet > 0) sqlComm = this.Pro.ParametreCommand(sqlComm);
                // CloseConnection ties the connection to this reader: closing it below also closes
                // sqlConn, raising BağlantıKoptu, and the next query method reopens through
                // BağlantıDurumu and Ac.
                SqlCeDataReader _sqlRead = sqlComm.ExecuteReader(System.Data.CommandBehavior.CloseConnection); //Çalıştır
                if (Pro.İşlemdenSonraTemizle) Pro.ClassTemizle();
                if (this.IslemTamamlandı != null) IslemTamamlandı(null, null);
                DataTable _Tablo = AlpConvert.ReaderToDataTable(_sqlRead,TrCevir); //Çıktıyı datatable a geçir
                // Closed only after the table has been filled; closing earlier would leave
                // ReaderToDataTable nothing to read.
                _sqlRead.Close(); //Kapat
                _sqlRead.Dispose();
                // sqlComm keeps pointing at this disposed command until another method replaces
                // it.
                sqlComm.Dispose();
                return _Tablo; //Datatable Ver
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw new Exception(ex.Errors[0].Message);
            }
            catch (DataException ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw new Exception(ex.Message);
            }
            catch (Exception ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
            finally
            {
                GC.Collect();
            }

        }

        /// <summary>
        /// Tablo isimlerini verir
        /// </summary>
        public DataTable DbTables()
        {
            // Lists table names from INFORMATION_SCHEMA.TABLES as one column named "name", sorted
            // by it; unlike TableDataTable the reader is opened without CloseConnection, so the
            // connection stays open afterwards.
            try
            {
                if (IslemBasladı != null) IslemBasladı(null, null);
                if (this.BağlantıDurumu == false) this.Ac(); //Bağlantı kapalı ise bağlantı aç

                sqlComm = sqlConn.CreateCommand(); //Yeni Command oluştur
                sqlComm.CommandType = CommandType.Text;
                sqlComm.CommandText = "Select TABLE_NAME as name from INFORMATION_SCHEMA.TABLES order by name"; //Gelen commandı yükle
                // Queued Procedure parameters are still attached here even though this query has
                // none of its own.
                if (Pro.ParametrelerAdet > 0) sqlComm = this.Pro.ParametreCommand(sqlComm);
                SqlCeDataReader _sqlRead = sqlComm.ExecuteReader(); //Çalıştır
                if (Pro.İşlemdenSonraTemizle) Pro.ClassTemizle();
                if (this.IslemTamamlandı != null) IslemTamamlandı(null, null);
                DataTable _Tablo = AlpConvert.ReaderToDataTable(_sqlRead); //Çıktıyı datatable a geçir
                _sqlRead.Close(); //Kapat
                return _Tablo; //Datatable Ver
            }
            catch (DataException ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
            catch (Exception ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
        }

        /// <summary>
        /// Tablo kontrolü yapar
        /// </summary>
        /// <param name="TableName">Tablo İsmi</param>
        /// <returns>Tablo var ise True yok ise False</returns>
        public Boolean DbTableControl(String TableName)
        {
            // Returns true when INFORMATION_SCHEMA.TABLES has at least one row whose TABLE_NAME
            // equals the argument.
            try
            {
                if (IslemBasladı != null) IslemBasladı(null, null);
                if (this.BağlantıDurumu == false) this.Ac(); //Bağlantı kapalı ise bağlantı aç

                sqlComm = sqlConn.CreateCommand(); //Yeni Command oluştur
                sqlComm.CommandType = CommandType.Text;
                sqlComm.CommandText = "select TABLE_NAME as name from INFORMATION_SCHEMA.TABLES where TABLE_NAME = @TableName" +
                    " order by name"; //Gelen commandı yükle
                // Queued parameters go on first and @TableName after them, so both sets end up on
                // the command.
                if (Pro.ParametrelerAdet > 0) sqlComm = this.Pro.ParametreCommand(sqlComm);
                // A null name is sent as DBNull; comparing TABLE_NAME with NULL matches no row, so
                // the method then returns false.
                sqlComm.Parameters.AddWithValue("@TableName", (object)TableName ?? DBNull.Value);
                SqlCeDataReader _sqlRead = sqlComm.ExecuteReader(); //Çalıştır
                if (Pro.İşlemdenSonraTemizle) Pro.ClassTemizle();
                if (this.IslemTamamlandı != null) IslemTamamlandı(null, null);
                DataTable _Tablo = AlpConvert.ReaderToDataTable(_sqlRead); //Çıktıyı datatable a geçir
                _sqlRead.Close(); //Kapat
                if (_Tablo.Rows.Count > 0) return true;
                else return false;
            }
            catch (DataException ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
            catch (Exception ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }

        }

        /// <summary>
        /// Tablo kolonu kontrolü yapar
        /// </summary>
        /// <param name="TableName">Tablo adı</param>
        /// <param name="ColumnName">Kolon adı</param>
        /// <returns>Varsa True yoksa False</returns>
        public Boolean DbTableColumnControl(String TableName, String ColumnName)
        {
            // Returns true when the given table has a column with the given name; either argument
            // being null gives no match and false.
            try
            {
                if (IslemBasladı != null) IslemBasladı(null, null);
                if (this.BağlantıDurumu == false) this.Ac(); //Bağlantı kapalı ise bağlantı aç

                sqlComm = sqlConn.CreateCommand(); //Yeni Command oluştur
                sqlComm.CommandType = CommandType.Text;
                String Command = "select COLUMN_NAME as name from INFORMATION_SCHEMA.COLUMNS where TABLE_NAME = @TableName and COLUMN_NAME = @ColumnName order by name";
                sqlComm.CommandText = Command;
                if (Pro.ParametrelerAdet > 0) sqlComm = this.Pro.ParametreCommand(sqlComm);
                sqlComm.Parameters.AddWithValue("@TableName", (object)TableName ?? DBNull.Value);
                sqlComm.Parameters.AddWithValue("@ColumnName", (object)ColumnName ?? DBNull.Value);
                SqlCeDataReader _sqlRead = sqlComm.ExecuteReader(); //Çalıştır
                if (Pro.İşlemdenSonraTemizle) Pro.ClassTemizle();
                if (this.IslemTamamlandı != null) IslemTamamlandı(null, null);
                DataTable _Tablo = AlpConvert.ReaderToDataTable(_sqlRead); //Çıktıyı datatable a geçir
                _sqlRead.Close(); //Kapat
                if (_Tablo.Rows.Count > 0) return true;
                else return false;
            }
            catch (DataException ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
            catch (Exception ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }

        }

        /// <summary>
        /// Tablo kolonu kontrolü yapar
        /// </summary>
        /// <param name="TableName">Tablo Adı</param>
        /// <param name="ColumnName">Kolon Adı</param>
        /// <param name="DataTip">Veri tipi (float,int,money ...)</param>
        /// <returns>Varsa True yoksa False</returns>
        public Boolean DbTableColumnControl(String TableName, String ColumnName, String DataTip)
        {
            // Adds a type check to the two-argument overload: e.g. ("Orders", "Total", "money") is
            // true only if that column exists and its DATA_TYPE is exactly "money".
            try
            {
                if (IslemBasladı != null) IslemBasladı(null, null);
                if (this.BağlantıDurumu == false) this.Ac(); //Bağlantı kapalı ise bağlantı aç

                sqlComm = sqlConn.CreateCommand(); //Yeni Command oluştur
                sqlComm.CommandType = CommandType.Text;
                String Command = "select COLUMN_NAME as name from INFORMATION_SCHEMA.COLUMNS where TABLE_NAME = @TableName and COLUMN_NAME = @ColumnName and DATA_TYPE = @DataTip order by name";
                sqlComm.CommandText = Command;
                if (Pro.ParametrelerAdet > 0) sqlComm = this.Pro.ParametreCommand(sqlComm);
                sqlComm.Parameters.AddWithValue("@TableName", (object)TableName ?? DBNull.Value);
                sqlComm.Parameters.AddWithValue("@ColumnName", (object)ColumnName ?? DBNull.Value);
                sqlComm.Parameters.AddWithValue("@DataTip", (object)DataTip ?? DBNull.Value);
                SqlCeDataReader _sqlRead = sqlComm.ExecuteReader(); //Çalıştır
                if (Pro.İşlemdenSonraTemizle) Pro.ClassTemizle();
                if (this.IslemTamamlandı != null) IslemTamamlandı(null, null);
                DataTable _Tablo = AlpConvert.ReaderToDataTable(_sqlRead); //Çıktıyı datatable a geçir
                _sqlRead.Close(); //Kapat
                if (_Tablo.Rows.Count > 0) return true;
                else return false;
            }
            catch (DataException ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
            catch (Exception ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }

        }

        /// <summary>
        /// Tablonun kolonlarını çağırır
        /// </summary>
        /// <param name="TableName">Tablo Adı</param>
        /// <returns>DataTable</returns>
        public DataTable DbTableColumns(String TableName)
        {
            // Returns one "name" column holding the table's column names sorted; an unknown or
            // null table name gives an empty table.
            try
            {
                if (IslemBasladı != null) IslemBasladı(null, null);
                if (this.BağlantıDurumu == false) this.Ac(); //Bağlantı kapalı ise bağlantı aç

                sqlComm = sqlConn.CreateCommand(); //Yeni Command oluştur
                sqlComm.CommandType = CommandType.Text;
                String Command = "select COLUMN_NAME as name from INFORMATION_SCHEMA.COLUMNS where TABLE_NAME = @TableName order by name";
                sqlComm.CommandText = Command;
                if (Pro.ParametrelerAdet > 0) sqlComm = this.Pro.ParametreCommand(sqlComm);
                sqlComm.Parameters.AddWithValue("@TableName", (object)TableName ?? DBNull.Value);
                SqlCeDataReader _sqlRead = sqlComm.ExecuteReader(); //Çalıştır
                if (Pro.İşlemdenSonraTemizle) Pro.ClassTemizle();
                if (this.IslemTamamlandı != null) IslemTamamlandı(null, null);
                DataTable _Tablo = AlpConvert.ReaderToDataTable(_sqlRead); //Çıktıyı datatable a geçir
                _sqlRead.Close(); //Kapat
                return _Tablo;
            }
            catch (DataException ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
            catch (Exception ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }

        }

        /// <summary>
        /// Veritabanındaki dosyaları array olarak (image, binary, image tipindeki dosyaları) verir.
        /// </summary>
        /// <param name="SqlCommand">Sql Command</param>
        /// <returns>Byte[]</returns>
        public Byte[] TableDataByteArray(String SqlCommand)
        {
            // Reads only the first column of the first row through ExecuteScalar. A database NULL
            // returns null; no rows at all also returns null, since ExecuteScalar then yields null
            // and casting null to Byte[] gives null.
            try
            {
                if (IslemBasladı != null) IslemBasladı(null, null);
                if (this.BağlantıDurumu == false) this.Ac(); //Bağlantı kapalı ise bağlantı aç

                sqlComm = sqlConn.CreateCommand(); //Yeni Command oluştur
                sqlComm.CommandType = CommandType.Text;
                sqlComm.CommandText = SqlCommand; //Gelen commandı yükle
                if (Pro.ParametrelerAdet > 0) sqlComm = this.Pro.ParametreCommand(sqlComm);
                Object _Sonuc = sqlComm.ExecuteScalar(); //Çalıştır
                if (Pro.İşlemdenSonraTemizle) Pro.ClassTemizle();
                if (this.IslemTamamlandı != null) IslemTamamlandı(null, null);

                // Any value other than DBNull or a byte array makes this cast throw, which the
                // catch blocks turn into HataOlustu and a rethrow.
                if (_Sonuc is System.DBNull) return null;
                else return (Byte[])_Sonuc;
            }
            catch (DataException ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
            catch (Exception ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
        }
        /// <summary>
        /// Veritabanındaki dosyaları array olarak (image, binary, image tipindeki dosyaları) verir. Procedure parametre için.
        /// </summary>
        /// <returns>Byte[]</returns>
        public Byte[] TableDataProcedureByteArray(String SqlCommand)
        {
            // Same as TableDataByteArray except that the argument is run as a stored procedure
            // name, usually with parameters queued in Procedure.
            try
            {
                if (IslemBasladı != null) IslemBasladı(null, null);
                if (this.BağlantıDurumu == false) this.Ac(); //Bağlantı kapalı ise bağlantı aç

                sqlComm = sqlConn.CreateCommand(); //Yeni Command oluştur
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.CommandText = SqlCommand; //Gelen commandı yükle
                if (Pro.ParametrelerAdet > 0) sqlComm = this.Pro.ParametreCommand(sqlComm);
                Object _Sonuc = sqlComm.ExecuteScalar(); //Çalıştır
                if (Pro.İşlemdenSonraTemizle) Pro.ClassTemizle();
                if (this.IslemTamamlandı != null) IslemTamamlandı(null, null);

                if (_Sonuc is System.DBNull) return null;
                else return (Byte[])_Sonuc;
            }
            catch (DataException ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
            catch (Exception ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }

        }

        /// <summary>
        /// Veritabanındaki resmi resim olarak verir
        /// </summary>
        /// <param name="SqlCommand">Sql command</param>
        /// <returns>Image</returns>
        public Image TableDataImage(String SqlCommand)
        {
            // Same retrieval as TableDataByteArray, with the bytes passed to
            // AlpConvert.ByteArrayToImage; a database NULL returns null without calling the
            // converter.
            try
            {
                if (IslemBasladı != null) IslemBasladı(null, null);
                if (this.BağlantıDurumu == false) this.Ac(); //Bağlantı kapalı ise bağlantı aç

                sqlComm = sqlConn.CreateCommand(); //Yeni Command oluştur
                sqlComm.CommandType = CommandType.Text;
                sqlComm.CommandText = SqlCommand; //Gelen commandı yükle
                if (Pro.ParametrelerAdet > 0) sqlComm = this.Pro.ParametreCommand(sqlComm);
                Object _Sonuc = sqlComm.ExecuteScalar(); //Çalıştır
                if (Pro.İşlemdenSonraTemizle) Pro.ClassTemizle();
                if (this.IslemTamamlandı != null) IslemTamamlandı(null, null);

                // When the query returns no rows, the scalar is null rather than DBNull, so null
                // is passed on to ByteArrayToImage.
                if (_Sonuc is System.DBNull) return null;
                else return AlpConvert.ByteArrayToImage((Byte[])_Sonuc);
            }
            catch (DataException ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
            catch (Exception ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }

        }

        /// <summary>
        /// Veritabanındaki resmi resim olarak verir. Procedure Parametre için
        /// </summary>
        /// <param name="SqlCommand">Sql command</param>
        /// <returns>Image</returns>
        public Image TableDataProcedureImage(String SqlCommand)
        {
            try
            {
                if (IslemBasladı != null) IslemBasladı(null, null);
                if (this.BağlantıDurumu == false) this.Ac(); //Bağlantı kapalı ise bağlantı aç

                sqlComm = sqlConn.CreateCommand(); //Yeni Command oluştur
                // As in TableDataProcedureByteArray, SqlCommand is a stored procedure name.
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.CommandText = SqlCommand; //Gelen commandı yükle
                if (Pro.ParametrelerAdet > 0) sqlComm = this.Pro.ParametreCommand(sqlComm);
                Object _Sonuc = sqlComm.ExecuteScalar(); //Çalıştır
                if (Pro.İşlemdenSonraTemizle) Pro.ClassTemizle();
                if (this.IslemTamamlandı != null) IslemTamamlandı(null, null);

                if (_Sonuc is System.DBNull) return null;
                else return AlpConvert.ByteArrayToImage((Byte[])_Sonuc);
            }
            catch (DataException ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
            catch (Exception ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }

        }

        /// <summary>
        ///     SqlCommand çalışır. Tabloyu datatable arrayi olarak çalıştırır
        /// </summary>
        /// <param name="SqlCommand">Çalışacak Sql Command</param>.
        /// <returns>DataTable[]</returns>
        public DataTable[] TableDataTable(String[] SqlCommand)
        {
            // Runs each command through TableDataSource in order and converts each reader into a
            // table. An empty array returns null rather than an empty array.
            try
            {
                if (SqlCommand == null) throw new Exception("Sql Commandı null olamaz!");
                if (SqlCommand.Length > 0)
                {
                    DataTable[] _Dt = new DataTable[SqlCommand.Length];
                    for (Int32 i = 0; i < SqlCommand.Length; i++)
                    {
                        // Each step goes through Procedure: with İşlemdenSonraTemizle set only the
                        // first command gets the queued parameters; otherwise all of them get the
                        // same ones.
                        _Dt[i] = AlpConvert.ReaderToDataTable(this.TableDataSource(SqlCommand[i]));
                    }
                    return _Dt;
                }
                else
                    return null;
            }
            catch (DataException ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
            catch (Exception ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
        }

        #region Procedure

        #region Procedure başlatma fonksiyonları

        /// <summary>
        /// Prosedürü çalıştırır
        /// </summary>
        public void KomutProcedure()
        {
            // Runs the procedure whose name was queued in Procedure.Procedureİsmi, not one passed
            // as an argument, so the name must be set there before calling.
            try
            {
                if (IslemBasladı != null) IslemBasladı(null, null);
                if (this.BağlantıDurumu == false) this.Ac(); //Bağlantı kapalı ise bağlantı aç

                sqlComm = sqlConn.CreateCommand(); //Yeni Command oluştur
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.CommandText = Pro.Procedureİsmi; //Gelen commandı yükle
                if (Pro.ParametrelerAdet > 0) sqlComm = this.Pro.ParametreCommand(sqlComm);
                sqlComm.ExecuteNonQuery(); //Çalıştır
                if (Pro.İşlemdenSonraTemizle) Pro.ClassTemizle();
                if (this.IslemTamamlandı != null) IslemTamamlandı(null, null);
            }
            catch (DataException ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
            catch (Exception ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }

        }

        /// <summary>
        /// Prosedürü çalıştırır
        /// </summary>
        /// <param name="Temizle">True ise output olanları sıfırlar.</param>
        public void KomutProcedure(Boolean Temizle)
        {
            // Same as KomutProcedure() except for how Pro is cleared afterwards, controlled by
            // Temizle.
            try
            {
                if (IslemBasladı != null) IslemBasladı(null, null);
                if (this.BağlantıDurumu == false) this.Ac(); //Bağlantı kapalı ise bağlantı aç

                sqlComm = sqlConn.CreateCommand(); //Yeni Command oluştur
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.CommandText = Pro.Procedureİsmi; //Gelen commandı yükle
                if (Pro.ParametrelerAdet > 0) sqlComm = this.Pro.ParametreCommand(sqlComm);
                sqlComm.ExecuteNonQuery(); //Çalıştır
                // The else belongs to the inner if: with İşlemdenSonraTemizle set, Temizle true
                // calls ClassTemizle and false calls ParametreOutputKalsın; with the flag unset
                // neither runs.
                if (Pro.İşlemdenSonraTemizle)
                    if (Temizle) Pro.ClassTemizle();
                    else Pro.ParametreOutputKalsın();
                if (this.IslemTamamlandı != null) IslemTamamlandı(null, null);
            }
            catch (DataException ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
            catch (Exception ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }

        }

        /// <summary>
        ///     SqlCommand çalışır. Tabloyu dataReader olarak çalıştırır
        /// </summary>
        /// <returns>SqlDataReader</returns>
        public SqlCeDataReader TableProcedureDataSource(String ProcedureName)
        {
            // Stored-procedure version of TableDataSource: the reader comes back open on the
            // shared connection and closing it is left to the caller.
            try
            {
                if (IslemBasladı != null) IslemBasladı(null, null);
                if (this.BağlantıDurumu == false) this.Ac(); //Bağlantı kapalı ise bağlantı aç

                sqlComm = sqlConn.CreateCommand(); //Yeni Command oluştur
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.CommandText = ProcedureName; //Gelen commandı yükle
                if (Pro.ParametrelerAdet > 0) sqlComm = this.Pro.ParametreCommand(sqlComm);
                SqlCeDataReader _sqlRead = sqlComm.ExecuteReader(); //Çalıştır
                if (Pro.İşlemdenSonraTemizle) Pro.ClassTemizle();
                if (this.IslemTamamlandı != null) IslemTamamlandı(null, null);
                return _sqlRead;
            }
            catch (DataException ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
            catch (Exception ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }

        }
        /// <summary>
        ///     SqlCommand çalışır. Tabloyu datatable olarak çalıştırır
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable TableProcedureDataTable(String ProcedureName)
        {
            // Converts the open reader from TableProcedureDataSource into a DataTable in a single
            // step; errors from either part raise HataOlustu.
            try
            {
                return AlpConvert.ReaderToDataTable(this.TableProcedureDataSource(ProcedureName)); //Çıktıyı datatable a geçir
            }
            catch (DataException ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
            catch (Exception ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }

        }

        /// <summary>
        ///     SqlCommand çalışır. Tabloyu datatable olarak çalıştırır
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable[] TableProcedureDataTable(String[] ProcedureName)
        {
            // Runs each procedure name through TableProcedureDataSource in order, so queued
            // parameters reach only the first one when Pro clears itself after each run.
            try
            {
                if (ProcedureName == null) throw new Exception("Sql Commandı null olamaz!");
                // An empty array returns null, matching TableDataTable(String[]).
                if (ProcedureName.Length > 0)
                {
                    DataTable[] _Dt = new DataTable[ProcedureName.Length];
                    for (Int32 i = 0; i < ProcedureName.Length; i++)
                    {
                        _Dt[i] = AlpConvert.ReaderToDataTable(TableProcedureDataSource(ProcedureName[i]));
                    }
                    return _Dt;
                }
                else
                    return null;
            }
            catch (DataException ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }
            catch (Exception ex)
            {
                if (this.HataOlustu != null) HataOlustu(null, null);
                throw ex;
            }

        }


        #endregion
        #endregion

        #endregion

        #region Data

        /// <summary>
        /// Datasetten table seçmeye yarar (Kısıt ve sıralama varsa girilir)
        /// </summary>
        /// <param name="Ds">Table içeren Dataset</param>
        /// <param name="TabloIsmi">Table ismi</param>
        /// <param name="Kisit">Kısıt SQl.</param>
        /// <param name="Siralama">Sıralama')A Göre Sırala</param>
        public DataTable DsSelect(DataSet Ds, String TabloIsmi, String Kisit, String Siralama)
        {
            // Filters and sorts a DataSet table in memory without touching the database: Kisit is
            // a DataView row filter and Siralama a sort, e.g. "Adet > 5" and "Ad DESC"; ToTable
            // copies the matching current rows into a new table.
            try
            {
                DataView _Dv = new DataView(Ds.Tables[TabloIsmi], Kisit, Siralama, DataViewRowState.CurrentRows);
                return _Dv.ToTable();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Datablede seçim yapar
        /// </summary>
        /// <param name="Kisit">Kısıt SQl.</param>
        /// <param name="Siralama">Sıralama')A Güre Sırala</param>
        public DataTable DtSelect(DataTable Dt, String Kisit, String Siralama)
        {
            try
            {
                // Same as DsSelect but on a table passed in directly; the source table is not
                // changed.
                DataView _Dv = new DataView(Dt, Kisit, Siralama, DataViewRowState.CurrentRows);
                return _Dv.ToTable();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///     Gönderilen Database içindeki Table'ları kontrol eder.
        /// </summary>
        public Boolean DbKontrol()
        {
            try
            {
                // Uses the ConnectionString property, not sqlConn, and returns the engine's Verify
                // result for that database file.
                using (SqlCeEngine _En = new SqlCeEngine(this.ConnectionString))
                    return _En.Verify();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///     Database yi yok eder.
        /// </summary>
        public void DbKaldir()
        {
            // Deletes the file that ConnectionString names; File.Delete raises no error when nothing
            // exists at that path.
            System.IO.File.Delete(new SqlCeConnection(this.ConnectionString).DataSource);
        }

        /// <summary>
        ///     Tablaları update eden fonksiyondur.
        /// </summary>
        /// <param name="sql">Sql Commandı</param>
        /// <param name="Ds">Dataset Adı</param>
        public void DsUpdate(String sql, DataSet Ds)
        {
            try
            {
                // The adapter works through its own connection built from ConnectionString, not
                // through sqlConn or its transaction.
                SqlCeDataAdapter KomDa = new SqlCeDataAdapter(sql, this.ConnectionString); //İlk komutu yükle
                // The builder derives insert, update and delete commands from the select in sql;
                // without it the adapter would have only the select command.
                SqlCeCommandBuilder KomBuilder = new SqlCeCommandBuilder(KomDa); //Diğer komutları stringden al
                // Only the DataSet table named "Table" is written back, which is the name a data
                // adapter gives the first table it fills.
                KomDa.Update(Ds, "Table");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///     Database'in yapı bütünlüğünü bozulmuş ise onarır
        /// </summary>
        public void DbOnar()
        {
            try
            {
                // Works on the file named by ConnectionString, asking the engine to keep the rows
                // it can recover from damaged pages.
                using (SqlCeEngine _En = new SqlCeEngine(this.ConnectionString))
                    _En.Repair(null, RepairOption.RecoverCorruptedRows);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///     Database i oluşturur
        /// </summary>
        public void DbOlustur(String path)
        {
            try
            {
                // Builds a connection string from the path alone, e.g. "C:\data\a.sdf" gives "Data
                // Source=C:\data\a.sdf", and creates the database file there.
                using (SqlCeEngine _En = new SqlCeEngine("Data Source=" + path))
                    _En.CreateDatabase();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Veritabanı dosyasını yeniden boyutlandırır
        /// </summary>
        /// <param name="path">Veritabanı Dosya yolu</param>
        public void DbShrink(String path)
        {
            try
            {
                // Works on the file at path rather than on ConnectionString, so it can shrink a
                // database other than the one this instance uses.
                using (SqlCeEngine _En = new SqlCeEngine("Data Source=" + path))
                    _En.Shrink();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
