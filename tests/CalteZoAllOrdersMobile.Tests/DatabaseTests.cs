/*
 * Exercises SQLiteDatabase directly, with no server involved. InitializeDatabase creates the
 * database file beside the program's assembly. The insert, update, delete and non-query helpers
 * report a failing statement as false rather than throwing. The round trip deletes row 41 before
 * it starts and again at the end, so a run that stopped half way does not break the next one.
 */
using System.Collections.Generic;
using System.IO;
using CalteZo.AllOrdersMobile.Database;
using Xunit;

namespace CalteZoAllOrdersMobile.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void InitializeCreatesTheTablesBesideTheProgram()
        {
            // An empty string from InitializeDatabase counts as success, after which seven tables
            // are expected in sqlite_master.
            Assert.Equal(string.Empty, SQLiteDatabase.InitializeDatabase());
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(typeof(SQLiteDatabase).Assembly.Location), "Database", "AOMobileData.db")));
            Assert.Equal("7", SQLiteDatabase.ExecuteScalar("SELECT count(*) FROM sqlite_master WHERE type = 'table'"));
        }

        [Fact]
        public void InsertUpdateDeleteRoundTrip()
        {
            SQLiteDatabase.InitializeDatabase();
            // Removing any leftover row 41 first means the duplicate-key insert below fails only
            // because of this test's own row.
            SQLiteDatabase.Delete("tblProcess", "ProcessId = 41");
            // The apostrophe in O'Pick checks that values are quoted so the text round-trips
            // unchanged.
            Assert.True(SQLiteDatabase.Insert("tblProcess", new Dictionary<string, string> { { "ProcessId", "41" }, { "ProcessName", "O'Pick" }, { "LastUpdated", "5" } }));
            Assert.Equal("O'Pick", SQLiteDatabase.ExecuteScalar("SELECT ProcessName FROM tblProcess WHERE ProcessId = 41"));
            // A statement that fails is reported as failed: a second row with the same key, an
            // unknown column.
            Assert.False(SQLiteDatabase.Insert("tblProcess", new Dictionary<string, string> { { "ProcessId", "41" }, { "ProcessName", "Pick" }, { "LastUpdated", "6" } }));
            Assert.False(SQLiteDatabase.Update("tblProcess", new Dictionary<string, string> { { "Name", "Ship" } }, "ProcessId = 41"));
            Assert.False(SQLiteDatabase.Delete("tblProcess", "Name = 'O''Pick'"));

            SQLiteDatabase.Update("tblProcess", new Dictionary<string, string> { { "ProcessName", "Ship" } }, "ProcessId = 41");
            Assert.Equal("Ship", SQLiteDatabase.ExecuteScalar("SELECT ProcessName FROM tblProcess WHERE ProcessId = 41"));

            SQLiteDatabase.Delete("tblProcess", "ProcessId = 41");
            // When no row matches, ExecuteScalar is expected to return an empty string rather than
            // null.
            Assert.Equal(string.Empty, SQLiteDatabase.ExecuteScalar("SELECT ProcessName FROM tblProcess WHERE ProcessId = 41"));
            Assert.False(SQLiteDatabase.ExecuteNonQuery("INSERT INTO NoSuchTable VALUES (1)"));
        }
    }
}
