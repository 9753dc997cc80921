/*
 * Loads three MARC text records into a new SQLite file in the temp folder through
 * clsqlite.DoSQLite, then checks DoSQLiteQuery. Each returned row holds a value, its count and the
 * numbers of the records it came from. Only the tags passed in are loaded. Querying a database
 * with no tables gives null, and LastError names MARC_FIELDS.
 */
using System;
using System.IO;
using cluster_api;
using Xunit;

namespace cluster_api.Tests
{
    public class ClsqliteTests
    {
        /// <summary>
        /// Records 1 and 2 share the 100 heading, the second behind a $6 linkage, so they form one
        /// group; the expected row drops that $6 and the final period.
        /// </summary>
        const string Records = "=LDR  00000nam  2200000 a 4500\n=100  1\\$aSmith, John.\n=245  10$aFirst.\n\n=LDR  00000nam  2200000 a 4500\n=100  1\\$6880-01$aSmith, John.\n=245  10$aSecond.\n\n=LDR  00000nam  2200000 a 4500\n=100  1\\$aDoe, Jane.\n=245  10$aThird.\n";

        static clsqlite Load(string[] fields)
        {
            string mrk = Path.GetTempFileName();
            File.WriteAllText(mrk, Records);
            var db = new clsqlite { global_connection_string = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db") };
            db.DoSQLite(mrk, fields);
            return db;
        }

        [Fact]
        public void DoSQLiteQuery_GroupsTheValuesWithTheirRecordNumbers()
        {
            string[] rows = Load(new[] { "all" }).DoSQLiteQuery(new[] { "100" });
            // Sorting makes the comparison independent of the order in which the query returns
            // rows.
            Array.Sort(rows);
            Assert.Equal(new[] { "$aDoe, Jane\t1\t3", "$aSmith, John\t2\t1,2" }, rows);
        }

        [Fact]
        public void DoSQLite_LoadsOnlyTheTagsGiven()
        {
            var db = Load(new[] { "245" });
            Assert.Equal(3, db.DoSQLiteQuery(new[] { "245" }).Length);
            Assert.Empty(db.DoSQLiteQuery(new[] { "100" }));
        }

        [Fact]
        public void DoSQLiteQuery_OnAnEmptyDatabase_GivesNullAndLastError()
        {
            var db = new clsqlite { global_connection_string = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db") };
            Assert.Null(db.DoSQLiteQuery(new[] { "100" }));
            Assert.Contains("MARC_FIELDS", db.LastError);
        }
    }
}
