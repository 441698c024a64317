using System;
using System.Collections.Generic;
using System.Data.SQLite;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Database;

namespace CalteZo.AllOrdersMobile.Model
{
    /// <summary>
    /// A process, one row of tblProcess, kept in step with the server by the general data sync.
    /// Values go into the SQL as parameters.
    /// </summary>
    public class AOProcess
    {
        public int ProcessID { get; set; }
        public string ProcessName { get; set; }
        public int LastUpdated { get; set; }

        public AOProcess()
        {
        }

        public AOProcess(int processId, string processName, int lastUpdated)
        {
            ProcessID = processId;
            ProcessName = processName;
            LastUpdated = lastUpdated;
        }

        public bool Add()
        {
            return SQLiteDatabase.ExecuteNonQuery("INSERT INTO tblProcess (ProcessId, ProcessName, LastUpdated) VALUES (?,?,?)",
                ProcessID, ProcessName, LastUpdated);
        }

        public bool Update()
        {
            // Rows are matched by ProcessId; only the name and LastUpdated change.
            return SQLiteDatabase.ExecuteNonQuery("UPDATE tblProcess SET ProcessName = ?, LastUpdated = ? WHERE ProcessId = ?",
                ProcessName, LastUpdated, ProcessID);
        }

        public bool Delete()
        {
            return SQLiteDatabase.ExecuteNonQuery("DELETE FROM tblProcess WHERE ProcessId = ?", ProcessID);
        }

        /// <summary>
        /// Gets one process if processId is present. Otherwise, gets all processes.
        /// </summary>
        /// <param name="processId">The process id.</param>
        public static List<AOProcess> Get(int? processId)
        {
            var processList = new List<AOProcess>();
            try
            {
                string sqlProcess = "SELECT ProcessId, ProcessName, LastUpdated FROM tblProcess";
                using (SQLiteDataReader reader = processId.HasValue
                    ? SQLiteDatabase.ExecuteReader(sqlProcess + " WHERE ProcessId = ?", processId.Value)
                    : SQLiteDatabase.ExecuteReader(sqlProcess))
                {
                    // A null reader or an empty table gives an empty list, never null. The name
                    // may be NULL.
                    while (reader != null && reader.Read())
                        processList.Add(new AOProcess(reader.GetInt32(0), reader[1] as string, reader.GetInt32(2)));
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown.
                Logging.LogException(ex);
            }
            return processList;
        }
    }
}
