using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using App_CommonLib;
using FarsiLibrary.Win;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Win32;
using Xunit;

namespace CalneRen.Tests
{
    // One test a job of shared/JOBS.md, through MainForm as Program.Main starts it.
    public class JobTests
    {
        [Fact]
        public void Start_OpensHomeServerWithDeviceKey()
        {
            using (Session s = new Session())
            {
                s.Save(s.Server("A", "a"), s.Server("B", "b"));
                s.Start();
                s.WaitForTitle("a");
                Assert.Equal(s.Url + "a", s.Address);
                Assert.Matches("^[0-9a-f]{40}$", CommonVar.m_UID);
                Assert.Equal(CommonVar.m_UID, HardwareInfo.Create_UID());
                Assert.Equal(CommonVar.m_UID, s.Hits("/a").Single().Fudid);
            }
        }

        [Fact]
        public void StartupCheck_WithoutFrameworkRecord_OpensNoPage()
        {
            using (Session s = new Session())
            {
                s.Save(s.Server("A", "a"));
                ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SecurityBrowser.exe") + "\"");
                info.UseShellExecute = false;
                info.WorkingDirectory = s.Folder;
                info.EnvironmentVariables["MONO_REGISTRY_PATH"] = s.Folder;
                using (Process process = Process.Start(info))
                {
                    Thread.Sleep(8000);
                    bool waiting = !process.HasExited;
                    process.Kill();
                    Assert.True(waiting);
                    Assert.Empty(s.Hits("/a"));
                }
            }
        }

        [Fact]
        public void FirstRun_EmptyPasswordOpensSettingsWhoseServersFillTheHomeMenu()
        {
            using (Session s = new Session())
            {
                Task password = Ui.Answer(f => f is frmEnterPassword, f => Ui.Click(f, "btnOK"));
                Task settings = Ui.Answer(f => f is frmSettingUrl, f =>
                {
                    DataGridView grid = Ui.Find<DataGridView>(f, "gridServer");
                    grid.Rows.Add("A", s.Url + "a");
                    grid.Rows.Add("B", s.Url + "b");
                    Ui.Click(f, "btnSave");
                });
                s.Start();
                password.Wait();
                settings.Wait();
                Assert.Equal(new[] { "A", "B", "Setting", "Clear Cache" }, s.HomeMenu());
                s.WaitForTitle("a");
                ServerList_Obj saved = new ServerConfigTools().Deserialize("Data.bin");
                Assert.Equal("****Key****", saved[0].Description);
                Assert.Equal(s.Url + "b", Security.Decrypt(saved[2].URL, Session.Key));
            }
        }

        [Fact]
        public void Settings_RefuseAWrongPasswordAndSaveTheListAndANewPassword()
        {
            using (Session s = new Session())
            {
                s.Save(s.Server("A", "a"));
                s.Start();
                Task wrong = Ui.Answer(f => f is frmEnterPassword, f =>
                {
                    Ui.Find<TextBox>(f, "txtPassword").Text = "wrong";
                    Ui.Click(f, "btnOK");
                });
                Task refused = Ui.Answer(Ui.IsMessageBox, f => f.Close());
                ToolStripItem setting = s.Item("toolStripDropDownButtonHome", "Setting");
                Task clicked = Ui.Post(() => setting.PerformClick());
                wrong.Wait();
                refused.Wait();

                Task settings = Ui.Answer(f => f is frmSettingUrl, f =>
                {
                    DataGridView grid = Ui.Find<DataGridView>(f, "gridServer");
                    Assert.Equal(s.Url + "a", grid.Rows[0].Cells[1].Value);
                    grid.Rows.Add("B", s.Url + "b");
                    Ui.Find<TextBox>(f, "txtPassword").Text = "secret";
                    Ui.Click(f, "btnSave");
                });
                Ui.Answer(f => f is frmEnterPassword, f =>
                {
                    Ui.Find<TextBox>(f, "txtPassword").Text = "";
                    Ui.Click(f, "btnOK");
                }).Wait();
                settings.Wait();
                clicked.Wait();
                Assert.Equal(new[] { "A", "B", "Setting", "Clear Cache" }, s.HomeMenu());
                ServerList_Obj saved = new ServerConfigTools().Deserialize("Data.bin");
                Assert.Equal(HashTools.SHA1HashStringForUTF8String("secret"), saved[0].URL);
            }
        }

        [Fact]
        public void OpenServer_OpensOrSelectsItsTabAndRecordsTheSettings()
        {
            using (Session s = new Session())
            {
                s.Save(s.Server("A", "a"), s.Server("B", "b"));
                s.Start();
                s.WaitForTitle("a");
                FATabStripItem first = Ui.Run(() => s.Tabs.SelectedItem);

                s.Click("toolStripDropDownButtonHome", "B");
                s.WaitForTitle("b");
                Assert.Equal(CommonVar.m_UID, s.Hits("/b").Single().Fudid);
                Assert.NotSame(first, Ui.Run(() => s.Tabs.SelectedItem));

                s.Click("toolStripDropDownButtonHome", "A");
                Assert.Same(first, Ui.Run(() => s.Tabs.SelectedItem));
                Assert.Single(s.Hits("/a"));
                KeyValueConfigurationCollection settings = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings;
                Assert.Equal("1", settings["HomeID"].Value);
                Assert.Equal("A", settings["Title"].Value);
                Assert.Equal("1", settings["Browser"].Value);
            }
        }

