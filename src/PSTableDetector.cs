using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SpinlyzerData
{
    public static class PSTableDetector
    {
        // Brings defs.PSTables in line with the poker client's open tables: a new title is added with
        // the tournament number it names, a closed one removed, a known one keeps its namesGot.
        public static void UpdatePSTablesList()
        {
            Dictionary<nint, string> openTables = Form1.OpenWindowGetter.GetPSOpenTables();
            defs.PSTables.RemoveAll(t => !openTables.ContainsValue(t.PSTableName));
            foreach (string title in openTables.Values)
                if (!defs.PSTables.Exists(t => t.PSTableName == title))
                    defs.PSTables.Add(new PSTableData { PSTableName = title, PSTableNum = Regex.Match(title, @"Tournament (\d+)").Groups[1].Value });
        }
    }
}
