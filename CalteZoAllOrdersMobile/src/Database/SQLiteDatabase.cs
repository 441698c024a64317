/*
 * Keeps one shared SQLite connection to a database file in a Database folder beside the running
 * assembly. It creates that file and its tables on first start, and offers helpers that run SQL
 * text or parameterized statements. Every query helper goes through the DatabaseConnection
 * property, which opens the connection lazily and reopens it whenever it is not open. The Fix and
 * ZTN helpers turn .NET values into SQL literal text, which Update and Insert splice into the
 * statements they build. Failures are logged and reported as false, null or empty strings rather
 * than thrown.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;

using System.Data;
using System.Data.SQLite;
using CalteZo.AllOrdersMobile.Classes;

namespace CalteZo.AllOrdersMobile.Database
{
    public static class SQLiteDatabase
    {
        /// <summary>
        /// CodeBase is a file URI, so it goes through Uri.LocalPath before taking the directory; an
        /// assembly in C:\App\bin gives C:\App\bin\Database\AOMobileData.db.
        /// </summary>
        static string _databasePath = string.Format("{0}\\Database\\AOMobileData.db", Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath));
        /// <summary>
        /// Shared by every method in the class; it is replaced rather than reused once its state is
        /// anything but Open.
        /// </summary>
        static SQLiteConnection _databaseConnection = null;

        #region Public Methods

        public static SQLiteConnection DatabaseConnection
        {
            get
            {
                // Covers both first use and a connection that was closed or disposed, for example
                // by InitializeDatabase or DeleteDatabase, so callers never need to open it
                // themselves.
                if (_databaseConnection == null || _databaseConnection.State != ConnectionState.Open)
                {
                    _databaseConnection = new SQLiteConnection(string.Format("Data Source = {0}; Version = 3;", _databasePath));
                    _databaseConnection.Open();
                }

                return _databaseConnection;
            }
        }

        /// <summary>
        /// Returns an empty string on success or when the file already exists, otherwise the error
        /// text; the caller decides what to do with it.
        /// </summary>
        public static string InitializeDatabase()
        {
            string error = string.Empty;

            try 
            {
                // Tables are created only together with a new file, so an existing file is left as
                // it is.
                if (!File.Exists(_databasePath))
                {
                    // Create the Database folder if it doesn't exist
                    string dbFolder = _databasePath.Replace("\\AOMobileData.db", "");
                    if (!Directory.Exists(dbFolder))
                        Directory.CreateDirectory(dbFolder);

                    // Create the file
                    SQLiteConnection.CreateFile(_databasePath);

                    // Create Tables in Database
                    CreateTables();

                    // Reset Database -- Changing Databases
                    _databaseConnection.Close();
                }
            }
            catch (SQLiteException sqlEx) 
            {
                // SQLite failures get the resource's message template around the driver message;
                // other failures pass their own message through unchanged.
                error = string.Format(Properties.Resources.SQLiteError, sqlEx.Message);
                Logging.LogException(sqlEx);
            }
            catch (Exception ex)
            {
                error = ex.Message;
                Logging.LogException(ex);
            }

            return error;
        }

        public static void DeleteDatabase()
        {
            // After Close and Dispose the field still holds the old object, but its state is no
            // longer Open, so the DatabaseConnection getter builds a new connection on the next
            // query.
            if (_databaseConnection != null)
            {
                _databaseConnection.Close();
                _databaseConnection.Dispose();
            }

            if (File.Exists(_databasePath))
                File.Delete(_databasePath);
        }

        /// <summary>
        /// Returns false after logging any failure, so a caller sees success or failure but not the
        /// reason.
        /// </summary>
        public static bool ExecuteNonQuery(string sqlQuery)
        {
            try
            {
                SQLiteCommand cmnd = new SQLiteCommand(sqlQuery, DatabaseConnection);
                cmnd.ExecuteNonQuery();
                cmnd.Dispose();
            }
            catch (Exception ex) { Logging.LogException(ex); return false; }

            return true;
        }

        /// <summary>
        /// The reader is returned still open on the shared connection, and the caller must read and
        /// close it; on failure the result is null.
        /// </summary>
        public static SQLiteDataReader ExecuteReader(string sqlQuery)
        {
            SQLiteDataReader datareader = null;

            try
            {
                SQLiteCommand cmnd = new SQLiteCommand(sqlQuery, DatabaseConnection);
                datareader = cmnd.ExecuteReader();
                cmnd.Dispose();

                return datareader;

            } catch(Exception ex) {Logging.LogException(ex); return datareader;}
        }

        /// <summary>
        /// Runs a statement whose values are passed as parameters: each ? takes the next value.
        /// </summary>
        public static bool ExecuteNonQuery(string sqlQuery, params object[] values)
        {
            try
            {
                SQLiteCommand cmnd = CreateCommand(sqlQuery, values);
                cmnd.ExecuteNonQuery();
                cmnd.Dispose();
            }
            catch (Exception ex) { Logging.LogException(ex); return false; }

            return true;
        }

        /// <summary>
        /// The command is not disposed here, since the returned reader still uses it; null is
        /// returned after a logged failure.
        /// </summary>
        public static SQLiteDataReader ExecuteReader(string sqlQuery, params object[] values)
        {
            try
            {
                return CreateCommand(sqlQuery, values).ExecuteReader();
            }
            catch (Exception ex) { Logging.LogException(ex); return null; }
        }

        /// <summary>
        /// Both a null result and a failure give an empty string, and a DBNull result also turns
        /// into an empty string through ToString, so those cases cannot be told apart.
        /// </summary>
        public static string ExecuteScalar(string sqlQuery)
        {
            try
            {
                SQLiteCommand cmnd = new SQLiteCommand(sqlQuery, DatabaseConnection);
                object val = cmnd.ExecuteScalar();
                cmnd.Dispose();

                if (val != null)
                    return val.ToString();
            }
            catch (Exception ex) {Logging.LogException(ex);}

            return string.Empty;
        }

        /// <summary>
        /// The where text is inserted verbatim, so the caller supplies a complete condition already
        /// in SQL form.
        /// </summary>
        public static bool Update(String tableName, Dictionary<String, String> data, String where)
        {
            String vals = "";
            Boolean returnCode = true;
            if (data.Count >= 1)
            {
                foreach (KeyValuePair<string, string> val in data)
                {
                    // Each value is quoted as text by FixLotString: {Qty:"5", Name:"O'Brien"}
                    // gives " Qty = '5', Name = 'O''Brien',".
                    vals += String.Format(" {0} = {1},", val.Key, FixLotString(val.Value.ToString()));
                }
                // Drops the trailing comma left by the loop.
                vals = vals.Substring(0, vals.Length - 1);
            }

            try
            {
                returnCode = ExecuteNonQuery(String.Format("update {0} set {1} where {2};", tableName, vals, where));
            }
            catch
            {
                returnCode = false;
            }

            return returnCode;
        }

        /// <summary>
        /// Like Update, the table name and condition are spliced in as given and only the boolean
        /// result of ExecuteNonQuery reaches the caller.
        /// </summary>
        public static bool Delete(String tableName, String where)
        {
            Boolean returnCode = true;

            try
            {
                returnCode = ExecuteNonQuery(String.Format("delete from {0} where {1};", tableName, where));
            }
            catch (Exception ex) { Logging.LogException(ex); returnCode = false; }

            return returnCode;
        }

        /// <summary>
        /// {ItemId:"7", LotSer:""} builds "insert into T( ItemId, LotSer) values( '7', '');",
        /// because FixLotString turns empty values into an empty text literal.
        /// </summary>
        public static bool Insert(String tableName, Dictionary<String, String> data)
        {
            String columns = "";
            String values = "";
            Boolean returnCode = true;

            foreach (KeyValuePair<string, string> val in data)
            {
                columns += String.Format(" {0},", val.Key);
                values += String.Format(" {0},", FixLotString(val.Value));
            }

            // Both lists end with a comma from the loop, which is cut off here.
            columns = columns.Substring(0, columns.Length - 1);
            values = values.Substring(0, values.Length - 1);

            try
            {
                returnCode = ExecuteNonQuery(String.Format("insert into {0}({1}) values({2});", tableName, columns, values));
            }

            catch (Exception ex) { Logging.LogException(ex); returnCode = false; }
            return returnCode;
        }

        /// <summary>
        /// Maps DBNull and any value whose text form is empty to the fallback RetVal; Guids come
        /// back as strings, and everything else comes back unchanged.
        /// </summary>
        public static object FixDBNullValue(object OrigVal, object RetVal)
        {
            if (Convert.IsDBNull(OrigVal))
            {
                return RetVal;
            }
            else if (string.IsNullOrEmpty(OrigVal.ToString()))
            {
                return RetVal;
            }
            else
            {
                if (object.ReferenceEquals(OrigVal.GetType(), typeof(Guid)))
                    return OrigVal.ToString();
                else
                    return OrigVal;
            }
        }

        public static string ZTN(Object value)
        {
            // Only Int32, short and byte zeros become NULL: (short)0 gives "NULL", 0L gives "0",
            // and 5 gives "5".
            if (value == null || ((value is Int32 || value is short || value is byte) && Convert.ToInt32(value) == 0))
            {
                return "NULL";
            }
            else
            {
                return Convert.ToString(value);
            }
        }

        public static string FixString(string value)
        {
            // Null and empty strings both become the SQL keyword NULL; any other text is wrapped
            // in single quotes with each apostrophe doubled.
            if (Convert.IsDBNull(value) || string.IsNullOrEmpty(value) || value == null)
            {
                return "NULL";
            }
            else
            {
                return "'" + value.Replace("'", "''") + "'";
            }
        }

        /// <summary>
        /// Differs from FixString only for null or empty input, which becomes the empty literal ''
        /// instead of NULL; columns such as tblItemAvailable.LotSer are NOT NULL and part of a key,
        /// so they accept this value.
        /// </summary>
        public static string FixLotString(string value)
        {
            if (Convert.IsDBNull(value) || string.IsNullOrEmpty(value) || value == null)
            {
                return "''";
            }
            else
            {
                return "'" + value.Replace("'", "''") + "'";
            }
        }

        public static string FixBool(bool value)
        {
            // Convert.ToInt32 of a bool is 1 or 0, so true gives "1" and false gives "0".
            return Convert.ToString(Math.Abs(Convert.ToInt32(value)));
        }

        public static string FixDate(DateTime dt)
        {
            String returnValue = "";

            // DateTime.MinValue stands for no date and is written as NULL.
            if (Convert.IsDBNull(dt) || dt == DateTime.MinValue)
            {
                returnValue = "NULL";
            }
            else
            {
                int k = dt.Year;
                // Years are clamped to the range 1900 to 2077, so 2100 is written as 2077 and 1850
                // as 1900, while month, day and time are kept.
                if (k >= 2078)
                {
                    k = 2077;
                }
                else if (k <= 1899)
                {
                    k = 1900;
                }

                // Month and day are not zero-padded, and the time uses TimeSpan's hh:mm:ss form,
                // so 5 March at 14:07:09.045 becomes '3/5/2077 14:07:09.045' when the year is
                // clamped.
                returnValue = string.Concat("'", dt.Month, "/", dt.Day, "/", k, " ", new TimeSpan(dt.Hour, dt.Minute, dt.Second), ".", dt.Millisecond.ToString("000"), "'");
            }

            return returnValue;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Parameters are added without names in array order, so the first value fills the first ?
        /// placeholder, the second value fills the second, and so on.
        /// </summary>
        private static SQLiteCommand CreateCommand(string sqlQuery, object[] values)
        {
            SQLiteCommand cmnd = new SQLiteCommand(sqlQuery, DatabaseConnection);
            foreach (object value in values)
                cmnd.Parameters.Add(new SQLiteParameter { Value = value });
            return cmnd;
        }

        private static void CreateTables()
        {
            // All tables are created inside one transaction, so either every table exists or,
            // after a failure, none does. Fetching the connection here also opens
            // _databaseConnection, which CreateTable uses directly.
            SQLiteTransaction transaction = DatabaseConnection.BeginTransaction();

            try
            {
                // [ItemInventory] table
                CreateTable(@" CREATE TABLE ItemInventory 
                               ( NCItemInventoryID  INTEGER        NOT NULL,
                                 FullName           NVARCHAR(1000) NOT NULL,
                                 Name               NVARCHAR(150)  NOT NULL,
                                 UPC                NVARCHAR(50)   NULL,
                                 MPN                NVARCHAR(50)   NULL,
                                 VPN                NVARCHAR(50)   NULL,
                                 BinId              INTEGER        NULL,
                                 HasLotSer          SMALLINT       NULL,
                                 NCUnitOfMeasureId  INTEGER        NULL,
                                 LastUpdated        INTEGER        NOT NULL,
                                 PRIMARY KEY (NCItemInventoryID ASC),
                                 FOREIGN KEY (NCUnitOfMeasureId) REFERENCES tblUnitOfMeasure(UOMID)
                               )",
                               transaction);

                // [tblLocation] table
                CreateTable(@" CREATE TABLE tblLocation 
                               ( LocId          INTEGER      NOT NULL,
                                 LocLocation    NVARCHAR(50) NOT NULL,
                                 IsAvailable    TINYINT      NOT NULL,
                                 HasBins        TINYINT      NOT NULL,
                                 LastUpdated    INTEGER      NOT NULL,
                                 DefaultBinName NVARCHAR(50) NOT NULL,
                                 PRIMARY KEY (LocId ASC)
                               )",
                               transaction);

                // [tblBin] table
                CreateTable(@" CREATE TABLE tblBin 
                               ( BinId         INTEGER      NOT NULL,
                                 LocId         INTEGER      NOT NULL,
                                 BinName       NVARCHAR(50) NOT NULL,
                                 BinAvailable  TINYINT      NOT NULL,
                                 BinActive     TINYINT      NOT NULL,
                                 PRIMARY KEY (BinId ASC),
                                 FOREIGN KEY (LocId) REFERENCES tblLocation(LocId)
                               )",
                               transaction);

                // [tblItemAvailable] table
                CreateTable(@" CREATE TABLE tblItemAvailable 
                               ( ItemId  INTEGER       NOT NULL,
                                 BinId   INTEGER       NOT NULL,
                                 LotSer  NVARCHAR(50)  NOT NULL,
                                 Qty     DECIMAL(18,8) NULL,
                                 PRIMARY KEY (ItemId, BinId, LotSer)
                               )",
                               transaction);

                // [tblUnitOfMeasure] table
                CreateTable(@" CREATE TABLE tblUnitOfMeasure 
                               ( UOMID          INTEGER       NOT NULL,
                                 UOMShort       INTEGER       NULL,
                                 LastUpdated    INTEGER       NOT NULL,
                                 PRIMARY KEY (UOMID ASC)
                               )",
                               transaction);

                // [tblProcess] table
                CreateTable(@" CREATE TABLE tblProcess 
                               ( ProcessId    INTEGER      NOT NULL,
                                 ProcessName  NVARCHAR(50) NULL,
                                 LastUpdated  INTEGER      NOT NULL,
                                 PRIMARY KEY (ProcessId ASC)
                               )",
                               transaction);

                // [tblAdjustments] table
                CreateTable(@" CREATE TABLE tblAdjustments
                               ( SequenceId     INTEGER         NOT NULL,
                                 LocIdFrom      INTEGER         NOT NULL,
                                 LocIdTo        INTEGER         NULL,
                                 LocFrom        NVARCHAR(50)    NOT NULL,
                                 LocTo          NVARCHAR(50)    NULL,
                                 ItemId         INTEGER         NULL,
                                 ItemName       NVARCHAR(50)    NULL,
                                 LotSer         NVARCHAR(50)    NULL,
                                 FromBinId      INTEGER         NULL,
                                 FromBinName    NVARCHAR(50)    NOT NULL,
                                 ToBinId        INTEGER         NULL,
                                 ToBinName      NVARCHAR(50)    NOT NULL,
                                 Qty            DECIMAL(18,8)   NOT NULL,
                                 Type           NVARCHAR(50)    NOT NULL,
                                 Status         NVARCHAR(50)    NOT NULL,
                                 ErrorMessage   NVARCHAR(50)    NULL,

                                 PRIMARY KEY (SequenceId ASC)
                               )",
                               transaction);

                
                // SQLite does not check a foreign key's parent table when a table is created, so
                // ItemInventory can refer to tblUnitOfMeasure before that table is made.
                transaction.Commit();
            }
            catch
            {
                // Rethrowing lets InitializeDatabase log the error and return its message.
                transaction.Rollback();
                throw;
            }

        }

        /// <summary>
        /// Uses the field rather than the DatabaseConnection property, so it must run only after
        /// CreateTables has opened the connection and begun the transaction.
        /// </summary>
        private static void CreateTable(string sqlQuery, SQLiteTransaction transaction)
        {
            SQLiteCommand cmnd = new SQLiteCommand(sqlQuery, _databaseConnection, transaction);
            cmnd.ExecuteNonQuery();
            cmnd.Dispose();
        }
        #endregion
    }
}
