/*
 * Holds the config, player tables, open tables and file names as static fields, so every form and
 * test reads and changes one shared state.
 */
using System.Collections.Generic;
using System.Data;

namespace SpinlyzerData
{
    // Program-wide settings and state.
    public static class defs
    {
        public static string programName = "Spinlyzer Analyzer";
        public static string version = "1.0";
        public static Dictionary<string, string> Config = new Dictionary<string, string>();
        public static DataTable PlayersData = new DataTable();
        public static DataTable PlayersCache = new DataTable();
        /// <summary>
        /// These file names are relative, so they resolve against the current directory, which each
        /// test moves to a fresh folder.
        /// </summary>
        public static string ConfigPath = "SpinlyzerData.cfg";
        public static string cacheFileName = "SpinlyzerDataCache.xml";
        public static string logFileName = "SpinlyzerData.log";
        // Player name and table number, newest first.
        public static List<KeyValuePair<string, string>> currPlayers = new List<KeyValuePair<string, string>>();
        public static List<PSTableData> PSTables = new List<PSTableData>();
        public static bool addingPlayers = false;
    }
}
