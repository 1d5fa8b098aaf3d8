/*
 * Tests that the program fetches configured test users from the site's replacement and caches them
 * across restarts.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using SpinlyzerData;
using Xunit;

namespace SpinlyzerData.Tests
{
    [Collection("program")]
    public class LookupTests
    {
        readonly Site site;
        public LookupTests(Site site) { this.site = site; }

        [Fact]
        public void StartLooksUpTestUsersOnTheSite()
        {
            TestEnv.NewWorkDir();
            using (Form1 form = TestEnv.Start(site, "testUser1=NoSuchPlayer", "testUser2=BigReg"))
            {
                // NewWorkDir sets the ru-RU culture, so chip totals are built with ToString("N0")
                // to match that culture's group separator.
                Assert.Equal(new object[] { "BigReg", "Reg", "4521", "24.5", "$15", "32.5%", "$12,340", "$0.42", "-1.2", "3.4", 1520.ToString("N0"), (-340).ToString("N0") },
                    defs.PlayersData.Rows[0].ItemArray);
                // testUser2's row comes before testUser1's, and a name the site does not know gets
                // eleven dashes after it.
                Assert.Equal(new object[] { "NoSuchPlayer" }.Concat(Enumerable.Repeat("-", 11)), defs.PlayersData.Rows[1].ItemArray);
                // Over 3000 games with chipEV of at least 20, and 30% rakeback or more, are coloured.
                DataGridView grid = TestEnv.Find<DataGridView>(form, "dataGridView1");
                // BigReg's 4521 games, 24.5 chipEV and 32.5% rakeback each pass their limit.
                foreach (int column in new[] { 2, 3, 5 }) Assert.Equal(Color.Aquamarine, grid.Rows[0].Cells[column].Style.BackColor);
                Assert.Contains("Authorizing @ Spinlyzer...", File.ReadAllText(defs.logFileName));
                form.Close();
            }
        }

        [Fact]
        public void CacheWrittenOnCloseServesTheNextStart()
        {
            TestEnv.NewWorkDir();
            string[] users = { "testUser1=BigReg", "testUser2=GrinderJoe", "testUser3=FishyFred" };
            using (Form1 form = TestEnv.Start(site, users))
            {
                // The site's "Subscr..." texts are kept as "-".
                Assert.Equal(new object[] { "FishyFred", "-", "312", "-", "$3", "-", "-$410", "-", "-", "-", "-230", "-75" },
                    defs.PlayersData.Rows[0].ItemArray);
                form.Close();
            }

            // A fresh BigReg row is marked to show that it is used without a request; GrinderJoe's Reg
            // row is made older than RegRenewDays.
            XDocument cache = XDocument.Load(defs.cacheFileName);
            // Single throws unless exactly one cached element has that name, so a duplicate cache
            // row also fails the test.
            XElement Row(string name) => cache.Root.Elements().Single(e => (string)e.Element("name") == name);
            Row("BigReg").Element("games").Value = "111";
            Row("GrinderJoe").Element("games").Value = "222";
            // Twenty days back is past the RegRenewDays=14 that Start writes into the config.
            Row("GrinderJoe").Element("Date").Value = XmlConvert.ToString(DateTime.Now.AddDays(-20), XmlDateTimeSerializationMode.RoundtripKind);
            cache.Save(defs.cacheFileName);

            // Only the state is reset, not the folder, so the edited cache file is still there for
            // the second start.
            TestEnv.ResetState();
            using (Form1 form = TestEnv.Start(site, users))
            {
                Assert.Equal("111", defs.PlayersData.Select("name='BigReg'")[0]["games"]);
                // 1873 is the site's figure, not the edited 222, so the stale Reg row was fetched
                // again.
                Assert.Equal("1873", defs.PlayersData.Select("name='GrinderJoe'")[0]["games"]);
                DataRow[] cached = defs.PlayersCache.Select("name='GrinderJoe'");
                // One GrinderJoe row remains and its date is recent, so the refetch replaced the
                // old cached row.
                Assert.True(DateTime.Now - (DateTime)Assert.Single(cached)["Date"] < TimeSpan.FromMinutes(1));
                form.Close();
            }
        }
    }
}
