/*
 * Checks that ExecuteSQL accepts the Jet form "delete * from" and returns false for a failing
 * statement, logging it.
 */
using System;
using System.IO;
using dbutil;
using Xunit;

namespace jalveto.Tests
{
    public class DbutilTests
    {
        [Fact]
        public void FailingStatementGivesFalseAndLogsDatedLineWithCode()
        {
            using (Harness h = new Harness(StartTests.Price))
            {
                OleDBConnector conn = h.Get<AppKit>("appkit").OleDBConnector;
                Assert.True(conn.ExecuteSQL("delete * from OrderTbl"));
                Assert.False(conn.ExecuteSQL("insert into NoSuchTable values (1)"));
                // Harness made its folder current, so the relative error.log lands there; its
                // first line holds today's date, code 8001 and the table's name.
                string line = File.ReadAllLines(Path.Combine(h.Dir, "error.log"))[0];
                Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd"), line);
                Assert.Contains(" 8001 ", line);
                Assert.Contains("NoSuchTable", line);
            }
        }
    }
}
