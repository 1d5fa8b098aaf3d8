/*
 * Tests that an open client window becomes a table whose hand-history file names its players, and
 * that a failed read does not block later reads.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SpinlyzerData;
using Xunit;

namespace SpinlyzerData.Tests
{
    [Collection("program")]
    public class TableTests
    {
        readonly Site site;
        public TableTests(Site site) { this.site = site; }

        [Fact]
        public void OpenTableBringsItsPlayersAndClosingDropsThem()
        {
            string dir = TestEnv.NewWorkDir();
            // Start's config points PSHandHistoryPath at HH and names Hero, so the file sits in
            // HH/Hero and carries T plus the tournament number.
            File.WriteAllLines(Path.Combine(dir, "HH", "Hero", "HH20261213 T2345678901 No Limit Hold'em $1.txt"), new[] {
                "PokerStars Hand #200000000001: Tournament #2345678901, $0.98+$0.02 USD Hold'em No Limit - Level I (10/20)",
                "Table '2345678901 1' 3-max Seat #1 is the button",
                "Seat 1: Hero (500 in chips)", "Seat 2: BigReg (500 in chips)", "Seat 3: NewbieNick (500 in chips)" });
            using (Form1 form = TestEnv.Start(site))
            {
                // The stub client's window title holds "Tournament 2345678901", the number
                // UpdatePSTablesList pulls out with its regex.
                Process client = Process.Start(Path.Combine(Site.Repo, "stubs", "bin", "PokerStars"), "\"$1 Spin - Tournament 2345678901 Table 1 - Logged In as Hero\"");
                try
                {
                    // Two players, as Hero, the configured nickname, is left out; pumping lets the
                    // window's timer run.
                    TestEnv.PumpUntil(() => defs.currPlayers.Count == 2 && defs.PlayersData.Rows.Count == 2);
                    Assert.Equal("2345678901", Assert.Single(defs.PSTables).PSTableNum);
                    // NewbieNick comes first since currPlayers keeps the newest first.
                    Assert.Equal(new[] { "NewbieNick", "BigReg" }, defs.currPlayers.Select(p => p.Key));
                    Assert.Equal("4521", defs.PlayersData.Select("name='BigReg'")[0]["games"]);
                }
                finally { client.Kill(); }

                // Killing the client closes its window, so the next update drops the table and,
                // with it, its players.
                TestEnv.PumpUntil(() => defs.PSTables.Count == 0);
                Assert.Empty(defs.currPlayers);
                Assert.Equal(0, TestEnv.Find<DataGridView>(form, "dataGridView1").Rows.Count);
                form.Close();
            }
        }

        [Fact]
        public void TableReadFailureDoesNotStopLaterReads()
        {
            string heroDir = Path.Combine(TestEnv.NewWorkDir(), "HH", "Hero");
            // NewWorkDir made this folder, and removing it makes the first read fail.
            Directory.Delete(heroDir);
            var table = new PSTableData { PSTableNum = "2345678901" };
            using (Form1 form = TestEnv.Start(site))
            {
                // The client has not yet made the nickname's hand-history folder.
                Assert.Throws<DirectoryNotFoundException>(() => form.ReadPlayerNames(table));
                Directory.CreateDirectory(heroDir);
                File.WriteAllLines(Path.Combine(heroDir, "HH20261213 T2345678901 No Limit Hold'em $1.txt"), new[] { "Seat 1: Hero (500 in chips)", "Seat 2: BigReg (500 in chips)" });
                // Same form and table as the failed call, now with the folder present.
                form.ReadPlayerNames(table);
                Assert.Equal("BigReg", Assert.Single(defs.currPlayers).Key);
                form.Close();
            }
        }
    }
}
