using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SpinlyzerData;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SpinlyzerData.Tests
{
    // A fresh working folder and fresh program state for each test, as at the program's start.
    static class TestEnv
    {
        public static string NewWorkDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "spinlyzer-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);
            CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
            defs.Config.Clear();
            defs.PlayersData = new DataTable();
            defs.PlayersCache = new DataTable();
            defs.currPlayers.Clear();
            defs.PSTables.Clear();
            defs.addingPlayers = false;
            return dir;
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
