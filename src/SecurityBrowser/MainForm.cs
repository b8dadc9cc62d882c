/*
 * Runs a tabbed browser window in which each tab item holds one WebView2 control, and a BrowserTab
 * record for that tab is kept in the item's Tag. The constructor reads the local Data.bin server
 * list to build the Home drop-down and pick the start page. It also derives a default zoom from a
 * registry zoom value and the screen DPI, and obtains a hardware-based key that ProcessWebpage
 * sends as a request header on http and https navigations. Load checks for the WebView2 runtime
 * and a .NET registry entry before the first tab opens. Zoom changes go to the tab's control and
 * back to the registry. A one-second timer, restarted after a new tab's first navigation, removes
 * tabs whose browser is gone and returns focus to the tab that opened them. On close, the selected
 * tab's original URL is marked as the active entry in Data.bin.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using FarsiLibrary.Win;

using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

using Microsoft.Win32;

using App_CommonLib;
using System.Net;

namespace CalneRen
{
    /// <summary>
    /// Main window; the constructor stores itself in the static Instance and builds all state, so
    /// only one instance is expected to be live at a time.
    /// </summary>
    class MainForm : Form
    {
        #region Process
        //process
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        /// <summary>
        /// Declared for trimming the working set with explicit limits; the shown code trims through
        /// EmptyWorkingSet instead.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        internal static extern bool SetProcessWorkingSetSize(IntPtr pProcess,
           int dwMinimumWorkingSetSize, int dwMaximumWorkingSetSize);

        /// <summary>
        /// Returns a pseudo-handle for this process, which EmptyWorkingSet accepts and which needs
        /// no closing.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr GetCurrentProcess();

        /// <summary>
        /// Called from timer2_Tick to push this process's pages out of physical memory.
        /// </summary>
        [DllImport("psapi.dll")]
        public static extern bool EmptyWorkingSet(IntPtr hProcess);
        #endregion

        #region Branding Variables

        /// <summary>
        /// Static, so every MainForm shares these values; HomepageURL below is overwritten at
        /// runtime by Cmd_CreateMenuStrip and Cmd_ShowFrmSetting.
        /// </summary>
        public static string Branding = "DORROZO Security Browser";
        public static string UserAgent = "Mozilla/5.0 (Windows NT 6.1; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/57.0.2987.110 Safari/537.36";
        public static string HomepageURL = "https://tools.company.example:8008/qams2018/login_page.php";
        /// <summary>
        /// AddNew_IEBrowser substitutes this when it is handed an empty URL, and IsBlank treats
        /// this value as a blank page.
        /// </summary>
        public static string NewTabURL = "about:blank";
        public static string DownloadsURL = "CalneRen://storage/downloads.html";
        public static string FileNotFoundURL = "CalneRen://storage/errors/notFound.html";
        public static string CannotConnectURL = "CalneRen://storage/errors/cannotConnect.html";
        public static string SearchURL = "https://www.google.com/#q=";

        #endregion

        #region DPI and Zoom support

        /// <summary>
        /// Registry zoom units for 100 %: the constructor divides by it and setZoomCurrentValue
        /// multiplies by it, so 125000 at 96 DPI maps to 125 %.
        /// </summary>
        const long ZOOM_KEY_VALUE_DEFAULT = 100000;
        const string ZOOM_KEY_NAME = @"HKEY_CURRENT_USER\Software\Microsoft\Internet Explorer\Zoom";
        const string ZOOM_KEY_VALUE_NAME = @"ZoomFactor";

        /// <summary>
        /// Read only by getSystemDpiValue; the constructor takes the DPI from the form's Graphics
        /// object instead.
        /// </summary>
        const string DPI_KEY_NAME = @"HKEY_CURRENT_USER\Control Panel\Desktop";
        const string DPI_KEY_VALUE_NAME = @"LogPixels";

        /// <summary>
        /// Baseline DPI at which dblSystemScale equals 1.
        /// </summary>
        const int DPI_KEY_VALUE_DEFAULT = 96;

        /// <summary>
        /// Screen DPI divided by 96, for example 144 / 96 = 1.5; it stays 0 until the constructor
        /// sets it, and setZoomCurrentValue divides by it.
        /// </summary>
        private double dblSystemScale = 0;

        #endregion

        /// <summary>
        /// A tab whose browser is disposed is removed by fn_CloseEmptyTab only after its ScanCount
        /// passes this value, that is, on the fourth scan that sees it.
        /// </summary>
        private const int SCAN_MAX = 3;

        /// <summary>
        /// Cleared by OnTabsChanged when its item is removed.
        /// </summary>
        private FATabStripItem downloadsStrip;
        private string currentFullURL;
        /// <summary>
        /// Set by InitAppIcon from Load; GetResourceStream reads resources through it.
        /// </summary>
        public static Assembly assembly = null;
        /// <summary>
        /// Set when a tab is opened or rebuilt; the next NavigationCompleted or DocumentCompleted
        /// clears it and restarts timerScanTab with a zero tick count.
        /// </summary>
        private bool bOpenTab = false;
        /// <summary>
        /// Server list loaded from Data.bin by Cmd_CreateMenuStrip; myToolStripMenuItem_Click uses
        /// the number parsed from a menu item's Name as a position in this list.
        /// </summary>
        private ServerList_Obj m_lstServer;
        int timerTickCount = 0;

        /// <summary>
        /// ZoomIn stops stepping up once a tab reaches this level, and the constructor clamps the
        /// registry-derived default to it.
        /// </summary>
        private const int maxZoomLevel = 400; // %
        /// <summary>
        /// ZoomOut stops stepping down once a tab reaches this level, and the constructor clamps
        /// the default up to it.
        /// </summary>
        private const int minZoomLevel = 50; // %
        private const int ZoomStep = 5;
        /// <summary>
        /// Zoom percent worked out once in the constructor from the registry and the DPI scale.
        /// </summary>
        private int defaultZoomLevel;
        /// <summary>
        /// Every new tab copies this into BrowserTab.ZoomLevel; setZoomCurrentValue updates it
        /// whenever a tab is zoomed.
        /// </summary>
        private int currentZoomLevel;

        AppSetting m_settings;

        /// <summary>
        /// Chosen by Cmd_CreateMenuStrip through its out parameter and by a Home menu click.
        /// </summary>
        public BrowserBase m_BrowserBase = BrowserBase.Chrome;
        public bool WebSecurity = true;
        public bool CrossDomainSecurity = true;
        public bool WebGL = true;

        /// <summary>
        /// Position of the tab to select after a close; -1 means none. OnTabClosing and
        /// fn_CloseEmptyTab set it, and OnTabClosed and timerScanTab_Tick consume it and reset it.
        /// </summary>
        private int returnIndex = -1;

        public MainForm()
        {
            // Set before InitializeComponent so that any code reaching MainForm.Instance during
            // setup finds this form.
            Instance = this;
            InitializeComponent();
            MyTabStrip.AutoScaleMode = AutoScaleMode.Dpi;
            // Loads dblIE_ChromeRatio from Data.bin before anything else reads it.
            fnc_Load_SettingKey();
            // The filter sees every message in the application's loop and forwards Ctrl+wheel to
            // this form, which then zooms through MainForm_OnMouseWheel.
            Application.AddMessageFilter(new MouseWheelMessageFilter(this));

            // DpiX is a float, so the division is not integral; at 120 DPI the scale is 1.25.
            dblSystemScale = this.CreateGraphics().DpiX / DPI_KEY_VALUE_DEFAULT;
            // Registry value times DPI scale, as a percent: 100000 × 1.25 × 100 / 100000 = 125; a
            // value of 300000 at 1.5 gives 450, which the clamp below cuts to 400.
            defaultZoomLevel = (int)(getZoomRegValue() * dblSystemScale * 100d / ZOOM_KEY_VALUE_DEFAULT);
            if (defaultZoomLevel > maxZoomLevel)
                defaultZoomLevel = maxZoomLevel;
            else if (defaultZoomLevel < minZoomLevel)
                defaultZoomLevel = minZoomLevel;
            currentZoomLevel = defaultZoomLevel;

            try
            {
                // The key is built from hardware data; on failure the error text becomes the key
                // so that the header and the copy and e-mail menu items still have a value.
                CommonVar.m_UID = HardwareInfo.Create_UID();
            }
            catch (Exception ex)
            {
                CommonVar.m_UID = "!!! ERROR: " + ex.Message;
                Ghi_Log("ERROR", "MainForm: " + ex.Message);
            }

            m_settings = AppSetting.getSetting();
            // The return value is the number of site entries shown in the Home menu; zero means
            // none are set up, so the password-guarded settings dialog opens at once.
            if (Cmd_CreateMenuStrip(m_bWithSettingMenu, out m_BrowserBase) == 0)
            {
                Cmd_ShowFrmSetting();
            }
        }

        /// <summary>
        /// async void, so the caller in MainForm_Load does not wait; the app exits after the
        /// download whether or not the installer was started.
        /// </summary>
        private async void DownloadWebview2RuntimeAsync()
        {
            using (WebClient webClient = new WebClient())
            {
                bool isDownload = false;
                string MicrosoftEdgeWebview2Setup = Path.Combine(Application.StartupPath, "MicrosoftEdgeWebview2Setup.exe");
                // Sets TLS 1.2 for every later ServicePointManager connection in the process, not
                // only this download.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // The flag is set only through DownloadFileCompleted, so the installer starts only
                // when that event fired before the await resumed.
                webClient.DownloadFileCompleted += (s, e) =>
                {
                    isDownload = true;
                };
                await webClient.DownloadFileTaskAsync("https://go.microsoft.com/fwlink/p/?LinkId=2124703", MicrosoftEdgeWebview2Setup);
                if (isDownload)
                {
                    Process.Start(MicrosoftEdgeWebview2Setup);
                }
                // Exits after the attempt even when the installer was not launched.
                Application.Exit();
            }
        }

        /// <summary>
        /// Startup order matters: the runtime check and the .NET check return early, so no tab is
        /// created unless both pass.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The call is made only for its exception: it throws
                // WebView2RuntimeNotFoundException when no WebView2 runtime is installed.
                CoreWebView2Environment.GetAvailableBrowserVersionString(null);
            }
            catch (WebView2RuntimeNotFoundException)
            {
                if (MessageBox.Show("Couldn't find Webview2 Runtime installation! Do you want to install?\nWebview2 Runtimeのインストルが見つかりませんでした。インストールを実施してよろしいでしょうか。", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DownloadWebview2RuntimeAsync();
                }
                else
                {
                    Application.Exit();
                }
                // Returns in both branches, so no WebView2 tab is built while the installer
                // downloads or while the app exits.
                return;
            }

            // Looks in the 32-bit registry view; a missing Full key or a missing Release value is
            // treated as no .NET Framework 4.5 or later, because that value first appeared with
            // 4.5.
            using (RegistryKey ndpKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full\\"))
            {
                if (ndpKey == null || ndpKey.GetValue("Release") == null)
                {
                    MessageBox.Show("Couldn't find .NET Framework 4.5 or later installation!\nPlease consider to install .NET Framework 4.5 or later:\nhttps://dotnet.microsoft.com/en-us/download/dotnet-framework", ".NET Framework 4.5 or later NOT found", MessageBoxButtons.OK);
                    return;
                }
            }

            // Resources must be set up before tooltips and the first tab, since GetResourceStream
            // depends on the assembly field.
            InitAppIcon();
            InitTooltips(this.Controls);
            // The first page goes into the designer-made tabStrip1 item rather than a new one,
            // using the HomepageURL the constructor already picked.
            AddNew_IEBrowser(tabStrip1, HomepageURL);
        }

        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            // Leaves 240 pixels for the other toolbar items; a 1301-pixel-wide form gives an
            // address box 1061 pixels wide.
            int width = this.Width - 240;
            toolStripTxtAddress.Size = new Size(width, 46);
        }

        /// <summary>
        /// User closes and Application.Exit run the save-and-dispose path; a Windows shutdown
        /// passes without it, and every other reason is cancelled.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.ApplicationExitCall)
            {
                try
                {
                    BrowserTab curTab = (BrowserTab)MyTabStrip.SelectedItem.Tag;
                    if (curTab != null)
                    {
                        // Cleared after a Yes, so a second FormClosing, for example the one
                        // Application.Exit raises, closes without asking again.
                        if (bShowCloseConfirm)
                        {
                            if (MessageBox.Show("Do you really want to close?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                            {
                                e.Cancel = true;
                                return;
                            }
                            bShowCloseConfirm = false;
                        }
                        // Writes the selected tab's original URL into Data.bin as the active
                        // entry, which the next start's Cmd_CreateMenuStrip uses as the home page.
                        fn_Active_ServerSetting(curTab.OrigURL.ToString());
                    }

                    // Disposes the first child control of each tab item, which AddNew_IEBrowser
                    // makes the WebView2.
                    foreach (FATabStripItem item in MyTabStrip.Items)
                    {
                        if (item.Controls.Count > 0)
                            item.Controls[0].Dispose();
                    }
                }
                catch (Exception ex)
                {
                    Ghi_Log("ERROR", "MainForm_FormClosing (1): " + ex.Message);
                }
            }
            else if (e.CloseReason != CloseReason.WindowsShutDown)
            {
                // Reasons such as TaskManagerClosing or MdiFormClosing are refused here.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// A missing value gives the 100000 default; a missing key makes GetValue return null,
        /// which Convert.ToInt64 turns into 0, and the constructor then clamps the resulting zoom
        /// up to 50.
        /// </summary>
        private long getZoomRegValue()
        {
            try
            {
                // Convert.ToInt64 accepts the boxed DWORD as well as other numeric or string forms
                // of the value.
                return Convert.ToInt64(Registry.GetValue(ZOOM_KEY_NAME, ZOOM_KEY_VALUE_NAME, ZOOM_KEY_VALUE_DEFAULT));
            }
            catch
            {
                return ZOOM_KEY_VALUE_DEFAULT;
            }
        }

        /// <summary>
        /// A missing value yields 0 on the first read, so the second read, with 96 as default,
        /// returns 96; a missing key or a non-integer value throws on the cast and also gives 96.
        /// </summary>
        private int getSystemDpiValue()
        {
            try
            {
                int iResult = (int)Registry.GetValue(DPI_KEY_NAME, DPI_KEY_VALUE_NAME, 0);
                if (iResult == 0)
                    iResult = (int)Registry.GetValue(DPI_KEY_NAME, DPI_KEY_VALUE_NAME, DPI_KEY_VALUE_DEFAULT);
                return iResult;
            }
            catch
            {
                return DPI_KEY_VALUE_DEFAULT;
            }
        }

        /// <summary>
        /// Writes the zoom as a DWORD; any registry error is swallowed, so the in-memory level
        /// stays current even if the write fails.
        /// </summary>
        private void setZoomRegValue(long val)
        {
            try
            {
                Registry.SetValue(ZOOM_KEY_NAME, ZOOM_KEY_VALUE_NAME, val, RegistryValueKind.DWord);
            }
            catch { }
        }

        /// <summary>
        /// Inverse of the constructor's formula: 125 % at scale 1.25 gives 125 × 100000 / 100 =
        /// 125000 in long arithmetic, then / 1.25 = 100000 stored.
        /// </summary>
        private void setZoomCurrentValue(int val)
        {
            this.currentZoomLevel = val;
            setZoomRegValue((long)(val * ZOOM_KEY_VALUE_DEFAULT / 100 / dblSystemScale));
        }

        #region Handler
        #region Img bm_icon.
        /// <summary>
        /// Only stores the executing assembly; GetResourceStream needs this to run first.
        /// </summary>
        private void InitAppIcon()
        {
            assembly = System.Reflection.Assembly.GetAssembly(typeof(MainForm));
        }

        /// <summary>
        /// Resource names are built as CalneRen.Resources. plus the file name; the method returns
        /// null when the resource is absent or when assembly is still null, since that exception is
        /// caught and logged.
        /// </summary>
        public Stream GetResourceStream(string filename, bool withNamespace = true)
        {
            try
            {
                return assembly.GetManifestResourceStream("CalneRen.Resources." + filename);
            }
            catch (Exception ex)
            {
                Ghi_Log("ERROR", string.Format("GetResourceStream: {0}", ex.Message));
            }

            return null;
        }

        /// <summary>
        /// Only Button controls with a Tag get a tooltip, whose text is the Tag; the method
        /// recurses into Panels and no other containers.
        /// </summary>
        public void InitTooltips(Control.ControlCollection parent)
        {
            foreach (Control c in parent)
            {
                Button b = c as Button;
                if (b != null && b.Tag != null)
                {
                    ToolTip t = new ToolTip();
                    // ReshowDelay and InitialDelay both get 200 ms.
                    t.ReshowDelay = t.InitialDelay = 200;
                    t.ShowAlways = true;
                    t.SetToolTip(b, b.Tag.ToString());
                }

                Panel c2 = c as Panel;
                if (c2 != null)
                    InitTooltips(c2.Controls);
            }
        }
        #endregion

        #region IE Document Event
        /// <summary>
        /// Pumps pending window messages while a document is stopping.
        /// </summary>
        private void DocStop(object sender, HtmlElementEventArgs e)
        {
            Application.DoEvents();
        }

        private void IEDocument_ContextMenuShowing(object sender, System.Windows.Forms.HtmlElementEventArgs e)
        {
            // Setting ReturnValue to false cancels the default menu for this document event.
            e.ReturnValue = false; // Suppress IE context menu.
        }

        /// <summary>
        /// Handler for the ExtendedWebBrowser control type; it reapplies the tab's zoom and the
        /// back and forward state after each load.
        /// </summary>
        private void OnIEBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                ExtendedWebBrowser browser = (ExtendedWebBrowser)sender;
                if (browser.IsDisposed)
                    return;

                // The browser's Parent is the tab item, whose Tag holds the BrowserTab with the
                // zoom level.
                BrowserTab tab = (BrowserTab)((FATabStripItem)browser.Parent).Tag;
                browser.Zoom(tab.ZoomLevel);
                EnableBackButton(browser.CanGoBack);
                EnableForwardButton(browser.CanGoForward);
            }
            catch (Exception ex)
            {
                Ghi_Log("ERROR", string.Format("OnIEBrowser_DocumentCompleted: {0}", ex.Message));
            }

            // Turning the timer off and on restarts its one-second countdown, so the first scan
            // runs a full interval after this load.
            if (bOpenTab)
            {
                timerScanTab.Enabled = false;
                timerTickCount = 0;
                timerScanTab.Enabled = true;
                bOpenTab = false;
            }

        }

        /// <summary>
        /// Passes the core's DocumentTitle to SetIETabTitle; any exception, such as a core not yet
        /// created, is swallowed.
        /// </summary>
        private void OnIEBrowser_DocumentTitleChanged(object sender, EventArgs e)
        {
            try
            {
                WebView2 browser = (WebView2)sender;
                if (browser.CoreWebView2.DocumentTitle != null)
                {
                    SetIETabTitle(browser, browser.CoreWebView2.DocumentTitle);
                }
            }
            catch { }
        }
        #endregion

        #region Property Tabs
        /// <summary>
        /// Null when nothing is selected or the selected item has no Tag, as with the add item; a
        /// failing cast is logged and also gives null.
        /// </summary>
        public WebView2 CurBrowser_IE
        {
            get
            {
                WebView2 curBrowser;
                if (MyTabStrip.SelectedItem != null && MyTabStrip.SelectedItem.Tag != null)
                {
                    try
                    {
                        curBrowser = ((BrowserTab)MyTabStrip.SelectedItem.Tag).IEBrowser;
                    }
                    catch (Exception ex)
                    {
                        Ghi_Log("ERROR", string.Format("get CurBrowser_IE: {0}", ex.Message));
                        curBrowser = null;
                    }
                }
                else
                {
                    return null;
                }

                return curBrowser;
            }
        }

        /// <summary>
        /// Same null rules as CurBrowser_IE, without catching a bad cast.
        /// </summary>
        public BrowserTab CurTab_IE
        {
            get
            {
                if (MyTabStrip.SelectedItem != null && MyTabStrip.SelectedItem.Tag != null)
                    return (BrowserTab)MyTabStrip.SelectedItem.Tag;
                else
                    return null;
            }
        }

        /// <summary>
        /// Titles that trim to empty or to about:blank are ignored, so a tab keeps its last real
        /// title.
        /// </summary>
        private void SetIETabTitle(WebView2 browser, string text)
        {
            try
            {
                text = text.Trim();
                if (IsBlank(text))
                    return;

                // The title is also kept on the WebView2's own Tag.
                browser.Tag = text;
                FATabStripItem tab = (FATabStripItem)browser.Parent;
                tab.Title = text;

                // The address box follows the browser's Source only when the titled tab is the
                // selected one.
                if (MyTabStrip.SelectedItem == tab)
                    toolStripTxtAddress.Text = browser.Source.ToString();
            }
            catch (Exception ex)
            {
                Ghi_Log("ERROR", string.Format("SetIETabTitle: {0}", ex.Message));
            }
        }
        #endregion

        #region MSHTML.WebBrowserClass Support

        /// <summary>
        /// CoreWebView2 is null until EnsureCoreWebView2Async completes, so HistoryChanged can only
        /// be attached after the await.
        /// </summary>
        private async void Initialize_WebViewBrowserEvents(WebView2 SourceBrowser)
        {
            await SourceBrowser.EnsureCoreWebView2Async();
            SourceBrowser.NavigationCompleted += WebView2Control_NavigationCompleted;
            SourceBrowser.CoreWebView2.HistoryChanged += CoreWebView2_HistoryChanged;
        }

        /// <summary>
        /// Runs after the core exists; dev tools, browser shortcut keys and built-in script dialogs
        /// are turned off, and the default context menu stays on.
        /// </summary>
        private async void Initialize_IEBrowser(WebView2 controlwebView2)
        {
            await controlwebView2.EnsureCoreWebView2Async();
            controlwebView2.CoreWebView2.Settings.AreDevToolsEnabled = false;
            controlwebView2.CoreWebView2.Settings.AreBrowserAcceleratorKeysEnabled = false;
            controlwebView2.CoreWebView2.Settings.AreDefaultContextMenusEnabled = true;
            controlwebView2.CoreWebView2.Settings.AreDefaultScriptDialogsEnabled = false;
        }


        private void WebContextMenuShowing(object sender, EventArgs e)
        {
            MessageBox.Show("message");
        }

        /// <summary>
        /// Reuses a tab whose original URL matches case-insensitively; a live browser there is
        /// simply selected, otherwise the tab is rebuilt in place. With no match a new item goes
        /// just before the add item.
        /// </summary>
        public WebView2 AddNew_IEBrowserTab(string url)
        {
            BrowserTab bt;
            foreach (FATabStripItem oItem in MyTabStrip.Items)
            {
                bt = (BrowserTab)oItem.Tag;
                if (bt != null)
                {
                    try
                    {
                        if (string.Equals(bt.OrigURL, url, StringComparison.OrdinalIgnoreCase))
                        {
                            if (bt.IEBrowser != null)
                            {
                                MyTabStrip.SelectedItem = oItem;
                                return bt.IEBrowser;
                            }

                            // The browser here is null, so Dispose throws and the empty catch lets
                            // the rebuild go on.
                            try { bt.IEBrowser.Dispose(); }
                            catch { }
                            oItem.Controls.Clear();
                            bt = AddNew_IEBrowser(oItem, url);

                            bOpenTab = true;
                            timerScanTab.Enabled = false;
                            MyTabStrip.SelectedItem = oItem;
                            return bt.IEBrowser;
                        }
                    }
                    catch (Exception ex)
                    {
                        Ghi_Log("ERROR", string.Format("AddNew_IEBrowserTab: {0}", ex.Message));
                    }
                }
            }

            FATabStripItem tsi = new FATabStripItem();
            tsi.Title = url;

            BrowserTab newTab = AddNew_IEBrowser(tsi, url);

            // The scan timer stays off until this tab's first completed navigation turns it back
            // on through bOpenTab.
            bOpenTab = true;
            timerScanTab.Enabled = false;
            MyTabStrip.Items.Insert(MyTabStrip.Items.IndexOf(tabStripAdd), tsi);
            MyTabStrip.SelectedItem = tsi;

            // Once the strip holds more than one item the add item is kept hidden.
            if (MyTabStrip.Items.Count > 1)
            {
                tabStripAdd.Visible = false;
            }

            return newTab.IEBrowser;
        }

        /// <summary>
        /// Unlike AddNew_IEBrowserTab, a tab with the same original URL is always rebuilt rather
        /// than just selected, and the new browser is not sent to the URL.
        /// </summary>
        public WebView2 AddNew_IEBrowserTab_Popup(NewWindow3EventArgs e)
        {
            // BstrUrl is the target URL of the new-window request.
            string url = e.BstrUrl;
            BrowserTab bt;
            foreach (FATabStripItem oItem in MyTabStrip.Items)
            {
                bt = (BrowserTab)oItem.Tag;
                if (bt != null)
                {
                    try
                    {
                        if (string.Equals(bt.OrigURL, url, StringComparison.OrdinalIgnoreCase))
                        {
                            try { bt.IEBrowser.Dispose(); }
                            catch { }
                            oItem.Controls.Clear();
                            bt = AddNew_IEBrowser_Popup(oItem, e);

                            bOpenTab = true;
                            timerScanTab.Enabled = false;
                            MyTabStrip.SelectedItem = oItem;
                            return bt.IEBrowser;
                        }
                    }
                    catch (Exception ex)
                    {
                        Ghi_Log("ERROR", string.Format("AddNew_IEBrowserTab_3: {0}", ex.Message));
                    }
                }
            }

            FATabStripItem tsi = new FATabStripItem();
            tsi.Title = url;
            BrowserTab newTab = AddNew_IEBrowser_Popup(tsi, e);

            bOpenTab = true;
            timerScanTab.Enabled = false;
            MyTabStrip.Items.Insert(MyTabStrip.Items.IndexOf(tabStripAdd), tsi);
            MyTabStrip.SelectedItem = tsi;

            return newTab.IEBrowser;
        }

        /// <summary>
        /// Back and Forward follow the history of whichever core raised the event.
        /// </summary>
        private void CoreWebView2_HistoryChanged(object sender, object e)
        {
            CoreWebView2 coreWebView2 = (CoreWebView2)sender;
            toolStripBtnBack.Enabled = coreWebView2.CanGoBack;
            toolStripBtnForward.Enabled = coreWebView2.CanGoForward;
        }

        /// <summary>
        /// Applies the tab's zoom percent as a factor, so 125 becomes 1.25, then refreshes title
        /// and navigation buttons.
        /// </summary>
        private void WebView2Control_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            WebView2 Browser = (WebView2)sender;
            // DocumentTitle is checked before the tab lookup, so the zoom and buttons are only
            // refreshed when a title is present.
            if (Browser.CoreWebView2.DocumentTitle != null)
            {
                BrowserTab tab = (BrowserTab)((FATabStripItem)Browser.Parent).Tag;
                Browser.ZoomFactor = tab.ZoomLevel / 100d;
                SetIETabTitle(Browser, Browser.CoreWebView2.DocumentTitle);
                EnableBackButton(Browser.CanGoBack);
                EnableForwardButton(Browser.CanGoForward);
            }

            // Same restart as in OnIEBrowser_DocumentCompleted: the first completed navigation
            // after opening a tab starts the empty-tab scan.
            if (bOpenTab)
            {
                timerScanTab.Enabled = false;
                timerTickCount = 0;
                timerScanTab.Enabled = true;
                bOpenTab = false;
            }
        }

        /// <summary>
        /// Creates the WebView2, docks it into the given tab item, links the item and its
        /// BrowserTab through Tag, and navigates only http and https URLs.
        /// </summary>
        private BrowserTab AddNew_IEBrowser(FATabStripItem tabStrip, string url)
        {
            if (url == "")
                url = MainForm.NewTabURL;

            WebView2 real = new WebView2();
            // Both initializers are async void and return at their first await, so settings and
            // event hooks are applied later, after the core is ready.
            Initialize_IEBrowser(real);
            Initialize_WebViewBrowserEvents(real);

            tabStrip.Controls.Add(real);
            real.Dock = DockStyle.Fill;
            real.BringToFront();
            real.PreviewKeyDown += OnPreviewKeyDown_IE;

            BrowserTab bt = new BrowserTab
            {
                IsOpen = true,
                IEBrowser = real,
                Tab = tabStrip,
                OrigURL = url,
                CurURL = url,
                Title = url,
                ZoomLevel = currentZoomLevel,
                DateCreated = DateTime.Now,
                mTimer = new System.Windows.Forms.Timer()
            };

            // OrigTab is the item just before the add item at call time; from Load, Items holds
            // tabStrip1 and the add item, so OrigTab is tabStrip1 itself.
            if (MyTabStrip.Items.Count > 1)
            {
                bt.OrigTab = MyTabStrip.Items[MyTabStrip.Items.IndexOf(tabStripAdd) - 1];
            }

            tabStrip.Tag = bt;

            // Any other scheme, such as about:blank, leaves the control without a navigation.
            if (url.StartsWith("https://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            {
                ProcessWebpage(real, url);
            }
            return bt;
        }

        /// <summary>
        /// Sends a GET with one extra header named fudid that carries the hardware key; the header
        /// string uses the name: value form that CreateWebResourceRequest expects.
        /// </summary>
        private async void ProcessWebpage(WebView2 webview, string url)
        {
            await webview.EnsureCoreWebView2Async();
            var headers = "fudid: " + CommonVar.m_UID;
            CoreWebView2WebResourceRequest request = webview.CoreWebView2.Environment.CreateWebResourceRequest(url, "GET", null, headers);
            webview.CoreWebView2.NavigateWithWebResourceRequest(request);
        }

        /// <summary>
        /// Builds a tab like AddNew_IEBrowser but records the currently selected item as the opener
        /// and starts no navigation.
        /// </summary>
        private BrowserTab AddNew_IEBrowser_Popup(FATabStripItem tabStrip, NewWindow3EventArgs e)
        {
            string url = e.BstrUrl;

            WebView2 real = new WebView2();
            Initialize_IEBrowser(real);
            Initialize_WebViewBrowserEvents(real);

            tabStrip.Controls.Add(real);
            real.Dock = DockStyle.Fill;
            real.BringToFront();
            real.PreviewKeyDown += OnPreviewKeyDown_IE;

            BrowserTab bt = new BrowserTab
            {
                IsOpen = true,
                IEBrowser = real,
                Tab = tabStrip,
                OrigURL = url,
                CurURL = url,
                Title = url,
                ZoomLevel = currentZoomLevel,
                RefererURL = "",
                DateCreated = DateTime.Now,
                mTimer = new System.Windows.Forms.Timer()
            };

            bt.OrigTab = MyTabStrip.SelectedItem;

            tabStrip.Tag = bt;

            return bt;
        }
        #endregion

        #region Property Tabs
        /// <summary>
        /// Needs a selected tab with a BrowserTab; it updates the field, the address box and that
        /// tab's CurURL together.
        /// </summary>
        private void IE_SetFormURL(string URL)
        {
            currentFullURL = URL;
            toolStripTxtAddress.Text = URL;

            BrowserTab curTab = CurTab_IE;
            curTab.CurURL = currentFullURL;
        }

        /// <summary>
        /// Treats both the empty string and about:blank as no page.
        /// </summary>
        private bool IsBlank(string url)
        {
            return url == "" || url == "about:blank";
        }

        public void AddBlankTab()
        {
        }
        #endregion
        #endregion

        #region CoreFunction
        /// <summary>
        /// Linear search over the tab items by reference to the WebView2.
        /// </summary>
        public BrowserTab GetTabByBrowser(WebView2 browser)
        {
            foreach (FATabStripItem oItem in MyTabStrip.Items)
            {
                BrowserTab tab = (BrowserTab)oItem.Tag;
                if (tab != null && tab.IEBrowser == browser)
                    return tab;
            }

            return null;
        }

        /// <summary>
        /// Reloads by navigating to the current Source again; a missing tab or core throws and is
        /// ignored.
        /// </summary>
        public void RefreshActiveTab()
        {
            try
            {
                CurBrowser_IE.CoreWebView2.Navigate(CurBrowser_IE.Source.ToString());
            }
            catch { }

        }

        public void CloseActiveTab()
        {
            // Goes through the strip so that OnTabClosing and OnTabClosed run for the item.
            MyTabStrip.RemoveTab(MyTabStrip.SelectedItem);
        }

        /// <summary>
        /// Selects the opener recorded by OnTabClosing, unless that position is the add item.
        /// </summary>
        private void OnTabClosed(object sender, EventArgs e)
        {
            if (returnIndex > -1)
            {
                // Normal tab.
                if (returnIndex != MyTabStrip.Items.IndexOf(tabStripAdd))
                    MyTabStrip.SelectedItem = MyTabStrip.Items[returnIndex];

                returnIndex = -1;
            }
        }

        /// <summary>
        /// Records where the opener sits before the close and disposes the WebView2, so its browser
        /// process goes away with the tab.
        /// </summary>
        private void OnTabClosing(TabStripItemClosingEventArgs e)
        {
            BrowserTab bt = ((BrowserTab)e.Item.Tag);
            if (bt != null)
            {
                // IndexOf gives -1 when the opener is no longer in the strip, and OnTabClosed then
                // leaves the selection alone.
                returnIndex = MyTabStrip.Items.IndexOf(bt.OrigTab);

                try { bt.IEBrowser.Dispose(); }
                catch { }
            }

            try { e.Item.Controls.Clear(); }
            catch { }
        }

        private void StopActiveTab()
        {
            // Stops the current load; errors, such as no selected browser, are ignored.
            try { CurBrowser_IE.Stop(); }
            catch { }
        }

        /// <summary>
        /// Skips the add item when it is first; [+, A, B] counts A as first, and a strip with one
        /// item counts as first.
        /// </summary>
        private bool IsOnFirstTab()
        {
            if (MyTabStrip.Items.Count <= 1)
                return true;

            if (MyTabStrip.Items.IndexOf(tabStripAdd) == 0)
                return (MyTabStrip.SelectedItem == MyTabStrip.Items[1]);
            else
                return (MyTabStrip.SelectedItem == MyTabStrip.Items[0]);
        }

        /// <summary>
        /// Skips the add item when it is last; in [A, B, +], B counts as last.
        /// </summary>
        private bool IsOnLastTab()
        {
            if (MyTabStrip.Items.Count <= 1)
                return true;

            if (MyTabStrip.Items.IndexOf(tabStripAdd) == (MyTabStrip.Items.Count - 1))
                return (MyTabStrip.SelectedItem == MyTabStrip.Items[MyTabStrip.Items.Count - 2]);
            else
                return (MyTabStrip.SelectedItem == MyTabStrip.Items[MyTabStrip.Items.Count - 1]);
        }

        /// <summary>
        /// -1 when no item is selected.
        /// </summary>
        private int CurIndex
        {
            get
            {
                return MyTabStrip.Items.IndexOf(MyTabStrip.SelectedItem);
            }
        }

        /// <summary>
        /// 1 when the add item sits at position 0, else 0.
        /// </summary>
        private int FirstIndex
        {
            get
            {
                if (MyTabStrip.Items.Count <= 1)
                    return 0;

                if (MyTabStrip.Items.IndexOf(tabStripAdd) == 0)
                    return 1;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Position of the last real tab; for [A, B, +] that is 1.
        /// </summary>
        private int LastIndex
        {
            get
            {
                if (MyTabStrip.Items.Count <= 1)
                    return 0;

                if (MyTabStrip.Items.IndexOf(tabStripAdd) == (MyTabStrip.Items.Count - 1))
                    return (MyTabStrip.Items.Count - 2);
                else
                    return (MyTabStrip.Items.Count - 1);
            }
        }

        /// <summary>
        /// Holds at the last tab instead of wrapping, and steps over the add item; in [A, +, B],
        /// NextIndex(0) returns 2.
        /// </summary>
        private int NextIndex(int inIndex)
        {
            if (inIndex == LastIndex)
                return LastIndex;

            if (MyTabStrip.Items.IndexOf(tabStripAdd) == (inIndex + 1))
                return (inIndex + 2);
            else
                return (inIndex + 1);
        }

        /// <summary>
        /// Holds at the first tab instead of wrapping, and steps back over the add item; in [A, +,
        /// B], PrevIndex(2) returns 0.
        /// </summary>
        private int PrevIndex(int inIndex)
        {
            if (inIndex == FirstIndex)
                return FirstIndex;

            if (MyTabStrip.Items.IndexOf(tabStripAdd) == (inIndex - 1))
                return (inIndex - 2);
            else
                return (inIndex - 1);
        }

        /// <summary>
        /// No wrap-around: on the last tab the selection stays put.
        /// </summary>
        private void NextTab()
        {
            MyTabStrip.SelectedItem = MyTabStrip.Items[NextIndex(CurIndex)];
        }

        private void PrevTab()
        {
            MyTabStrip.SelectedItem = MyTabStrip.Items[PrevIndex(CurIndex)];
        }
        #endregion

        #region Property Tabs
        /// <summary>
        /// Same lookup and null rules as CurTab_IE.
        /// </summary>
        public BrowserTab CurTab_Sharp
        {
            get
            {
                if (MyTabStrip.SelectedItem != null && MyTabStrip.SelectedItem.Tag != null)
                    return (BrowserTab)MyTabStrip.SelectedItem.Tag;
                else
                    return null;
            }
        }
        #endregion

        #region UI
        private void EnableBackButton(bool canGoBack)
        {
            toolStripBtnBack.Enabled = canGoBack;
        }

        private void EnableForwardButton(bool canGoForward)
        {
            toolStripBtnForward.Enabled = canGoForward;
        }
        #endregion

        #region Events

        /// <summary>
        /// Cleared after the first confirmed close so that a later FormClosing does not ask again.
        /// </summary>
        private bool bShowCloseConfirm = true;

        // Fires each time a tab is changed.

        private void OnTabsChanged(TabStripItemChangedEventArgs e)
        {
            // Also runs for items without a BrowserTab, such as the add item, which only disables
            // the zoom button.
            try
            {
                if (e.ChangeType == FATabStripItemChangeTypes.Added && e.Item.Tag != null)
                {
                    // A newly added tab shows its stored URL straight away, before any navigation.
                    toolStripTxtAddress.Text = ((BrowserTab)e.Item.Tag).CurURL;
                }
                if (MyTabStrip.SelectedItem == null)
                    return;

                BrowserTab curTab = (BrowserTab)MyTabStrip.SelectedItem.Tag;

                if (curTab == null)
                {
                    toolStripDropDownButtonZoom.Enabled = false;
                    return;
                }

                // Update url.
                if (e.ChangeType == FATabStripItemChangeTypes.SelectionChanged)
                {
                    toolStripTxtAddress.Text = curTab.CurURL;
                    // Lets the address box repaint before the browser's Source is read below.
                    Application.DoEvents();
                }

                if (curTab.IEBrowser != null)
                {
                    toolStripDropDownButtonZoom.Enabled = true;
                    WebView2 oldIEBrowser = null;

                    if (e.ChangeType == FATabStripItemChangeTypes.SelectionChanged)
                    {
                        // Count 1 means only one item is left in the strip.
                        if (MyTabStrip.Items.Count == 1)
                        {
                            AddBlankTab();
                            toolStripTxtAddress.Text = "";
                        }
                        else
                        {
                            // CurBrowser_IE already points at the newly selected tab, so the
                            // address box, CurURL and buttons follow that browser's Source.
                            oldIEBrowser = CurBrowser_IE;
                            try
                            {
                                if (oldIEBrowser != null && oldIEBrowser.Source.ToString() != null)
                                {
                                    IE_SetFormURL(oldIEBrowser.Source.ToString());
                                    EnableBackButton(oldIEBrowser.CanGoBack);
                                    EnableForwardButton(oldIEBrowser.CanGoForward);
                                }
                                else
                                {
                                    EnableBackButton(false);
                                    EnableForwardButton(false);
                                }
                            }
                            catch
                            {
                                EnableBackButton(false);
                                EnableForwardButton(false);
                            }
                        }
                    }

                    // Remove tab.
                    if (e.ChangeType == FATabStripItemChangeTypes.Removed)
                    {
                        // Clears the field so it never points at a removed item.
                        if (e.Item == downloadsStrip)
                            downloadsStrip = null;

                        if (oldIEBrowser != null)
                            oldIEBrowser.Dispose();

                        if (MyTabStrip.Items.Count == 1)
                        {
                            AddBlankTab();
                            toolStripTxtAddress.Text = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Ghi_Log("ERROR", string.Format("OnTabsChanged: {0}", ex.Message));
            }
        }
        #endregion

        #region Events
        private void menuCloseTab_Click(object sender, EventArgs e)
        {
            CloseActiveTab();
        }

        /// <summary>
        /// Collects the items first and removes them in a second loop, since removing while the
        /// first loop walks Items would change the collection under it.
        /// </summary>
        private void menuCloseOtherTabs_Click(object sender, EventArgs e)
        {
            List<FATabStripItem> oTabs = new List<FATabStripItem>();
            foreach (FATabStripItem item in MyTabStrip.Items)
            {
                // The add item and the selected item are both kept.
                if (item != tabStripAdd && item != MyTabStrip.SelectedItem)
                    oTabs.Add(item);
            }
            foreach (FATabStripItem item2 in oTabs)
                MyTabStrip.RemoveTab(item2);
        }

        private void tabPages_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void toolStripBtnRefresh_Click(object sender, EventArgs e)
        {
            RefreshActiveTab();
        }

        private void toolStripBtnCancel_Click(object sender, EventArgs e)
        {
            StopActiveTab();
        }

        private void toolStripBtnDownloadTab_Click(object sender, EventArgs e)
        {
        }

        private void toolStripBtnBack_Click(object sender, EventArgs e)
        {
            // Errors, such as no selected browser or no history, are swallowed.
            try { CurBrowser_IE.GoBack(); }
            catch { }
        }

        private void toolStripBtnForward_Click(object sender, EventArgs e)
        {
            try { CurBrowser_IE.GoForward(); }
            catch { }
        }

        private void toolStripTxtAddress_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void toolStripTxtAddress_Click(object sender, EventArgs e)
        {
            // The address box is read-only, so a click only selects its text for copying.
            toolStripTxtAddress.SelectAll();
        }


        /// <summary>
        /// The fallback message with the key is built before trying, so if the clipboard call
        /// fails, for example while another process holds the clipboard, the user can still copy
        /// the key by hand.
        /// </summary>
        private void copyKeyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string strError = "Error when copied key! Please copy key manually:  \r\n";
            strError += "  - Select text at the label [KEY]:  \r\n      [ ";
            strError += CommonVar.m_UID;
            strError += " ] \r\n  - Press CTRL + C to copy to the clipboard \r\n";
            strError += "キーのコピーによるエラーである！手動でキーをコピーしてください。 \r\n";
            strError += "  - 次のテキスト（KEYラベル）を選択し、 \r\n      [ " + CommonVar.m_UID + " ] \r\n  - Ctrl + C 押下でクリッブポードにコピーしてください。";

            try
            {
                Clipboard.Clear();
                Clipboard.SetText(CommonVar.m_UID);
            }
            catch (Exception)
            {
                MessageBox.Show(strError, "Copy Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds a mailto link with the key as body and lets the shell open the default mail
        /// handler; failure shows a message and is logged.
        /// </summary>
        private void sendKeyViaEmailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string strMailTo = "mailto:itadmin@company.example?subject=Valletia Security Access Key&body=" + CommonVar.m_UID;

            try
            {
                System.Diagnostics.Process.Start(strMailTo);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Can not found mail client.");
                Ghi_Log("ERROR", @"Can not found mail client.;" + ex.Message);
            }

        }

        /// <summary>
        /// Opened modally, so the main window waits until it closes.
        /// </summary>
        private void aboutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmAbout frm = new frmAbout();
            frm.ShowDialog();
        }

        /// <summary>
        /// Writes through LogWriter.InitLogWriter(), passing a header and the message text.
        /// </summary>
        void Ghi_Log(string fileHeader, string Noidung)
        {
            LogWriter.InitLogWriter().Write(fileHeader, Noidung);
        }

        /// <summary>
        /// Fills the Home drop-down from Data.bin and picks the home page and browser base; returns
        /// how many site entries were shown, and 0 makes the constructor open the settings dialog.
        /// </summary>
        private int Cmd_CreateMenuStrip(bool bWithSettingMenu, out BrowserBase _BrowserBase)
        {
            int defaultMenuID = 0;

            int i = 0;

            // The default base stands when no entry sets one.
            _BrowserBase = BrowserBase.Chrome;

            ToolStripMenuItem myToolStripMenuItem;
            ToolStripSeparator myToolStripSeparator;

            int Default_VeryLast = 0;
            // Slots are filled by index i; unused slots stay null and are removed before AddRange.
            ToolStripItem[] menuBuilding = new ToolStripItem[1];

            // A relative path, so Data.bin is looked for in the process's current directory.
            if (System.IO.File.Exists("Data.bin"))
            {
                ServerConfigTools resultConfig = new ServerConfigTools();
                m_lstServer = resultConfig.Deserialize("Data.bin");
                try
                {
                    // An empty list only gets the three fixed slots; HomepageURL then keeps its
                    // earlier value.
                    if (m_lstServer == null || m_lstServer.Count == 0)
                    {
                        // Setting + Separator + ClearCache.
                        menuBuilding = new ToolStripItem[3];
                    }
                    else
                    {
                        // N entries plus separator, Setting, separator and Clear Cache; with three
                        // entries the sites fill slots 0 to 2 at most and the fixed items slots 3
                        // to 6.
                        menuBuilding = new ToolStripItem[m_lstServer.Count + 4];

                        foreach (Server_Obj entry in m_lstServer)
                        {
                            // Entries with these three Description values hold settings rather
                            // than sites, so they get no menu item and their slots stay null.
                            if (entry.Description != "Key" && entry.Description != "****Key****" && entry.Description != "****Ratio****")
                            {
                                defaultMenuID++;

                                myToolStripMenuItem = new ToolStripMenuItem();

                                myToolStripMenuItem.Text = entry.Description;
                                // The Name encodes index and browser base as
                                // Index_ToolStripMenuItem_Base, which myToolStripMenuItem_Click
                                // splits on underscores.
                                myToolStripMenuItem.Name = entry.Index.ToString() + "_ToolStripMenuItem" + "_" + entry.BrowserBase.ToString();
                                myToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
                                myToolStripMenuItem.Click += new System.EventHandler(myToolStripMenuItem_Click);
                                menuBuilding.SetValue(myToolStripMenuItem, i);
                                // Default_VeryLast is 0, so the first shown entry sets the start
                                // page unless an active one comes later.
                                if (i == Default_VeryLast)
                                {
                                    _BrowserBase = (BrowserBase)entry.BrowserBase;
                                    HomepageURL = Security.Decrypt(entry.URL, "YOUR_ENCRYPTION_KEY");
                                }

                                // Any entry with a non-empty ActiveBase overrides the choice, so
                                // the last active entry in the list wins.
                                if (entry.ActiveBase != null && entry.ActiveBase != "")
                                {
                                    _BrowserBase = (BrowserBase)entry.BrowserBase;
                                    HomepageURL = Security.Decrypt(entry.URL, "YOUR_ENCRYPTION_KEY");
                                }

                                i++;


                            }

                        }
                        // With entries present but none shown, for example a file holding only the
                        // ratio entry, a fixed fallback page is used.
                        if (defaultMenuID == 0)// no URL
                        {
                            HomepageURL = "www.company.example";
                            _BrowserBase = BrowserBase.Chrome;
                        }

                        if (bWithSettingMenu)
                        {
                            myToolStripSeparator = new ToolStripSeparator();
                            myToolStripSeparator.Name = "myToolStripSeparator1";
                            myToolStripSeparator.Size = new System.Drawing.Size(154, 6);
                            menuBuilding.SetValue(myToolStripSeparator, i);
                        }

                        // Advances past the separator slot even when no separator was placed,
                        // keeping the fixed item positions the same.
                        i++;

                    }
                }
                catch (Exception ex)
                {
                    // A failing decrypt or cast stops filling the site entries, but the fixed
                    // items below are still added.
                    Ghi_Log("ERROR", string.Format("Cmd_CreateMenuStrip (2): {0}", ex.Message));
                    MessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            else
            {
                // No Data.bin: only the Setting, separator and Clear Cache slots, and the fixed
                // fallback page.
                menuBuilding = new ToolStripItem[3];
                HomepageURL = "www.company.example";
                _BrowserBase = BrowserBase.Chrome;
            }

            //Setting

            if (bWithSettingMenu)
            {
                myToolStripMenuItem = new ToolStripMenuItem();
                myToolStripMenuItem.Name = "Setting_ToolStripMenuItem";
                myToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
                myToolStripMenuItem.Text = "Setting";
                myToolStripMenuItem.Click += new System.EventHandler(settingToolStripMenuItem_Click);
                menuBuilding.SetValue(myToolStripMenuItem, i);
            }
            // Advances even when the Setting item is left out, so the separator and Clear Cache
            // keep their places.
            i++;
            // ClearCache
            myToolStripSeparator = new ToolStripSeparator();
            myToolStripSeparator.Name = "myToolStripSeparator_ClearCache";
            myToolStripSeparator.Size = new System.Drawing.Size(154, 6);
            menuBuilding.SetValue(myToolStripSeparator, i);

            i++;

            myToolStripMenuItem = new ToolStripMenuItem();
            myToolStripMenuItem.Name = "ClearCache_ToolStripMenuItem";
            myToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            myToolStripMenuItem.Text = "Clear Cache";
            myToolStripMenuItem.Click += new System.EventHandler(ClearCacheToolStripMenuItem_Click);
            menuBuilding.SetValue(myToolStripMenuItem, i);

            try
            {
                toolStripDropDownButtonHome.DropDownItems.Clear();
                // FindAll drops the null slots left by skipped entries or options left out.
                toolStripDropDownButtonHome.DropDownItems.AddRange(Array.FindAll(menuBuilding, item => item != null));
            }
            catch { }

            return defaultMenuID;

        }

        private void settingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cmd_ShowFrmSetting();
        }

        private void ClearCacheToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears the shared browser cache through the helper, then asks the selected tab's
            // WebView2 profile to clear its browsing data without awaiting it.
            WebBrowserHelper.ClearCache();

            // Clear WebView2 cache
            if (CurBrowser_IE.CoreWebView2 != null)
                CurBrowser_IE.CoreWebView2.Profile.ClearBrowsingDataAsync();
        }

        /// <summary>
        /// Settings are guarded by a password dialog; only an OK result opens the URL editor and
        /// rebuilds the Home menu from the saved Data.bin.
        /// </summary>
        private void Cmd_ShowFrmSetting()
        {

            frmEnterPassword frmpassword = new frmEnterPassword();
            DialogResult result = frmpassword.ShowDialog();
            if (result.Equals(DialogResult.OK))
            {
                frmSettingUrl frmSettingUrl = new frmSettingUrl();
                frmSettingUrl.ShowDialog(this);
                Cmd_CreateMenuStrip(m_bWithSettingMenu, out m_BrowserBase);
            }
            else
            {
                // A cancelled password sets a fixed home page and the Chrome base.
                HomepageURL = "https://www.company.example";
                m_BrowserBase = BrowserBase.Chrome;
            }
        }

        /// <summary>
        /// Passed to every Cmd_CreateMenuStrip call to include the Setting item.
        /// </summary>
        bool m_bWithSettingMenu = true;
        /// <summary>
        /// Opens the chosen site; for a Name such as 3_ToolStripMenuItem_X, the split gives index 3
        /// and base character X.
        /// </summary>
        private void myToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int Index = 0;
            char bBase = '0';
            ToolStripMenuItem curItem = sender as ToolStripMenuItem;
            string[] strArray = curItem.Name.Split('_');
            Index = Convert.ToInt32(strArray[0]);
            if (strArray.Length == 3)
            {
                // Convert.ToChar needs exactly one character and throws on anything longer.
                bBase = Convert.ToChar(strArray[2]);
            }
            else
            {
                bBase = '0';
            }

            // The character's code becomes the BrowserBase value.
            m_BrowserBase = (BrowserBase)bBase;
            // Index, title and base character are saved to the app settings before navigating.
            m_settings.setConfigValue("HomeID", Index.ToString());

            m_settings.setConfigValue("Title", curItem.Text.ToString());
            m_settings.setConfigValue("Browser", bBase.ToString());

            // The parsed Index is used as a list position in m_lstServer, and the stored URL is
            // decrypted before use.
            string resultURL = m_lstServer[Index].URL;
            resultURL = Security.Decrypt(resultURL, "YOUR_ENCRYPTION_KEY");

            // Opens a new tab or selects the existing tab for that URL.
            AddNew_IEBrowserTab(resultURL);

        }

        private void toolStripBtnBrowserBase_Click(object sender, EventArgs e)
        {
            // Shows the selected tab's current URL; the Info button is hidden in
            // InitializeComponent.
            BrowserTab curTab = (BrowserTab)MyTabStrip.SelectedItem.Tag;
            try
            {
                if (curTab.IEBrowser != null)
                    MessageBox.Show("URL: " + curTab.CurURL, "IE Browser", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Ghi_Log("ERROR", string.Format("toolStripBtnBrowserBase_Click: {0}", ex.Message));
            }
        }

        //xem nhanh tab IE, neu nguoi dung
        // click x thi no bi cancel do mất element
        // kiem tra va remove
        private void timerScanTab_Tick(object sender, EventArgs e)
        {
            // Stops the timer while scanning so a slow scan cannot overlap the next tick.
            timerScanTab.Enabled = false;

            int IE_Empty_TabCount = 0;

            fn_CloseEmptyTab(out IE_Empty_TabCount);

            // Selects the opener of a tab removed during the scan, unless that position is the add
            // item.
            if (returnIndex > -1)
            {
                // Normal tab.
                if (returnIndex != MyTabStrip.Items.IndexOf(tabStripAdd))
                    MyTabStrip.SelectedItem = MyTabStrip.Items[returnIndex];

                returnIndex = -1;
            }

            // The count is of tabs that still have a browser, so scanning repeats every second
            // while any such tab exists and stops when none is left.
            if (IE_Empty_TabCount > 0)
            {
                timerScanTab.Enabled = true;
            }
        }

        /// <summary>
        /// For each tab with a browser, raises ScanCount up to SCAN_MAX + 1, marks the tab empty
        /// when its browser is disposed, and removes it once the count passes SCAN_MAX.
        /// </summary>
        void fn_CloseEmptyTab(out int IE_Empty_TabCount)
        {
            bool isEmptySource;
            IE_Empty_TabCount = 0;
            try
            {
                foreach (FATabStripItem item in MyTabStrip.Items)
                {
                    isEmptySource = false;
                    BrowserTab curTab = (BrowserTab)item.Tag;
                    try
                    {
                        if (curTab != null && curTab.IEBrowser != null)
                        {
                            IE_Empty_TabCount++;
                            // ScanCount stops at SCAN_MAX + 1, so it can never overflow however
                            // long the timer keeps running.
                            if (curTab.ScanCount <= SCAN_MAX)
                                curTab.ScanCount++;

                            if (curTab.IEBrowser.IsDisposed || curTab.IEBrowser.Source.ToString() == null)
                            {
                                isEmptySource = true;
                            }
                            else
                            {
                                isEmptySource = false;
                            }
                            // Counts every tab visit with a browser over the life of the scan;
                            // AddNew and navigation handlers reset it to 0.
                            timerTickCount++;
                        }
                    }
                    catch (Exception ex)
                    {
                        Ghi_Log("ERROR", string.Format("fn_CloseEmptyTab (1): {0}", ex.Message));
                    }

                    if (isEmptySource)
                    {
                        try
                        {
                            if (curTab.ScanCount > SCAN_MAX)
                            {
                                // When the removed tab is selected and its opener is still
                                // present, the opener becomes the selection target.
                                if (MyTabStrip.SelectedItem == item && MyTabStrip.Items.IndexOf(curTab.OrigTab) > -1)
                                    returnIndex = MyTabStrip.Items.IndexOf(curTab.OrigTab);

                                MyTabStrip.RemoveTab(item);
                            }
                        }
                        catch (Exception ex)
                        {
                            Ghi_Log("ERROR", string.Format("fn_CloseEmptyTab (2): {0}", ex.Message));
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Each preset sets the WebView2 factor, the tab's level and, through setZoomCurrentValue,
        /// the default for new tabs and the registry value.
        /// </summary>
        private void toolStripMenuZoom100_Click(object sender, EventArgs e)
        {
            BrowserTab curTab = (BrowserTab)MyTabStrip.SelectedItem.Tag;
            if (curTab.IEBrowser != null)
                curTab.IEBrowser.ZoomFactor = 1;

            curTab.ZoomLevel = 100;
            setZoomCurrentValue(curTab.ZoomLevel);
        }
        private void toolStripMenuZoom115_Click(object sender, EventArgs e)
        {
            BrowserTab curTab = (BrowserTab)MyTabStrip.SelectedItem.Tag;

            if (curTab.IEBrowser != null)
                curTab.IEBrowser.ZoomFactor = 1.15;

            curTab.ZoomLevel = 115;
            setZoomCurrentValue(curTab.ZoomLevel);
        }
        private void toolStripMenuZoom125_Click(object sender, EventArgs e)
        {
            BrowserTab curTab = (BrowserTab)MyTabStrip.SelectedItem.Tag;

            if (curTab.IEBrowser != null)
                curTab.IEBrowser.ZoomFactor = 1.25;

            curTab.ZoomLevel = 125;
            setZoomCurrentValue(curTab.ZoomLevel);
        }
        private void toolStripMenuZoom150_Click(object sender, EventArgs e)
        {
            BrowserTab curTab = (BrowserTab)MyTabStrip.SelectedItem.Tag;

            if (curTab.IEBrowser != null)
                curTab.IEBrowser.ZoomFactor = 1.5;

            curTab.ZoomLevel = 150;
            setZoomCurrentValue(curTab.ZoomLevel);
        }
        private void toolStripMenuZoom175_Click(object sender, EventArgs e)
        {
            BrowserTab curTab = (BrowserTab)MyTabStrip.SelectedItem.Tag;

            if (curTab.IEBrowser != null)
                curTab.IEBrowser.ZoomFactor = 1.75;

            curTab.ZoomLevel = 175;
            setZoomCurrentValue(curTab.ZoomLevel);
        }
        /// <summary>
        /// The largest preset, half of maxZoomLevel; larger levels are reachable only by ZoomIn.
        /// </summary>
        private void toolStripMenuZoom200_Click(object sender, EventArgs e)
        {
            BrowserTab curTab = (BrowserTab)MyTabStrip.SelectedItem.Tag;

            if (curTab.IEBrowser != null)
                curTab.IEBrowser.ZoomFactor = 2;

            curTab.ZoomLevel = 200;
            setZoomCurrentValue(curTab.ZoomLevel);
        }
        private void toolStripMenuZoomIn_Click(object sender, EventArgs e)
        {
            ZoomIn();
        }
        private void toolStripMenuZoomOut_Click(object sender, EventArgs e)
        {
            ZoomOut();
        }

        /// <summary>
        /// Read from the ****Ratio**** entry of Data.bin; stays 1 when the file, the entry or a
        /// parsable number is missing.
        /// </summary>
        public double dblIE_ChromeRatio = 1;

        /// <summary>
        /// Reads Data.bin only for the ratio entry; a value that does not parse as a number under
        /// the current culture is skipped by the empty catch.
        /// </summary>
        private void fnc_Load_SettingKey()
        {
            //Doc Data.bin 
            if (!System.IO.File.Exists("Data.bin")) return;
            ServerConfigTools resultConfig = new ServerConfigTools();
            ServerList_Obj oldServer = resultConfig.Deserialize("Data.bin");

            if (oldServer == null) return;

            foreach (Server_Obj entry in oldServer)
            {
                try
                {
                    if (entry.Description == "****Ratio****")
                    {
                        // The ratio number is stored in the entry's URL field as plain text, not
                        // encrypted.
                        dblIE_ChromeRatio = Convert.ToDouble(entry.URL);
                    }
                }
                catch
                { }
            }

        }
        /// <summary>
        /// Rewrites Data.bin with every site entry re-encrypted and ActiveBase set to 1 only where
        /// its decrypted URL equals url case-insensitively; the three settings entries keep their
        /// URL unchanged.
        /// </summary>
        private void fn_Active_ServerSetting(string url)
        {
            string strtemp = "";
            //Doc Data.bin 

            ServerConfigTools resultConfig = new ServerConfigTools();
            ServerList_Obj oldServer = resultConfig.Deserialize("Data.bin");

            if (oldServer == null) return;
            Server_Obj newServerItem = new Server_Obj();
            ServerList_Obj newServerList = new ServerList_Obj();

            foreach (Server_Obj entry in oldServer)
            {
                try
                {
                    // A fresh object per entry, so each list element is separate.
                    newServerItem = new Server_Obj();
                    if (entry.Description == "Key" || entry.Description == "****Key****" || entry.Description == "****Ratio****")
                    {
                        newServerItem.URL = entry.URL;
                    }
                    else
                    {
                        strtemp = Security.Decrypt(entry.URL, "YOUR_ENCRYPTION_KEY");
                        if (string.Equals(url, strtemp, StringComparison.OrdinalIgnoreCase))
                        {
                            newServerItem.ActiveBase = "1";
                        }
                        else
                        {
                            newServerItem.ActiveBase = "";
                        }

                        newServerItem.URL = Security.Encrypt(strtemp, "YOUR_ENCRYPTION_KEY");
                    }
                    newServerItem.Index = entry.Index;
                    newServerItem.Description = entry.Description.ToString();
                    newServerItem.BrowserBase = entry.BrowserBase;
                    // An entry that throws before this line, such as one whose URL fails to
                    // decrypt, is left out of the rewritten file.
                    newServerList.Add(newServerItem);
                }
                catch
                {

                }
            }

            // The whole file is replaced with the rebuilt list.
            resultConfig.Serialize(newServerList, "Data.bin");

        }
        /// <summary>
        /// Logarithmic mapping from a percent to a level; at scale 1 and ratio 1, 100 gives
        /// 5.46149645 × ln 100 − 25.12 ≈ 0.03 and 200 gives ≈ 3.82.
        /// </summary>
        private double PercentageToZoomLevel(int percent)
        {
            return 5.46149645 * Math.Log(percent / dblSystemScale / dblIE_ChromeRatio) - 25.12;
        }

        /// <summary>
        /// Raises the tab's zoom by 5 % while it is below 400 %, for example 125 → 130 and factor
        /// 1.30, and saves it as the new default.
        /// </summary>
        private void ZoomIn()
        {
            try
            {
                BrowserTab curTab = (BrowserTab)MyTabStrip.SelectedItem.Tag;

                // The tab's WebView2 is kept in its IEBrowser property.
                if (curTab.ZoomLevel < maxZoomLevel && curTab.IEBrowser != null)// curTab.IEBrowser of WebView2
                {
                    curTab.ZoomLevel += ZoomStep;
                    curTab.IEBrowser.ZoomFactor = curTab.ZoomLevel / 100d;
                    setZoomCurrentValue(curTab.ZoomLevel);
                }
            }
            catch (Exception ex)
            {
                Ghi_Log("ERROR", string.Format("ZoomIn: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Lowers the tab's zoom by 5 % while it is above 50 %, for example 130 → 125 and factor
        /// 1.25, and saves it.
        /// </summary>
        private void ZoomOut()
        {
            try
            {
                BrowserTab curTab = (BrowserTab)MyTabStrip.SelectedItem.Tag;

                if (curTab.ZoomLevel > minZoomLevel && curTab.IEBrowser != null)// curTab.IEBrowser of WebView2
                {
                    curTab.ZoomLevel -= ZoomStep;
                    curTab.IEBrowser.ZoomFactor = curTab.ZoomLevel / 100d;
                    setZoomCurrentValue(curTab.ZoomLevel);
                }
            }
            catch (Exception ex)
            {
                Ghi_Log("ERROR", string.Format("ZoomOut: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Ctrl+Up and Ctrl+Down in a WebView2 control zoom in and out; other keys pass through.
        /// </summary>
        private void OnPreviewKeyDown_IE(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            if (e.Control)
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Up)
                {
                    ZoomIn();
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.Down)
                {
                    ZoomOut();
                }
            }
        }
        #endregion

        /// <summary>
        /// Catches Ctrl+wheel anywhere in the application and hands it to the main form, so zooming
        /// works even when a child such as the WebView2 has focus.
        /// </summary>
        internal class MouseWheelMessageFilter : IMessageFilter
        {
            /// <summary>
            /// Win32 mouse wheel message and the key-state flag for the Ctrl key.
            /// </summary>
            private const int WM_MOUSEWHEEL = 0x020A;
            private const int MK_CONTROL = 0x0008;


            private MainForm thisForm;
            public MouseWheelMessageFilter(MainForm myForm)
            {
                thisForm = myForm;
            }
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == WM_MOUSEWHEEL)
                {
                    // On 64-bit builds WParam is pointer-sized; values outside the int range are
                    // swallowed here before the int cast below.
                    long v = m.WParam.ToInt64();

                    if (v > int.MaxValue || v < int.MinValue)
                    {
                        // Returning true removes the message from the loop, so no control receives
                        // it.
                        return true;
                    }


                    //Control Key + Mouse Wheel
                    if (((int)m.WParam & 0xFF) == MK_CONTROL && m.HWnd != IntPtr.Zero)
                    {
                        // Re-sends the message to the form's window so that the form's MouseWheel
                        // event fires with the same delta.
                        SendMessage(thisForm.Handle, m.Msg, m.WParam, m.LParam);

                        return true;
                    }
                }


                // Every other message continues to its target unchanged.
                return false;
            }
        }
        /// <summary>
        /// Set in the constructor as the first step.
        /// </summary>
        public static MainForm Instance;
        //Ctrl+MouseScroll Event
        public void MainForm_OnMouseWheel(object sender, MouseEventArgs e)
        {
            // ModifierKeys must be exactly Control; a positive delta (wheel away from the user)
            // zooms in and a negative one zooms out.
            if (ModifierKeys == Keys.Control)
            {
                if (e.Delta > 0)
                {
                    ZoomIn();
                }
                else if (e.Delta < 0)
                {
                    ZoomOut();
                }
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stops the timer while trimming, then restarts it; InitializeComponent sets its interval
        /// to one hour.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            // Pages trimmed from the working set are read back as the process touches them again.
            EmptyWorkingSet(GetCurrentProcess());
            timer2.Enabled = true;
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Every tab item's Tag holds its BrowserTab, or null for the add item.
        /// </summary>
        private FATabStrip MyTabStrip;
        /// <summary>
        /// First tab from the designer; Load puts the home page into it.
        /// </summary>
        private FATabStripItem tabStrip1;
        /// <summary>
        /// The + item: hidden, not closable, kept after the real tabs; the index helpers step over
        /// it.
        /// </summary>
        private FATabStripItem tabStripAdd;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ContextMenuStrip menuStripTab;
        private System.Windows.Forms.ToolStripMenuItem menuCloseTab;
        private System.Windows.Forms.ToolStripMenuItem menuCloseOtherTabs;
        private System.Windows.Forms.Panel PanelToolbar;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStrip toolStripBar;
        private System.Windows.Forms.ToolStripButton toolStripBtnBack;
        private System.Windows.Forms.ToolStripButton toolStripBtnForward;
        private System.Windows.Forms.ToolStripButton toolStripBtnCancel;
        private System.Windows.Forms.ToolStripButton toolStripBtnRefresh;
        private System.Windows.Forms.ToolStripTextBox toolStripTxtAddress;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonHome;
        private System.Windows.Forms.ToolStripMenuItem qAMSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem qAMSBackupToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem bTMSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bTMSBackupToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripBtnBrowserInfo;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownBtnKey;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonZoom;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuZoomIn;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuZoomOut;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuZoom100;
        /// <summary>
        /// Scan timer with a one-second interval, started by the navigation handlers.
        /// </summary>
        private System.Windows.Forms.Timer timerScanTab;
        private System.Windows.Forms.ToolStripMenuItem copyKeyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendKeyViaEmailToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripButton toolStripButton_Close;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuZoom115;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuZoom125;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuZoom150;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuZoom175;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuZoom200;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.StatusStrip statusStrip1;

        /// <summary>
        /// Disposes the designer's components container, which owns the timers and context menus,
        /// before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the toolbar panel docks at the top, the tab strip fills the rest, and
        /// events of the strip, menus, timers and form are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStripTab = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuCloseTab = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCloseOtherTabs = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.PanelToolbar = new System.Windows.Forms.Panel();
            this.toolStripBar = new System.Windows.Forms.ToolStrip();
            this.toolStripBtnBack = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnForward = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripTxtAddress = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripDropDownButtonZoom = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuZoom100 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuZoom115 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuZoom125 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuZoom150 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuZoom175 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuZoom200 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButtonHome = new System.Windows.Forms.ToolStripDropDownButton();
            this.qAMSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.qAMSBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.bTMSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bTMSBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownBtnKey = new System.Windows.Forms.ToolStripDropDownButton();
            this.copyKeyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendKeyViaEmailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripBtnBrowserInfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Close = new System.Windows.Forms.ToolStripButton();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timerScanTab = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.MyTabStrip = new FarsiLibrary.Win.FATabStrip();
            this.tabStrip1 = new FarsiLibrary.Win.FATabStripItem();
            this.tabStripAdd = new FarsiLibrary.Win.FATabStripItem();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.menuStripTab.SuspendLayout();
            this.PanelToolbar.SuspendLayout();
            this.toolStripBar.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MyTabStrip)).BeginInit();
            this.MyTabStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripTab
            // 
            this.menuStripTab.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.menuStripTab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCloseTab,
            this.menuCloseOtherTabs});
            this.menuStripTab.Name = "menuStripTab";
            this.menuStripTab.Size = new System.Drawing.Size(170, 48);
            // 
            // menuCloseTab
            // 
            this.menuCloseTab.Name = "menuCloseTab";
            this.menuCloseTab.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F4;
            this.menuCloseTab.Size = new System.Drawing.Size(169, 22);
            this.menuCloseTab.Text = "Close tab";
            this.menuCloseTab.Click += new System.EventHandler(this.menuCloseTab_Click);
            // 
            // menuCloseOtherTabs
            // 
            this.menuCloseOtherTabs.Name = "menuCloseOtherTabs";
            this.menuCloseOtherTabs.Size = new System.Drawing.Size(169, 22);
            this.menuCloseOtherTabs.Text = "Close other tabs";
            this.menuCloseOtherTabs.Click += new System.EventHandler(this.menuCloseOtherTabs_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 300000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // PanelToolbar
            // 
            this.PanelToolbar.BackColor = System.Drawing.Color.White;
            this.PanelToolbar.Controls.Add(this.toolStripBar);
            this.PanelToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelToolbar.Location = new System.Drawing.Point(0, 0);
            this.PanelToolbar.Margin = new System.Windows.Forms.Padding(0);
            this.PanelToolbar.Name = "PanelToolbar";
            this.PanelToolbar.Size = new System.Drawing.Size(1301, 30);
            this.PanelToolbar.TabIndex = 6;
            // 
            // toolStripBar
            // 
            this.toolStripBar.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.toolStripBar.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStripBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtnBack,
            this.toolStripBtnForward,
            this.toolStripBtnCancel,
            this.toolStripBtnRefresh,
            this.toolStripTxtAddress,
            this.toolStripDropDownButtonZoom,
            this.toolStripDropDownButtonHome,
            this.toolStripDropDownBtnKey,
            this.toolStripBtnBrowserInfo,
            this.toolStripButton_Close});
            this.toolStripBar.Location = new System.Drawing.Point(0, 0);
            this.toolStripBar.Name = "toolStripBar";
            this.toolStripBar.Padding = new System.Windows.Forms.Padding(0);
            this.toolStripBar.Size = new System.Drawing.Size(526, 27);
            this.toolStripBar.Stretch = true;
            this.toolStripBar.TabIndex = 10;
            this.toolStripBar.Text = "toolStrip1";
            // 
            // toolStripBtnBack
            // 
            this.toolStripBtnBack.AutoSize = false;
            this.toolStripBtnBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnBack.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnBack.Image")));
            this.toolStripBtnBack.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripBtnBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnBack.Margin = new System.Windows.Forms.Padding(5, 1, 5, 0);
            this.toolStripBtnBack.Name = "toolStripBtnBack";
            this.toolStripBtnBack.Size = new System.Drawing.Size(23, 26);
            this.toolStripBtnBack.Text = "Back";
            this.toolStripBtnBack.Click += new System.EventHandler(this.toolStripBtnBack_Click);
            // 
            // toolStripBtnForward
            // 
            this.toolStripBtnForward.AutoSize = false;
            this.toolStripBtnForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnForward.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnForward.Image")));
            this.toolStripBtnForward.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripBtnForward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnForward.Margin = new System.Windows.Forms.Padding(0, 1, 5, 0);
            this.toolStripBtnForward.Name = "toolStripBtnForward";
            this.toolStripBtnForward.Size = new System.Drawing.Size(23, 26);
            this.toolStripBtnForward.Text = "Forward";
            this.toolStripBtnForward.Click += new System.EventHandler(this.toolStripBtnForward_Click);
            // 
            // toolStripBtnCancel
            // 
            this.toolStripBtnCancel.AutoSize = false;
            this.toolStripBtnCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnCancel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnCancel.Image")));
            this.toolStripBtnCancel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripBtnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnCancel.Margin = new System.Windows.Forms.Padding(0, 1, 5, 0);
            this.toolStripBtnCancel.Name = "toolStripBtnCancel";
            this.toolStripBtnCancel.Size = new System.Drawing.Size(23, 26);
            this.toolStripBtnCancel.Text = "Cancel";
            this.toolStripBtnCancel.Click += new System.EventHandler(this.toolStripBtnCancel_Click);
            // 
            // toolStripBtnRefresh
            // 
            this.toolStripBtnRefresh.AutoSize = false;
            this.toolStripBtnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnRefresh.Image")));
            this.toolStripBtnRefresh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripBtnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnRefresh.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.toolStripBtnRefresh.Name = "toolStripBtnRefresh";
            this.toolStripBtnRefresh.Size = new System.Drawing.Size(23, 26);
            this.toolStripBtnRefresh.Text = "Refresh";
            this.toolStripBtnRefresh.Click += new System.EventHandler(this.toolStripBtnRefresh_Click);
            // 
            // toolStripTxtAddress
            // 
            this.toolStripTxtAddress.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.toolStripTxtAddress.Name = "toolStripTxtAddress";
            this.toolStripTxtAddress.ReadOnly = true;
            this.toolStripTxtAddress.Size = new System.Drawing.Size(301, 27);
            this.toolStripTxtAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTxtAddress_KeyDown);
            this.toolStripTxtAddress.Click += new System.EventHandler(this.toolStripTxtAddress_Click);
            // 
            // toolStripDropDownButtonZoom
            // 
            this.toolStripDropDownButtonZoom.AutoSize = false;
            this.toolStripDropDownButtonZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButtonZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuZoomIn,
            this.toolStripMenuZoomOut,
            this.toolStripMenuZoom100,
            this.toolStripMenuZoom115,
            this.toolStripMenuZoom125,
            this.toolStripMenuZoom150,
            this.toolStripMenuZoom175,
            this.toolStripMenuZoom200,
            this.toolStripMenuItem4});
            this.toolStripDropDownButtonZoom.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonZoom.Image")));
            this.toolStripDropDownButtonZoom.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDropDownButtonZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonZoom.Name = "toolStripDropDownButtonZoom";
            this.toolStripDropDownButtonZoom.Size = new System.Drawing.Size(34, 24);
            this.toolStripDropDownButtonZoom.Text = "toolStripDropDownButtonZoom";
            this.toolStripDropDownButtonZoom.ToolTipText = "Zoom";
            // 
            // toolStripMenuZoomIn
            // 
            this.toolStripMenuZoomIn.Name = "toolStripMenuZoomIn";
            this.toolStripMenuZoomIn.Size = new System.Drawing.Size(196, 22);
            this.toolStripMenuZoomIn.Text = "Zoom In (Ctrl+Up)";
            this.toolStripMenuZoomIn.Click += new System.EventHandler(this.toolStripMenuZoomIn_Click);
            // 
            // toolStripMenuZoomOut
            // 
            this.toolStripMenuZoomOut.Name = "toolStripMenuZoomOut";
            this.toolStripMenuZoomOut.Size = new System.Drawing.Size(196, 22);
            this.toolStripMenuZoomOut.Text = "Zoom Out (Ctrl+Down)";
            this.toolStripMenuZoomOut.Click += new System.EventHandler(this.toolStripMenuZoomOut_Click);
            // 
            // toolStripMenuZoom100
            // 
            this.toolStripMenuZoom100.Name = "toolStripMenuZoom100";
            this.toolStripMenuZoom100.Size = new System.Drawing.Size(196, 22);
            this.toolStripMenuZoom100.Text = "Zoom 100%";
            this.toolStripMenuZoom100.Click += new System.EventHandler(this.toolStripMenuZoom100_Click);
            // 
            // toolStripMenuZoom115
            // 
            this.toolStripMenuZoom115.Name = "toolStripMenuZoom115";
            this.toolStripMenuZoom115.Size = new System.Drawing.Size(196, 22);
            this.toolStripMenuZoom115.Text = "Zoom 115%";
            this.toolStripMenuZoom115.Click += new System.EventHandler(this.toolStripMenuZoom115_Click);
            // 
            // toolStripMenuZoom125
            // 
            this.toolStripMenuZoom125.Name = "toolStripMenuZoom125";
            this.toolStripMenuZoom125.Size = new System.Drawing.Size(196, 22);
            this.toolStripMenuZoom125.Text = "Zoom 125%";
            this.toolStripMenuZoom125.Click += new System.EventHandler(this.toolStripMenuZoom125_Click);
            // 
            // toolStripMenuZoom150
            // 
            this.toolStripMenuZoom150.Name = "toolStripMenuZoom150";
            this.toolStripMenuZoom150.Size = new System.Drawing.Size(196, 22);
            this.toolStripMenuZoom150.Text = "Zoom 150%";
            this.toolStripMenuZoom150.Click += new System.EventHandler(this.toolStripMenuZoom150_Click);
            // 
            // toolStripMenuZoom175
            // 
            this.toolStripMenuZoom175.Name = "toolStripMenuZoom175";
            this.toolStripMenuZoom175.Size = new System.Drawing.Size(196, 22);
            this.toolStripMenuZoom175.Text = "Zoom 175%";
            this.toolStripMenuZoom175.Click += new System.EventHandler(this.toolStripMenuZoom175_Click);
            // 
            // toolStripMenuZoom200
            // 
            this.toolStripMenuZoom200.Name = "toolStripMenuZoom200";
            this.toolStripMenuZoom200.Size = new System.Drawing.Size(196, 22);
            this.toolStripMenuZoom200.Text = "Zoom 200%";
            this.toolStripMenuZoom200.Click += new System.EventHandler(this.toolStripMenuZoom200_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(193, 6);
            // 
            // toolStripDropDownButtonHome
            // 
            this.toolStripDropDownButtonHome.AutoSize = false;
            this.toolStripDropDownButtonHome.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButtonHome.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.qAMSToolStripMenuItem,
            this.qAMSBackupToolStripMenuItem,
            this.toolStripMenuItem1,
            this.bTMSToolStripMenuItem,
            this.bTMSBackupToolStripMenuItem});
            this.toolStripDropDownButtonHome.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonHome.Image")));
            this.toolStripDropDownButtonHome.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDropDownButtonHome.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonHome.Margin = new System.Windows.Forms.Padding(0, 1, 3, 0);
            this.toolStripDropDownButtonHome.Name = "toolStripDropDownButtonHome";
            this.toolStripDropDownButtonHome.Size = new System.Drawing.Size(34, 26);
            this.toolStripDropDownButtonHome.Text = "Home";
            // 
            // qAMSToolStripMenuItem
            // 
            this.qAMSToolStripMenuItem.Name = "qAMSToolStripMenuItem";
            this.qAMSToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.qAMSToolStripMenuItem.Text = "QAMS";
            // 
            // qAMSBackupToolStripMenuItem
            // 
            this.qAMSBackupToolStripMenuItem.Name = "qAMSBackupToolStripMenuItem";
            this.qAMSBackupToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.qAMSBackupToolStripMenuItem.Text = "QAMS Backup";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(150, 6);
            // 
            // bTMSToolStripMenuItem
            // 
            this.bTMSToolStripMenuItem.Name = "bTMSToolStripMenuItem";
            this.bTMSToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.bTMSToolStripMenuItem.Text = "BTMS";
            // 
            // bTMSBackupToolStripMenuItem
            // 
            this.bTMSBackupToolStripMenuItem.Name = "bTMSBackupToolStripMenuItem";
            this.bTMSBackupToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.bTMSBackupToolStripMenuItem.Text = "BTMS Backup";
            // 
            // toolStripDropDownBtnKey
            // 
            this.toolStripDropDownBtnKey.AutoSize = false;
            this.toolStripDropDownBtnKey.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownBtnKey.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyKeyToolStripMenuItem,
            this.sendKeyViaEmailToolStripMenuItem,
            this.toolStripMenuItem3,
            this.aboutToolStripMenuItem1});
            this.toolStripDropDownBtnKey.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownBtnKey.Image")));
            this.toolStripDropDownBtnKey.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDropDownBtnKey.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownBtnKey.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.toolStripDropDownBtnKey.Name = "toolStripDropDownBtnKey";
            this.toolStripDropDownBtnKey.Size = new System.Drawing.Size(34, 26);
            this.toolStripDropDownBtnKey.Text = "Key";
            // 
            // copyKeyToolStripMenuItem
            // 
            this.copyKeyToolStripMenuItem.Name = "copyKeyToolStripMenuItem";
            this.copyKeyToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.copyKeyToolStripMenuItem.Text = "Copy Key";
            this.copyKeyToolStripMenuItem.Click += new System.EventHandler(this.copyKeyToolStripMenuItem_Click);
            // 
            // sendKeyViaEmailToolStripMenuItem
            // 
            this.sendKeyViaEmailToolStripMenuItem.Name = "sendKeyViaEmailToolStripMenuItem";
            this.sendKeyViaEmailToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.sendKeyViaEmailToolStripMenuItem.Text = "Send Key via email";
            this.sendKeyViaEmailToolStripMenuItem.Click += new System.EventHandler(this.sendKeyViaEmailToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(175, 6);
            // 
            // aboutToolStripMenuItem1
            // 
            this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            this.aboutToolStripMenuItem1.Size = new System.Drawing.Size(178, 22);
            this.aboutToolStripMenuItem1.Text = "About";
            this.aboutToolStripMenuItem1.Click += new System.EventHandler(this.aboutToolStripMenuItem1_Click);
            // 
            // toolStripBtnBrowserInfo
            // 
            this.toolStripBtnBrowserInfo.AutoSize = false;
            this.toolStripBtnBrowserInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnBrowserInfo.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnBrowserInfo.Image")));
            this.toolStripBtnBrowserInfo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripBtnBrowserInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnBrowserInfo.Name = "toolStripBtnBrowserInfo";
            this.toolStripBtnBrowserInfo.Size = new System.Drawing.Size(23, 24);
            this.toolStripBtnBrowserInfo.Text = "Info";
            this.toolStripBtnBrowserInfo.Visible = false;
            this.toolStripBtnBrowserInfo.Click += new System.EventHandler(this.toolStripBtnBrowserBase_Click);
            // 
            // toolStripButton_Close
            // 
            this.toolStripButton_Close.AutoSize = false;
            this.toolStripButton_Close.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Close.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Close.Image")));
            this.toolStripButton_Close.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_Close.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Close.Name = "toolStripButton_Close";
            this.toolStripButton_Close.Size = new System.Drawing.Size(23, 24);
            this.toolStripButton_Close.Text = "Close";
            this.toolStripButton_Close.Visible = false;
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(171, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // timerScanTab
            // 
            this.timerScanTab.Interval = 1000;
            this.timerScanTab.Tick += new System.EventHandler(this.timerScanTab_Tick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem5,
            this.toolStripMenuItem6});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(181, 48);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem5.Text = "Close Tab";
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem6.Text = "toolStripMenuItem6";
            // 
            // MyTabStrip
            // 
            this.MyTabStrip.ContextMenuStrip = this.menuStripTab;
            this.MyTabStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MyTabStrip.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MyTabStrip.Items.AddRange(new FarsiLibrary.Win.FATabStripItem[] {
            this.tabStrip1,
            this.tabStripAdd});
            this.MyTabStrip.Location = new System.Drawing.Point(0, 30);
            this.MyTabStrip.Name = "MyTabStrip";
            this.MyTabStrip.SelectedItem = this.tabStrip1;
            this.MyTabStrip.Size = new System.Drawing.Size(1301, 642);
            this.MyTabStrip.TabIndex = 4;
            this.MyTabStrip.Text = "faTabStrip1";
            this.MyTabStrip.TabStripItemClosing += new FarsiLibrary.Win.TabStripItemClosingHandler(this.OnTabClosing);
            this.MyTabStrip.TabStripItemSelectionChanged += new FarsiLibrary.Win.TabStripItemChangedHandler(this.OnTabsChanged);
            this.MyTabStrip.TabStripItemClosed += new System.EventHandler(this.OnTabClosed);
            this.MyTabStrip.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tabPages_MouseClick);
            // 
            // tabStrip1
            // 
            this.tabStrip1.IsDrawn = true;
            this.tabStrip1.Name = "tabStrip1";
            this.tabStrip1.Selected = true;
            this.tabStrip1.Size = new System.Drawing.Size(1299, 610);
            this.tabStrip1.TabIndex = 0;
            this.tabStrip1.Title = "Loading...";
            // 
            // tabStripAdd
            // 
            this.tabStripAdd.CanClose = false;
            this.tabStripAdd.IsDrawn = true;
            this.tabStripAdd.Name = "tabStripAdd";
            this.tabStripAdd.Size = new System.Drawing.Size(863, 414);
            this.tabStripAdd.TabIndex = 1;
            this.tabStripAdd.Title = "+";
            this.tabStripAdd.Visible = false;
            // 
            // timer2
            // 
            this.timer2.Interval = 3600000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.statusStrip1.Location = new System.Drawing.Point(1, 423);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(863, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1301, 672);
            this.Controls.Add(this.MyTabStrip);
            this.Controls.Add(this.PanelToolbar);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DORROZO Security Browser";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.MainForm_OnMouseWheel);
            this.menuStripTab.ResumeLayout(false);
            this.PanelToolbar.ResumeLayout(false);
            this.PanelToolbar.PerformLayout();
            this.toolStripBar.ResumeLayout(false);
            this.toolStripBar.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MyTabStrip)).EndInit();
            this.MyTabStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