        [Fact]
        public void ClearCache_ClearsTheProfileCookies()
        {
            using (Session s = new Session())
            {
                s.Save(s.Server("A", "a"));
                s.Start();
                s.WaitForTitle("a");
                s.Click("toolStripBtnRefresh");
                Ui.WaitFor(() => s.Hits("/a").Count == 2);
                Assert.Equal("session=a", s.Hits("/a")[1].Cookie);

                s.Click("toolStripDropDownButtonHome", "Clear Cache");
                s.Click("toolStripBtnRefresh");
                Ui.WaitFor(() => s.Hits("/a").Count == 3);
                Assert.Null(s.Hits("/a")[2].Cookie);
            }
        }

        [Fact]
        public void Navigation_BackForwardRefreshAndStop()
        {
            using (Session s = new Session())
            {
                s.Save(s.Server("A", "a"));
                s.Start();
                s.WaitForTitle("a");
                ToolStripItem back = s.Get<ToolStripItem>("toolStripBtnBack");
                ToolStripItem forward = s.Get<ToolStripItem>("toolStripBtnForward");
                WebView2 browser = s.Tab.IEBrowser;
                Ui.Run(() => browser.CoreWebView2.Navigate(s.Url + "b"));
                s.WaitForTitle("b");
                Assert.True(Ui.Run(() => back.Enabled && !forward.Enabled));

                s.Click("toolStripBtnBack");
                s.WaitForTitle("a");
                Assert.True(Ui.Run(() => !back.Enabled && forward.Enabled));
                s.Click("toolStripBtnForward");
                s.WaitForTitle("b");
                s.Click("toolStripBtnRefresh");
                Ui.WaitFor(() => s.Hits("/b").Count == 3);

                bool? success = null;
                Ui.Run(() =>
                {
                    browser.NavigationCompleted += (sender, e) => success = e.IsSuccess;
                    browser.CoreWebView2.Navigate(s.Url + "slow");
                });
                Ui.WaitFor(() => s.Hits("/slow").Count == 1);
                Stopwatch watch = Stopwatch.StartNew();
                s.Click("toolStripBtnCancel");
                Ui.WaitFor(() => success == false);
                Assert.True(watch.Elapsed.TotalSeconds < 4);
            }
        }

