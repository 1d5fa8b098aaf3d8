/*
 * Watches open poker table windows, reads each table's hand-history file for the seated players'
 * names, gets each player's statistics from a remote site or from a local XML cache, and shows
 * them in a read-only grid. Form1_Load reads the config, logs in through the shared web client,
 * builds the columns of the grid table and the cache table, loads the cache file and starts a
 * one-second timer. Each tick drops players whose table has gone, then calls ReadPlayerNames for
 * tables whose names are not yet read, which calls LoadSpinlyzerData once per new player. Shared
 * state lives in static members of defs, and the cache is written back to disk when the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using System.Timers;
using System.IO;
using System.Collections.Specialized;

namespace SpinlyzerData
{
    public partial class Form1 : Form
    {
        #region GetParents
        /// <summary>
        /// Shape of the callback EnumWindows calls once per top-level window; returning true
        /// continues the enumeration and false stops it.
        /// </summary>
        public delegate bool EnumWindowsProc(nint hWnd, int lParam);

        [DllImport("USER32.DLL")]
        static extern bool EnumWindows(EnumWindowsProc enumFunc, int lParam);

        /// <summary>
        /// Copies at most nMaxCount - 1 characters plus a terminating null, so callers pass
        /// GetWindowTextLength + 1 to get the whole title.
        /// </summary>
        [DllImport("USER32.DLL")]
        static extern int GetWindowText(nint hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("USER32.DLL")]
        static extern int GetWindowTextLength(nint hWnd);

        [DllImport("USER32.DLL")]
        static extern bool IsWindowVisible(nint hWnd);

        /// <summary>
        /// Returns the desktop shell's window, which GetOpenWindowsFromPID skips explicitly.
        /// </summary>
        [DllImport("USER32.DLL")]
        static extern nint GetShellWindow();

        /// <summary>
        /// The return value is the thread id; the owning process id comes back through
        /// lpdwProcessId, and that is what the helpers below compare.
        /// </summary>
        [DllImport("USER32.DLL")]
        public static extern uint GetWindowThreadProcessId(nint hWnd, out uint lpdwProcessId);

        /// <summary>
        /// Writes the window's class name, truncated to nMaxCount - 1 characters, so comparisons
        /// only match names that fit in the buffer.
        /// </summary>
        [DllImport("USER32.DLL", CharSet = CharSet.Auto, SetLastError = true)]
        static extern int GetClassName(nint hWnd,
        StringBuilder lpClassName, int nMaxCount);
        [DllImport("USER32.DLL", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern nint GetParent(nint hWnd);

        [DllImport("USER32.DLL", ExactSpelling = true)]
        static extern nint GetAncestor(nint hwnd,
            uint gaflags);

        [DllImport("USER32.DLL")]
        public static extern nint FindWindowEx(nint hwndParent, nint hwndChildAfter, string lpszClass, string lpszWindow);
        /// <summary>
        /// Each helper runs one full EnumWindows pass over all top-level windows and collects the
        /// handles that pass its filters; every callback path returns true, so no filter ends the
        /// pass early.
        /// </summary>
        public static class OpenWindowGetter
        {
            /// <summary>
            /// Keeps every top-level window, hidden or untitled ones included (untitled gives an
            /// empty string); assignment through the indexer means a repeated handle would
            /// overwrite rather than throw.
            /// </summary>
            public static IDictionary<nint, string> GetOpenWindows()
            {
                var windows = new Dictionary<nint, string>();
                EnumWindows(delegate (nint hWnd, int lParam)
                {

                    int length = GetWindowTextLength(hWnd);
                    var sb = new StringBuilder(length);
                    GetWindowText(hWnd, sb, length + 1);

                    windows[hWnd] = sb.ToString();
                    return true;

                }, 0);

                return windows;
            }
            /// <summary>
            /// "#32768" is the system class name of popup menu windows; the 10-character buffer
            /// holds up to 9 characters, which is enough for that 6-character name.
            /// </summary>
            public static List<nint> GetAllOpenPopups()
            {
                var windows = new List<nint>();

                EnumWindows(delegate (nint hWnd, int lParam)
                {
                    var sb = new StringBuilder(10);
                    GetClassName(hWnd, sb, 10);
                    if (sb.ToString().Equals("#32768"))
                        windows.Add(hWnd);

                    return true;

                }, 0);

                return windows;
            }
            /// <summary>
            /// Collects visible, titled windows owned by processID, excluding the shell window; Add
            /// is used because one enumeration yields each handle once.
            /// </summary>
            public static Dictionary<nint, string> GetOpenWindowsFromPID(int processID)
            {
                nint hShellWindow = GetShellWindow();
                var dictWindows = new Dictionary<nint, string>();

                EnumWindows(delegate (nint hWnd, int lParam)
                {
                    if (hWnd == hShellWindow) return true;
                    if (!IsWindowVisible(hWnd)) return true;

                    int length = GetWindowTextLength(hWnd);
                    if (length == 0) return true;

                    uint windowPid;
                    GetWindowThreadProcessId(hWnd, out windowPid);
                    if (windowPid != processID) return true;

                    var sb = new StringBuilder(length);
                    GetWindowText(hWnd, sb, length + 1);
                    dictWindows.Add(hWnd, sb.ToString());
                    return true;

                }, 0);

                return dictWindows;
            }
            public static Dictionary<nint, string> GetPSOpenTables()
            {
                Process PSproc;
                var dictWindows = new Dictionary<nint, string>();

                // GetProcessesByName returns an empty array when nothing runs under that name, so
                // [0] throws and the catch returns an empty dictionary; with several matches only
                // the first is used.
                try { PSproc = Process.GetProcessesByName("PokerStars")[0]; }
                catch { return dictWindows; }

                EnumWindows(delegate (nint hWnd, int lParam)
                {
                    // Filters run cheapest first: visibility, title length, owner process, then
                    // class name.
                    if (!IsWindowVisible(hWnd)) return true;

                    int length = GetWindowTextLength(hWnd);
                    if (length == 0) return true;

                    uint windowPid;
                    GetWindowThreadProcessId(hWnd, out windowPid);
                    if (windowPid != PSproc.Id) return true;

                    var className = new StringBuilder(255);
                    GetClassName(hWnd, className, 255);
                    if (className.ToString() != "PokerStarsTableFrameClass") return true;

                    var sb = new StringBuilder(length);
                    GetWindowText(hWnd, sb, length + 1);

                    dictWindows.Add(hWnd, sb.ToString());
                    return true;

                }, 0);

                return dictWindows;
            }
            /// <summary>
            /// Same process and class filtering as GetPSOpenTables for another process name, but
            /// the value stored is the handle GetParent reports for the matched window rather than
            /// its title.
            /// </summary>
            public static Dictionary<nint, nint> GetOpenHUDs()
            {
                Process PSproc;
                var dictWindows = new Dictionary<nint, nint>();

                try { PSproc = Process.GetProcessesByName("PokerTrackerHud4")[0]; }
                catch { return dictWindows; } //no process found

                EnumWindows(delegate (nint hWnd, int lParam)
                {
                    if (!IsWindowVisible(hWnd)) return true;

                    int length = GetWindowTextLength(hWnd);
                    if (length == 0) return true;

                    uint windowPid;
                    GetWindowThreadProcessId(hWnd, out windowPid);
                    if (windowPid != PSproc.Id) return true;

                    var className = new StringBuilder(255);
                    GetClassName(hWnd, className, 255);
                    if (className.ToString() != "ptTableCoverClass") return true;

                    nint hParent = GetParent(hWnd);

                    dictWindows.Add(hWnd, hParent);
                    return true;

                }, 0);

                return dictWindows;
            }
        }

        /// <summary>
        /// Fills rect with the window's bounding box in screen coordinates.
        /// </summary>
        [DllImport("USER32.DLL")]
        public static extern nint GetWindowRect(nint hWnd, ref Rect rect);

        /// <summary>
        /// Field order must stay Left, Top, Right, Bottom, because the struct is marshaled
        /// sequentially as a Win32 RECT.
        /// </summary>
        public struct Rect
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
        #endregion GetParents

        #region Switch to window
        [DllImport("USER32.DLL")]
        static extern nint GetForegroundWindow();

        [DllImport("USER32.DLL")]
        public static extern bool SetForegroundWindow(nint hWnd);

        /// <summary>
        /// SendMessage waits until the target window has handled the message; PostMessage below
        /// only queues it and returns.
        /// </summary>
        [DllImport("USER32.DLL", SetLastError = true)]
        public static extern nint SendMessage(nint hWnd, int msg, int Param, int Param2);
        #endregion

        #region Post messages
        private const int WM_LBUTTONDOWN = 0x0201; //Left mousebutton down
        private const int WM_LBUTTONUP = 0x0202;   //Left mousebutton up
        private const int MK_LBUTTON = 0x0001;

        private const int MK_RBUTTON = 0x0002;

        /// <summary>
        /// Asks a popup menu window (class "#32768") for the handle of the menu it shows.
        /// </summary>
        private const int MN_GETHMENU = 0x01E1;

        private const int MF_BYPOSITION = 0x400;

        [DllImport("USER32.DLL", SetLastError = true)]
        public static extern int PostMessage(nint hWnd, int msg, int Param, int Param2);

        /// <summary>
        /// Injects input at system level, so a click lands on whatever window is under the cursor;
        /// dx and dy are only applied when MOUSEEVENTF_MOVE is among the flags.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern void mouse_event(int dwFlags, int dx, int dy, int cButtons, int dwExtraInfo);
        private const int MOUSEEVENTF_ABSOLUTE = 0x8000;
        private const int MOUSEEVENTF_LEFTDOWN = 0x0002;
        private const int MOUSEEVENTF_LEFTUP = 0x0004;
        private const int MOUSEEVENTF_MIDDLEDOWN = 0x0020;
        private const int MOUSEEVENTF_MIDDLEUP = 0x0040;
        private const int MOUSEEVENTF_MOVE = 0x0001;
        private const int MOUSEEVENTF_RIGHTDOWN = 0x0008;
        private const int MOUSEEVENTF_RIGHTUP = 0x0010;
        private const int MOUSEEVENTF_XDOWN = 0x0080;
        private const int MOUSEEVENTF_XUP = 0x0100;
        private const int MOUSEEVENTF_WHEEL = 0x0800;
        private const int MOUSEEVENTF_HWHEEL = 0x1000;

        /// <summary>
        /// Moves the cursor to the screen point first, because the down and up events carry no move
        /// flag and so take effect at the current cursor position; the target must be visible at
        /// that point.
        /// </summary>
        public static void MouseLeftClick(int X, int Y)
        {
            Cursor.Position = new Point(X, Y);
            mouse_event(MOUSEEVENTF_LEFTDOWN, Cursor.Position.X, Cursor.Position.Y, 0, 0);
            mouse_event(MOUSEEVENTF_LEFTUP, Cursor.Position.X, Cursor.Position.Y, 0, 0);
        }
        /// <summary>
        /// Right-button counterpart of MouseLeftClick, with the same reliance on the cursor
        /// position set first.
        /// </summary>
        public static void MouseRightClick(int X, int Y)
        {
            Cursor.Position = new Point(X, Y);
            mouse_event(MOUSEEVENTF_RIGHTDOWN, Cursor.Position.X, Cursor.Position.Y, 0, 0);
            mouse_event(MOUSEEVENTF_RIGHTUP, Cursor.Position.X, Cursor.Position.Y, 0, 0);
        }
        [DllImport("USER32.DLL")]
        private static extern nint GetMenu(nint hWnd);
        [DllImport("USER32.DLL")]
        private static extern int GetMenuItemCount(nint hMenu);
        /// <summary>
        /// With MF_BYPOSITION uIDItem is a zero-based position, otherwise a command id; the text is
        /// marshaled as an ANSI string into lpString.
        /// </summary>
        [DllImport("USER32.DLL")]
        private static extern int GetMenuString(nint hMenu, uint uIDItem, [Out][MarshalAs(UnmanagedType.LPStr)] StringBuilder lpString, int nMaxCount, uint uFlag);

        /// <summary>
        /// Combinable flags for the menu calls; MF_STRING is zero, so it cannot be detected by
        /// testing bits.
        /// </summary>
        [Flags]
        public enum MenuFlags : uint
        {
            MF_STRING = 0x0,
            MF_BYPOSITION = 0x400,
            MF_SEPARATOR = 0x800,
            MF_REMOVE = 0x1000,
            MF_POPUP = 0x10
        }
        /// <summary>
        /// Returns the command id of the item at position nPos; a submenu item gives 0xFFFFFFFF.
        /// </summary>
        [DllImport("USER32.DLL")]
        private static extern uint GetMenuItemID(nint hMenu, int nPos);

        /// <summary>
        /// Gives the item's rectangle in screen coordinates; hWnd is the window that owns the menu.
        /// </summary>
        [DllImport("USER32.DLL")]
        private static extern bool GetMenuItemRect(nint hWnd, nint hMenu, uint uItem, out Rect lprcItem);
        #endregion

        #region MouseMove
        public delegate bool Win32Callback(nint hwnd, nint lParam);

        [DllImport("user32.dll")]
        private static extern bool SetCursorPos(int x, int y);

        /// <summary>
        /// System.Drawing.Point is two ints X then Y, the same layout as a Win32 POINT, so it can
        /// be passed by value.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern nint WindowFromPoint(Point p);
        #endregion

        /// <summary>
        /// Only the designer controls are created here; data setup waits for the Load event.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
        }
        /// <summary>
        /// One client serves every request, so the login in Form1_Load and the later player
        /// searches go through the same instance.
        /// </summary>
        CookieAwareWebClient client = new CookieAwareWebClient();

        private void Form1_Load(object sender, EventArgs e)
        {
            // The designer title is replaced with the program name and version from defs.
            this.Text = "PPT: " + defs.programName + " (v " + defs.version + ")";
            // Must run before anything reads defs.Config; it may also end the process if required
            // keys are missing. save2Log checks the Debug key, so nothing is logged before this
            // call.
            LoadConfig();
            save2Log("Starting.");

            //Create Session
            string url = (defs.Config.ContainsKey("SPINLyzerURL") ? defs.Config["SPINLyzerURL"] : "https://spinlyzer.com") + "/Account/Login";

            // The base address ends in /Account/Login, but both relative paths used with this
            // client start with "/", so they resolve against the host root:
            // "/Player/Search?search=x" becomes the site root plus that path.
            client.BaseAddress = url;
            NameValueCollection nvc = new NameValueCollection();
            // These indexers throw on a missing key; LoadConfig has already ensured both keys
            // exist or exited.
            nvc.Add("Email", defs.Config["SPINLyzerLogin"]);
            nvc.Add("Password", defs.Config["SPINLyzerPassword"]);
            nvc.Add("RememberMe", "true");

            save2Log("Authorizing @ Spinlyzer...");
            // Posts the form fields URL-encoded; the response body is discarded.
            client.UploadValues("/Account/Login", "POST", nvc);
////////LOAD  Cache  
//***создать пустую таблицу для хранения данных
defs.PlayersCache.TableName = "SpinlyzerData";
// Column order matters: the grid uses column indexes 0 to 11, and the highlighting in
// LoadSpinlyzerData uses cells 2, 3 and 5 (games, chipEV, rakeback).
defs.PlayersData.Columns.Add("name", typeof(string));
defs.PlayersData.Columns.Add("reg", typeof(string));
defs.PlayersData.Columns.Add("games", typeof(string));
defs.PlayersData.Columns.Add("chipEV", typeof(string));
defs.PlayersData.Columns.Add("abi", typeof(string));
defs.PlayersData.Columns.Add("rakeback", typeof(string));
defs.PlayersData.Columns.Add("profit", typeof(string));
defs.PlayersData.Columns.Add("spinEV", typeof(string));
defs.PlayersData.Columns.Add("Regs cEV", typeof(string));
defs.PlayersData.Columns.Add("Non-Regs cEV", typeof(string));
defs.PlayersData.Columns.Add("Show CEV", typeof(string));
defs.PlayersData.Columns.Add("Non-Show Chips", typeof(string));

//***создать пустую таблицу для хранения КЭШа
defs.PlayersCache.TableName = "SpinlyzerDataCache";
// The cache repeats the twelve grid columns and adds Date, the time the row was fetched, which the
// expiry rules compare against; ReadXml maps file elements onto these column names.
defs.PlayersCache.Columns.Add("name", typeof(string));
defs.PlayersCache.Columns.Add("reg", typeof(string));
defs.PlayersCache.Columns.Add("games", typeof(string));
defs.PlayersCache.Columns.Add("chipEV", typeof(string));
defs.PlayersCache.Columns.Add("abi", typeof(string));
defs.PlayersCache.Columns.Add("rakeback", typeof(string));
defs.PlayersCache.Columns.Add("profit", typeof(string));
defs.PlayersCache.Columns.Add("spinEV", typeof(string));
defs.PlayersCache.Columns.Add("Regs cEV", typeof(string));
defs.PlayersCache.Columns.Add("Non-Regs cEV", typeof(string));
defs.PlayersCache.Columns.Add("Show CEV", typeof(string));
defs.PlayersCache.Columns.Add("Non-Show Chips", typeof(string));
defs.PlayersCache.Columns.Add("Date", typeof(DateTime));
            //***Чтение Cache     
            if (System.IO.File.Exists(defs.cacheFileName))
            {
                // The file is written with its schema on closing, so Date comes back typed as
                // DateTime for the expiry arithmetic.
                defs.PlayersCache.ReadXml(defs.cacheFileName);
                save2Log("Loaded cache file: " + defs.PlayersCache.Rows.Count.ToString() + " records.");
            }
            //заполнение сетки
            dataGridView1.DataSource = defs.PlayersData;
            // Widths are in pixels; the first column holds the nickname, and the second column's
            // header is left blank.
            dataGridView1.Columns[0].Width = 120;
            dataGridView1.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridView1.Columns[1].Width = 40;
            dataGridView1.Columns[1].HeaderText = "";
            dataGridView1.Columns[2].Width = 60;
            dataGridView1.Columns[3].Width = 60;
            dataGridView1.Columns[4].Width = 50;
            dataGridView1.Columns[5].Width = 60;
            dataGridView1.Columns[6].Width = 60;
            dataGridView1.Columns[7].Width = 60;
            dataGridView1.Columns[8].Width = 70;
            dataGridView1.Columns[9].Width = 70;
            dataGridView1.Columns[10].Width = 80;
            dataGridView1.Columns[11].Width = 80;
            // All twelve columns stay unsortable so the grid keeps the table's order, newest row
            // first, which the Rows[0] highlighting depends on.
            for (int i = 0; i < 12; i++) dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            // Every config key that contains "testUser" anywhere in its name loads the player
            // whose nickname is its value at startup.
            foreach (KeyValuePair<string, string> kvPair in defs.Config)
                if (kvPair.Key.Contains("testUser")) LoadSpinlyzerData(kvPair.Value);
            // Making the selection colours equal the normal colours hides any cell selection.
            dataGridView1.DefaultCellStyle.SelectionBackColor = dataGridView1.DefaultCellStyle.BackColor;
            dataGridView1.DefaultCellStyle.SelectionForeColor = dataGridView1.DefaultCellStyle.ForeColor;
            // A Windows Forms timer raises Tick on the UI thread, so the handler can touch the
            // grid directly; the network calls it triggers run on that thread too.
            timer1.Tick += new EventHandler(timer1_Tick);
            timer1.Interval = 1000;
            timer1.Start();

        }
        private void Form1_Closing(Object sender, FormClosingEventArgs e)
        {
            // Writes the whole cache with its schema so the next start can read the Date column
            // back as DateTime.
            defs.PlayersCache.WriteXml(defs.cacheFileName, true);
        }
        System.Windows.Forms.Timer timer1 = new System.Windows.Forms.Timer();
        /// <summary>
        /// Builds one grid row for newPlayer from the cache when its entry is still fresh,
        /// otherwise from the site's search page, inserts the row at the top, caches downloaded
        /// rows and colours notable cells.
        /// </summary>
        private void LoadSpinlyzerData(string newPlayer)
        {
            DateTime d1 = DateTime.Now;
            bool useCache = false;
            VillainData newVillain = new VillainData();
            DataRow dr = defs.PlayersData.NewRow();
            save2Log("Spinlyzing player: " + newPlayer);
            newVillain.Name = newPlayer;
            //Check if exists at cache
            DataRow[] playersCache = defs.PlayersCache.Select("name='" + newPlayer.Replace("'", "''") + "'");

            if (playersCache.Length == 1) //EXISTS
            {
                save2Log("Player '" + newPlayer + "' found in cache.");
                // The cached row is used unless an expiry rule below sets useCache back to false to
                // force a download.
                useCache = true;
                #region CheckExpire
                DataRow vRow = playersCache[0]; //select this row
                // Age of the cached row; the cast needs the Date column to hold a DateTime.
                TimeSpan span = d1 - (DateTime)vRow["Date"]; //Date diff
                //Expire Rules
                if (vRow["spinEV"].Equals("-") && vRow["chipEV"].Equals("-") && vRow["Regs cEV"].Equals("-") && vRow["Non-Regs cEV"].Equals("-") && span.TotalHours >= 1) { save2Log("Needs reload: low player data"); useCache = false; }
                // span.Days counts whole days, e.g. 2 days 23 hours gives 2, so with
                // RegRenewDays=3 a "Reg" row stays; "-" rows use FishRenewDays. The rule just
                // above reloads a row after one hour when all four EV fields are "-".
                if (vRow["reg"].Equals("Reg") && span.Days >= Convert.ToInt32(defs.Config["RegRenewDays"])) { save2Log("Needs reload: Reg > " + defs.Config["RegRenewDays"] + " days (" + span.Days.ToString() + ")"); useCache = false; }
                else
                if (vRow["reg"].Equals("-") && span.Days >= Convert.ToInt32(defs.Config["FishRenewDays"])) { save2Log("Needs reload: Fish > " + defs.Config["FishRenewDays"] + " days (" + span.Days.ToString() + ")"); useCache = false; }

                #endregion CheckExpire
                #region LoadFromCache
                // The casts need every column to hold a string; addVillain2Cache always fills all
                // of them.
                if (useCache)
                {
                    save2Log("Using '" + newPlayer + "' data from cache.");
                    newVillain.Reg = (string)vRow["reg"];
                    newVillain.Games = (string)vRow["games"];
                    newVillain.ABI = (string)vRow["abi"];
                    newVillain.Profit = (string)vRow["profit"];
                    newVillain.Rakeback = (string)vRow["rakeback"];
                    newVillain.spinEV = (string)vRow["spinEV"];
                    newVillain.chipEV = (string)vRow["chipEV"];
                    newVillain.RegscEV = (string)vRow["Regs cEV"];
                    newVillain.NonRegscEV = (string)vRow["Non-Regs cEV"];
                    newVillain.ShowCEV = (string)vRow["Show CEV"];
                    newVillain.NonSDChips = (string)vRow["Non-Show Chips"];
                }
                else { save2Log("Clearing player from cache."); vRow.Delete(); defs.PlayersCache.AcceptChanges(); }
                #endregion LoadFromCache
            }
            // Runs when there was no single cache hit or the hit expired; an expired row has
            // already been deleted and accepted, so the download adds a fresh row instead of a
            // second copy.
            if (!useCache)
            {
                #region GetFromInet
                string myData;
                //PHASE 1
                save2Log("Getting '" + newPlayer + "' Spinlyzer data:");
                save2Log("Request: " + Uri.EscapeDataString(newPlayer));
                // The nickname is URL-escaped, e.g. "a b" becomes "a%20b".
                myData = client.DownloadString("/Player/Search?search=" + Uri.EscapeDataString(newPlayer));
                //PHASE 2
                var doc1 = new HtmlAgilityPack.HtmlDocument();
                doc1.LoadHtml(myData);
                save2Log("Got user Spinlyzer data.");
                // The else binds to the inner if: statistics are parsed only when this callout
                // exists and its text is not the no-match message, so with no callout the fields
                // keep their VillainData defaults.
                HtmlNode node = doc1.DocumentNode.SelectSingleNode("//div[@class=\"bs-callout bs-callout-danger\"]");
                if (node != null) if (node.InnerText == "No players match your query.") save2Log("Spinlyzer data not found."); else
                        if (node != null)
                    {
                        // The badge marks the player as "Reg"; without it Reg keeps its default.
                        node = doc1.DocumentNode.SelectSingleNode("//span[@class=\"badge badge-danger media-middle\"]");
                        if (node != null) newVillain.Reg = "Reg"; //REG
                        // Each statistics block carries its label in the first p and its value in
                        // the first div, matched by exact label text; rakeback is accepted only
                        // when "%" appears after the first character, e.g. "31.5%".
                        HtmlNodeCollection table = doc1.DocumentNode.SelectNodes("//div[@class=\"col-md-12 col-sm-12 text-center\"]");
                        if (table != null)
                            foreach (HtmlNode row in table)
                                if (row != null)
                                {
                                    if (row.SelectSingleNode(".//p").InnerText == "Games") newVillain.Games = row.SelectSingleNode(".//div").InnerText; //Games
                                    if (row.SelectSingleNode(".//p").InnerText == "ABI") newVillain.ABI = row.SelectSingleNode(".//div").InnerText; //ABI
                                    if (row.SelectSingleNode(".//p").InnerText == "Profit") newVillain.Profit = row.SelectSingleNode(".//div").InnerText; //Profit
                                    if (row.SelectSingleNode(".//p").InnerText == "Spin EV") newVillain.spinEV = row.SelectSingleNode(".//div").InnerText; //spinEV
                                    if (row.SelectSingleNode(".//p").InnerText == "ChipEV") newVillain.chipEV = row.SelectSingleNode(".//div").InnerText; //chipEV
                                    if (row.SelectSingleNode(".//p").InnerText == "Rakeback" && row.SelectSingleNode(".//div").InnerText.IndexOf("%") > 0) newVillain.Rakeback = row.SelectSingleNode(".//div").InnerText; //SPINLyzer rakeback
                                    if (row.SelectSingleNode(".//p").InnerText == "vs RegsChipEV/hand") newVillain.RegscEV = row.SelectSingleNode(".//div").InnerText; //Regs cEV
                                    if (row.SelectSingleNode(".//p").InnerText == "vs Non-RegsChipEV/hand") newVillain.NonRegscEV = row.SelectSingleNode(".//div").InnerText; //Non-Regs cEV
                                }
                    }
                #region chipEV
                // Lazily captures the text between a "[" and the next "]".
                string strMatch = @"\[(.*?)\]";
                HtmlNode script = doc1.DocumentNode.SelectSingleNode("//script[contains(text(), '#chipsOverviewGraph')]");
                if (script != null)
                {
                    if (script.InnerText.Contains("'Showdown CEV'"))
                    {
                        // For a series text like 'Showdown CEV', data: [[0,0],[1,120],[2,-35]]
                        // this yields "[[0,0],[1,120],[2,-35]]"; the last regex match captures
                        // "2,-35", and the part after the comma, "-35", is the value kept.
                        string series = GetSubstringData(script.InnerText, "Showdown CEV", "[[", "]]");

                        MatchCollection strResult = Regex.Matches(series, strMatch);
                        newVillain.ShowCEV = strResult[strResult.Count - 1].Groups[1].ToString().Split(',')[1];
                        // Values longer than one character are reformatted with group separators,
                        // e.g. "1234" becomes "1,234" in a culture that groups with commas; single
                        // characters such as "-" stay as they are.
                        if (newVillain.ShowCEV.Length > 1) newVillain.ShowCEV = Convert.ToInt32(newVillain.ShowCEV).ToString("N0");
                    }
                    if (script.InnerText.Contains("'NonSD Chips'"))
                    {
                        string series = GetSubstringData(script.InnerText, "NonSD Chips", "[[", "]]");
                        MatchCollection strResult = Regex.Matches(series, strMatch);
                        // Same extraction as Showdown CEV: the second number of the last point in
                        // the series.
                        newVillain.NonSDChips = strResult[strResult.Count - 1].Groups[1].ToString().Split(',')[1];
                        if (newVillain.NonSDChips.Length > 1) newVillain.NonSDChips = Convert.ToInt32(newVillain.NonSDChips).ToString("N0");
                    }

                }
                #endregion chipEV
                #endregion GetFromInet
            }

            // Every column is a string, so the values are copied as they are.
            dr["name"] = newVillain.Name;
            dr["reg"] = newVillain.Reg;
            dr["games"] = newVillain.Games;
            dr["abi"] = newVillain.ABI;
            dr["profit"] = newVillain.Profit;
            // Text containing "Subscr" is replaced by "-" before the row is cached, so such
            // players later meet the one-hour low-data expiry rule.
            if (newVillain.spinEV.Contains("Subscr")) newVillain.spinEV = "-";
            if (newVillain.chipEV.Contains("Subscr")) newVillain.chipEV = "-";
            dr["spinEV"] = newVillain.spinEV;
            dr["chipEV"] = newVillain.chipEV;
            dr["rakeback"] = newVillain.Rakeback;
            if (newVillain.RegscEV.Contains("Subscr")) newVillain.RegscEV = "-";
            if (newVillain.NonRegscEV.Contains("Subscr")) newVillain.NonRegscEV = "-";
            dr["Regs cEV"] = newVillain.RegscEV;
            dr["Non-Regs cEV"] = newVillain.NonRegscEV;
            dr["Show CEV"] = newVillain.ShowCEV;
            dr["Non-Show Chips"] = newVillain.NonSDChips;
            save2Log("Adding row name = " + dr["name"] + " (newPlayer: " + newPlayer + ")");
            // Inserting at index 0 puts the newest player first, and since sorting is off, grid
            // row 0 is this row for the highlighting below.
            defs.PlayersData.Rows.InsertAt(dr, 0);
            //***Writing Cache
            if (!useCache) addVillain2Cache(dr);
            // "31.5%" becomes "31,5" before parsing, which reads as 31.5 under a culture with a
            // comma decimal separator; 31.5 >= 30 colours the rakeback cell.
            if (newVillain.Rakeback.Length > 1 && newVillain.Rakeback != "HIDDEN" && Convert.ToDouble(newVillain.Rakeback.Replace("%", string.Empty).Replace(".", ",")) >= 30) dataGridView1.Rows[0].Cells[5].Style.BackColor = Color.Aquamarine;

            // E.g. games "4500" and chipEV "22.4" colour both the games and chipEV cells; with
            // chipEV "-" and more than 3000 games only the games cell is coloured.
            if (newVillain.chipEV.Length > 1 && newVillain.Games.Length > 1 && newVillain.Games != "HIDDEN" && Convert.ToInt32(newVillain.Games) > 3000 && Convert.ToDouble(newVillain.chipEV.Replace(".", ",")) >= 20)
            {
                dataGridView1.Rows[0].Cells[2].Style.BackColor = Color.Aquamarine;
                dataGridView1.Rows[0].Cells[3].Style.BackColor = Color.Aquamarine;
            }
            else
            if (newVillain.chipEV == "-" && newVillain.Games.Length > 1 && newVillain.Games != "HIDDEN" && Convert.ToInt32(newVillain.Games) > 3000)
                dataGridView1.Rows[0].Cells[2].Style.BackColor = Color.Aquamarine;
            // Clears the current cell's selection so no cell looks selected after the insert.
            if (dataGridView1.CurrentCell != null) dataGridView1.CurrentCell.Selected = false;
        }
        /// <summary>
        /// Called only after a download, so Date records when the data was fetched; the caller
        /// passes the row it just filled, and all twelve values are copied.
        /// </summary>
        public static void addVillain2Cache(DataRow dr)
        {
            DataRow vCache = defs.PlayersCache.NewRow();
            vCache["name"] = dr["name"];
            vCache["reg"] = dr["reg"];
            vCache["games"] = dr["games"];
            vCache["abi"] = dr["abi"];
            vCache["profit"] = dr["profit"];
            vCache["rakeback"] = dr["rakeback"];
            vCache["spinEV"] = dr["spinEV"];
            vCache["chipEV"] = dr["chipEV"];
            vCache["Regs cEV"] = dr["Regs cEV"];
            vCache["Non-Regs cEV"] = dr["Non-Regs cEV"];
            vCache["Show CEV"] = dr["Show CEV"];
            vCache["Non-Show Chips"] = dr["Non-Show Chips"];
            vCache["Date"] = DateTime.Now;

            defs.PlayersCache.Rows.Add(vCache);
        }
        /// <summary>
        /// Takes the text after the first SubStr, then the span from the first firstSub to the
        /// first secondSub inclusive, e.g. "x [[1,2]] y" with "x", "[[" and "]]" gives "[[1,2]]";
        /// callers check that SubStr is present before calling.
        /// </summary>
        public static string GetSubstringData(string SourceStr, string SubStr, string firstSub, string secondSub)
        {
            string data = SourceStr.Substring(SourceStr.IndexOf(SubStr) + SubStr.Length);
            int lIndex = data.IndexOf(firstSub);
            int rIndex = data.IndexOf(secondSub);
            data = data.Substring(lIndex, rIndex - lIndex + secondSub.Length);
            return data;
        }

        /// <summary>
        /// Refreshes the table list, removes players whose table is gone, reads names for tables
        /// not yet read, and builds the debug text.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            PSTableDetector.UpdatePSTablesList();
            //check players to a table open
            ClearPlayersList();
            dataGridView1.Update();
            dataGridView1.Refresh();
            string s = "";
            // Tables with an empty number are skipped, as are tables whose names are already read
            // or while a read is still in progress.
            foreach (PSTableData t in defs.PSTables)
            {
                //IF NOT GOT NICKNAMES @ TABLE: HH file -> Load to list
                //exclude calling in the same time of the previous func. run
                if (!t.namesGot && !defs.addingPlayers && t.PSTableNum.Length > 0) ReadPlayerNames(t);
                s = s + t.PSTableNum + ": " + t.PSTableName + "\n";
            }

            // currPlayers holds nickname and table number pairs, newest first.
            foreach (KeyValuePair<string, string> kvp in defs.currPlayers)
                s = s + kvp.Key + " @ " + kvp.Value + "\n";

            UpdateDebugLabel(s);
        }
        /// <summary>
        /// Reads key=value lines, where the value is everything after the first "=" and lines
        /// starting with "#" or ";" are skipped; each other line must contain "=" and keys must be
        /// unique, or Substring or Add throws.
        /// </summary>
        private bool LoadConfig()
        {
            if (System.IO.File.Exists(defs.ConfigPath))
            {
                string[] lines = System.IO.File.ReadAllLines(defs.ConfigPath);
                foreach (string line in lines)
                {
                    if (line.Length > 0 && line[0] != '#' && line[0] != ';')
                    {
                        defs.Config.Add(line.Substring(0, line.IndexOf("=")), line.Substring(line.IndexOf("=") + 1));
                    }
                }
            }

            #region CheckConfig
            // Any missing required key opens the config dialog; cancelling it ends the process
            // with exit code -1, while OK writes defs.Config back to the file.
            if (!(defs.Config.ContainsKey("PSHandHistoryPath") && defs.Config.ContainsKey("MyNickName") && defs.Config.ContainsKey("Debug") &&
                                defs.Config.ContainsKey("FishRenewDays") && defs.Config.ContainsKey("RegRenewDays") &&
                                defs.Config.ContainsKey("SPINLyzerLogin") && defs.Config.ContainsKey("SPINLyzerPassword"))
                                )
            {

                ConfigForm myForm = new ConfigForm();
                DialogResult dlgResult = myForm.ShowDialog();
                if (dlgResult != DialogResult.OK)
                {
                    MessageBox.Show("Ошибка!  Конфиг должен быть полностью заполнен!", "ERROR!");
                    Environment.Exit(-1);
                }
                else SaveConfig();
            }
            #endregion CheckConfig

            return true;
        }
        /// <summary>
        /// Rewrites the whole file from defs.Config, so comment lines from the original file are
        /// not kept.
        /// </summary>
        private bool SaveConfig()
        {
            save2Log("Saving config.");
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(defs.ConfigPath))
            {
                foreach (KeyValuePair<string, string> kvp in defs.Config) writer.WriteLine(kvp.Key + "=" + kvp.Value);
            }
            return true;
        }
        /// <summary>
        /// Appends one line stamped to the minute, only when Debug is exactly "true"
        /// (case-sensitive); the file is opened and closed on every call.
        /// </summary>
        public static void save2Log(string logString)
        {
            string ret = "";
            if (defs.Config.TryGetValue("Debug", out ret))  //Debug true or not
            {
                if (ret == "true")
                {
                    TextWriter txt = new StreamWriter(defs.logFileName, true);
                    txt.WriteLine("[{0}] {1}", DateTime.Now.ToString("yyyy/MM/dd HH:mm"), logString);
                    txt.Close();
                }
            }
        }
        /// <summary>
        /// The label is only changed in debug mode; otherwise it keeps its empty designer text.
        /// </summary>
        public void UpdateDebugLabel(string debugString)
        {
            string ret = "";
            if (defs.Config.TryGetValue("Debug", out ret))  //Debug true or not
            {
                if (ret == "true")
                {
                    label_Debug.Text = debugString;
                }
            }
        }
        /// <summary>
        /// Finds the first file matching *T&lt;table number&gt;*.txt in the hand-history folder
        /// under the player's own nickname, reads seat lines from its first seven lines, and loads
        /// each new opponent.
        /// </summary>
        public void ReadPlayerNames(PSTableData table)
        {
            if (defs.addingPlayers) return;
            // The flag stops nested or overlapping reads, and the finally clears it even when
            // reading or a download throws.
            defs.addingPlayers = true;
            try
            {
                save2Log("Finding table #" + table.PSTableNum);
                string[] pathStrings = Directory.GetFiles(defs.Config["PSHandHistoryPath"] + @"\" + defs.Config["MyNickName"] + @"\", "*T" + table.PSTableNum + "*.txt");
                if (pathStrings.Length > 0)
                {
                    save2Log("Found HH file: " + pathStrings[0] + ", loading...");
                    int addedCnt = 0;
                    using (StreamReader sr = File.OpenText(pathStrings[0]))
                    {
                        for (int i = 0; i < 7; i++)
                        {
                            string s = String.Empty;
                            if ((s = sr.ReadLine()) != null)
                            {
                                if (s.IndexOf("Seat ") == 0)
                                {
                                    // "Seat 1: " is 8 characters, so for "Seat 1: abc (500 in
                                    // chips)" IndexOf("(500") is 12 and the length is 12 - 9 = 3,
                                    // giving "abc"; each seat line must have a one-digit seat and
                                    // contain "(500".
                                    string pNick = s.Substring(8, s.IndexOf("(500") - 9); //Seat 1: nickname (500 in chips)
                                    //проверка:  1. не равно заданному нику  2. не назначен в списке текущих игроков
                                    var currLists = defs.currPlayers.Select(kvp => kvp.Key).ToList();
                                    // Skips the user's own nickname and anyone already listed at
                                    // any table.
                                    if (pNick != defs.Config["MyNickName"] && !currLists.Contains(pNick))
                                    {
                                        //Add to CURRENT BOARD PLAYERS LIST
                                        save2Log("Got new player: " + pNick + " on " + table.PSTableNum);
                                        defs.currPlayers.Insert(0, new KeyValuePair<string, string>(pNick, table.PSTableNum));
                                        LoadSpinlyzerData(pNick);
                                        addedCnt++;
                                    }
                                }
                            }
                        }
                        if (addedCnt > 0)
                        {
                            save2Log("Added " + addedCnt.ToString() + " players.");
                            // Marked done only when at least one player was added, so a table with
                            // nobody new is scanned again on the next tick.
                            table.namesGot = true; //we got names for all players when playing
                        }
                        else
                        {
                            save2Log("No players added.");
                        }

                    }
                }
            }
            finally
            {
                defs.addingPlayers = false;
            }
        }
        /// <summary>
        /// Walks currPlayers backwards so RemoveAt does not shift entries still to be visited; the
        /// inner loop ends with j == 0 only when no open table has the player's table number.
        /// </summary>
        public void ClearPlayersList()
        {
            if (defs.currPlayers.Count > 0)
            {
                for (int i = defs.currPlayers.Count; i != 0; i--)
                {
                    int j = defs.PSTables.Count;
                    for (; j != 0; j--)
                    {
                        if (defs.currPlayers[i - 1].Value == defs.PSTables[j - 1].PSTableNum) break;
                    }
                    if (j == 0)
                    {
                        string pName = defs.currPlayers[i - 1].Key;
                        DataRow[] dr = defs.PlayersData.Select("name='" + pName.Replace("'", "''") + "'");
                        if (dr.Length > 0)
                        {
                            save2Log("Deleting from grid (" + defs.PlayersData.Rows.IndexOf(dr[0]).ToString() + ":" + pName  +")");
                            // The rows in PlayersData are never accepted, so Delete removes the
                            // row from the table and the grid at once.
                            dr[0].Delete();
                            save2Log("Deleting from list: " + defs.currPlayers[i - 1].Key + " @ " + defs.currPlayers[i - 1].Value);
                            defs.currPlayers.RemoveAt(i - 1);
                        }
                        else  save2Log("ERROR: could not find @ grid: pName=" + pName);
                    }
                }
            }
        }
        /// <summary>
        /// Warns that a restart is needed, because settings are only read at startup, then saves
        /// the config if the dialog returns OK.
        /// </summary>
        private void button_Config_Click(object sender, EventArgs e)
        {
            MessageBox.Show("После изменения конфигурации перезапустите программу!");

            ConfigForm myForm = new ConfigForm();
            DialogResult dlgResult = myForm.ShowDialog();
            if (dlgResult == DialogResult.OK) SaveConfig();
        }
    }
}
