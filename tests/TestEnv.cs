using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using SpinlyzerData;
using Xunit;

namespace SpinlyzerData.Tests
{
    // All tests share the program's static state and the site's replacement, so they run one at a time.
    [CollectionDefinition("program")]
    public class ProgramCollection : ICollectionFixture<Site> { }

    // The stats site's replacement from stubs/, on a free port of 127.0.0.1.
    public class Site : IDisposable
    {
        public static readonly string Repo = FindRepo(AppDomain.CurrentDomain.BaseDirectory);
        public readonly string Url;
        readonly Process process;

        public Site()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string dll = Path.Combine(Repo, "stubs", "SiteStub", "bin", "Debug", "net10.0", "SiteStub.dll");
            process = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" " + port + " \"" + Path.Combine(Repo, "stubs", "players.tsv") + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
            process.StandardOutput.ReadLine();
            Url = "http://127.0.0.1:" + port;
        }

        public void Dispose() => process.Kill();

        static string FindRepo(string dir) => Directory.Exists(Path.Combine(dir, "stubs")) ? dir : FindRepo(Path.GetDirectoryName(dir.TrimEnd('/')));
    }

    // A fresh working folder and fresh program state for each test, as at the program's start.
    static class TestEnv
    {
        public static string NewWorkDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "spinlyzer-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "HH", "Hero"));
            Directory.SetCurrentDirectory(dir);
            CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
            ResetState();
            return dir;
        }

        public static void ResetState()
        {
            defs.Config.Clear();
            defs.PlayersData = new DataTable();
            defs.PlayersCache = new DataTable();
            defs.currPlayers.Clear();
            defs.PSTables.Clear();
            defs.addingPlayers = false;
        }

        // Writes a full config pointing at the site's replacement, then starts the program's window.
        public static Form1 Start(Site site, params string[] extraLines)
        {
            File.WriteAllLines(defs.ConfigPath, new[] {
                "# test config", "PSHandHistoryPath=" + Path.GetFullPath("HH"), "MyNickName=Hero", "Debug=true",
                "FishRenewDays=1", "RegRenewDays=14", "SPINLyzerLogin=me@example.org", "SPINLyzerPassword=secret",
                "SPINLyzerURL=" + site.Url });
            File.AppendAllLines(defs.ConfigPath, extraLines);
            var form = new Form1();
            // The program ends with its window, and its timer with it; here the next test goes on.
            form.FormClosed += (sender, e) => ((Timer)typeof(Form1).GetField("timer1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Stop();
            form.Show();
            return form;
        }

        // Runs the window's message loop, with its timer, until done() holds or 15 seconds pass.
        public static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Assert.True(done());
        }

        public static object CallPrivate(object target, string method)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, null);
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }
    }
}