        [Fact]
        public void Zoom_MenuAndKeysChangeTheLevelThatTheRegistryKeeps()
        {
            try
            {
                Registry.SetValue(Session.ZoomKey, "ZoomFactor", 150000, RegistryValueKind.DWord);
                using (Session s = new Session())
                {
                    s.Save(s.Server("A", "a"));
                    s.Start();
                    s.WaitForTitle("a");
                    BrowserTab tab = s.Tab;
                    Assert.Equal(1.5, tab.IEBrowser.ZoomFactor);

                    s.Click("toolStripDropDownButtonZoom", "Zoom In (Ctrl+Up)");
                    Assert.Equal(1.55, tab.IEBrowser.ZoomFactor, 3);
                    Assert.Equal(155000, Convert.ToInt32(Registry.GetValue(Session.ZoomKey, "ZoomFactor", 0)));

                    MethodInfo preview = typeof(Control).GetMethod("OnPreviewKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
                    Ui.Run(() => preview.Invoke(tab.IEBrowser, new object[] { new PreviewKeyDownEventArgs(Keys.Control | Keys.Down) }));
                    Ui.Run(() => preview.Invoke(tab.IEBrowser, new object[] { new PreviewKeyDownEventArgs(Keys.Control | Keys.Down) }));
                    Assert.Equal(145, tab.ZoomLevel);

                    s.Click("toolStripDropDownButtonZoom", "Zoom 200%");
                    Assert.Equal(2, tab.IEBrowser.ZoomFactor);
                    Assert.Equal(200000, Convert.ToInt32(Registry.GetValue(Session.ZoomKey, "ZoomFactor", 0)));
                }
            }
            finally
            {
                Registry.SetValue(Session.ZoomKey, "ZoomFactor", 100000, RegistryValueKind.DWord);
            }
        }

        [Fact]
        public void Tabs_SelectCloseAndScan()
        {
            using (Session s = new Session())
            {
                s.Save(s.Server("A", "a"), s.Server("B", "b"), s.Server("C", "c"));
                s.Start();
                s.WaitForTitle("a");
                s.Click("toolStripDropDownButtonHome", "B");
                s.WaitForTitle("b");
                s.Click("toolStripDropDownButtonHome", "C");
                s.WaitForTitle("c");
                FATabStripItem[] tabs = Ui.Run(() => s.Tabs.Items.Cast<FATabStripItem>().ToArray());

                Ui.Run(() => s.Tabs.SelectedItem = tabs[0]);
                Assert.Equal(s.Url + "a", s.Address);
                Ui.Run(() => s.Tabs.SelectedItem = tabs[1]);
                Assert.Equal(s.Url + "b", s.Address);

                s.Click("menuCloseTab");
                Assert.Same(tabs[0], Ui.Run(() => s.Tabs.SelectedItem));
                Assert.True(tabs[1].Tag == null || ((BrowserTab)tabs[1].Tag).IEBrowser.IsDisposed);

                s.Click("menuCloseOtherTabs");
                Assert.Equal(new[] { tabs[0], tabs[3] }, Ui.Run(() => s.Tabs.Items.Cast<FATabStripItem>().ToArray()));

                s.Click("toolStripDropDownButtonHome", "B");
                s.WaitForTitle("b");
                Ui.Run(() => s.Tab.IEBrowser.Dispose());
                Ui.WaitFor(() => s.Tabs.Items.Count == 2);
            }
        }

        [Fact]
        public void CopyKey_PutsTheKeyOnTheClipboard()
        {
            using (Session s = new Session())
            {
                s.Save(s.Server("A", "a"));
                s.Start();
                Ui.Run(() => Clipboard.SetText("other"));
                s.Click("toolStripDropDownBtnKey", "Copy Key");
                Assert.Equal(CommonVar.m_UID, Ui.Run(() => Clipboard.GetText()));
            }
        }

        [Fact]
        public void SendKey_WithoutMailClient_SaysSoAndLogsIt()
        {
            using (Session s = new Session())
            {
                s.Save(s.Server("A", "a"));
                s.Start();
                int before = LogLines("Can not found mail client.");
                Task said = Ui.Answer(Ui.IsMessageBox, f => f.Close());
                ToolStripItem send = s.Item("toolStripDropDownBtnKey", "Send Key via email");
                Ui.Post(() => send.PerformClick()).Wait();
                said.Wait();
                Assert.Equal(before + 1, LogLines("Can not found mail client."));
            }
        }

        [Fact]
        public void About_ShowsNameVersionAndKey()
        {
            using (Session s = new Session())
            {
                s.Save(s.Server("A", "a"));
                s.Start();
                string[] texts = null;
                Task about = Ui.Answer(f => f is frmAbout, f =>
                {
                    texts = f.Controls.Cast<Control>().Select(c => c.Text).ToArray();
                    Ui.Click(f, "btnOK");
                });
                ToolStripItem item = s.Item("toolStripDropDownBtnKey", "About");
                Ui.Post(() => item.PerformClick()).Wait();
                about.Wait();
                Assert.Contains(MainForm.Branding, texts);
                Assert.Contains("Version " + typeof(MainForm).Assembly.GetName().Version, texts);
                Assert.Contains(CommonVar.m_UID, texts);
            }
        }

        [Fact]
        public void Close_AsksFirstAndRecordsTheOpenServerAsHome()
        {
            using (Session s = new Session())
            {
                s.Save(s.Server("A", "a"), s.Server("B", "b"));
                s.Start();
                s.WaitForTitle("a");
                s.Click("toolStripDropDownButtonHome", "B");
                s.WaitForTitle("b");

                Task no = Ui.Answer(f => Ui.IsMessageBox(f) && f.Text == "Confirmation", f => f.DialogResult = DialogResult.No);
                Ui.Post(() => s.Form.Close()).Wait();
                no.Wait();
                Assert.True(Ui.Run(() => s.Form.Visible));

                Task yes = Ui.Answer(f => Ui.IsMessageBox(f) && f.Text == "Confirmation", f => f.DialogResult = DialogResult.Yes);
                Ui.Post(() => s.Form.Close()).Wait();
                yes.Wait();
                Assert.False(Ui.Run(() => s.Form.Visible));
                ServerList_Obj saved = new ServerConfigTools().Deserialize("Data.bin");
                Assert.Equal(new[] { null, "", "1" }, saved.Select(e => e.ActiveBase));

                s.Start();
                s.WaitForTitle("b");
            }
        }

        [Fact]
        public void ErrorLog_AnUnreadableServerIsLogged()
        {
            using (Session s = new Session())
            {
                Server_Obj broken = s.Server("A", "a");
                broken.URL = "not encrypted";
                s.Save(broken);
                int before = LogLines("Cmd_CreateMenuStrip (2)");
                Task said = Ui.Answer(f => Ui.IsMessageBox(f) && f.Text == "ERROR", f => f.Close());
                s.Start();
                said.Wait();
                Assert.Equal(before + 1, LogLines("Cmd_CreateMenuStrip (2)"));
            }
        }

        internal static int LogLines(string text)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "ERROR_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
            return File.Exists(file) ? File.ReadAllLines(file).Count(l => l.Contains(text)) : 0;
        }
    }
}
