using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using App_CommonLib;
using FarsiLibrary.Win;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalneRen.Tests
{
    // The one UI thread of the tests: MainForm and its dialogs live on it, as under Program.Main.
    static class Ui
    {
        private static readonly Control invoker = Start();

        private static Control Start()
        {
            Control control = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                control = new Control();
                control.CreateControl();
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            return control;
        }

        public static T Run<T>(Func<T> func)
        {
            return (T)invoker.Invoke(func);
        }

        public static void Run(Action action)
        {
            invoker.Invoke(action);
        }

        // For what opens a modal dialog: the UI thread stays in it until the dialog is answered.
        public static Task Post(Action action)
        {
            TaskCompletionSource<bool> done = new TaskCompletionSource<bool>();
            invoker.BeginInvoke((Action)(() =>
            {
                try
                {
                    action();
                    done.SetResult(true);
                }
                catch (Exception ex)
                {
                    done.SetException(ex);
                }
            }));
            return done.Task;
        }

        public static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!Run(condition))
            {
                Assert.True(watch.Elapsed.TotalSeconds < 20, "timed out");
                Thread.Sleep(50);
            }
        }

        public static Task Answer(Func<Form, bool> match, Action<Form> action)
        {
            return Task.Run(() =>
            {
                Form form = null;
                WaitFor(() => (form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f))) != null);
                Run(() =>
                {
                    try { action(form); }
                    catch { form.Close(); throw; }
                });
            });
        }

        public static bool IsMessageBox(Form form)
        {
            return form.GetType().Name == "MessageBoxForm";
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static void Click(Form form, string button)
        {
            Find<Button>(form, button).PerformClick();
        }
    }

    class Hit
    {
        public string Path;
        public string Fudid;
        public string Cookie;
    }

    // A working folder of its own with its Data.bin, a local server, and the program started in it.
    class Session : IDisposable
    {
        public const string Key = "YOUR_ENCRYPTION_KEY";
        public const string ZoomKey = @"HKEY_CURRENT_USER\Software\Microsoft\Internet Explorer\Zoom";
        public readonly string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        public readonly string Url;
        public MainForm Form;
        private readonly List<Hit> hits = new List<Hit>();
        private readonly HttpListener listener = new HttpListener();

        public Session()
        {
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch { return; }

                ThreadPool.QueueUserWorkItem(state =>
                {
                    string path = context.Request.Url.AbsolutePath;
                    lock (hits)
                        hits.Add(new Hit { Path = path, Fudid = context.Request.Headers["fudid"], Cookie = context.Request.Headers["Cookie"] });
                    if (path == "/slow")
                        Thread.Sleep(5000);

                    context.Response.Headers.Add("Set-Cookie", "session=" + path.Trim('/'));
                    byte[] body = Encoding.UTF8.GetBytes("<html><head><title>Page " + path + "</title></head><body>" + path + "</body></html>");
                    try { context.Response.OutputStream.Write(body, 0, body.Length); context.Response.Close(); }
                    catch { }
                });
            }
        }

        public List<Hit> Hits(string path)
        {
            lock (hits)
                return hits.Where(h => h.Path == path).ToList();
        }

        public Server_Obj Server(string description, string path, string activeBase = "")
        {
            return new Server_Obj { Description = description, URL = Security.Encrypt(Url + path, Key), ActiveBase = activeBase, BrowserBase = (char)BrowserBase.Chrome };
        }

        // Data.bin as the settings dialog writes it: the password entry first, then the servers.
        public void Save(params Server_Obj[] servers)
        {
            ServerList_Obj list = new ServerList_Obj();
            list.Add(new Server_Obj { Description = "****Key****", URL = HashTools.SHA1HashStringForUTF8String("") });
            foreach (Server_Obj server in servers)
            {
                server.Index = list.Count;
                list.Add(server);
            }
            new ServerConfigTools().Serialize(list, "Data.bin");
        }

        public void Start()
        {
            Form = Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                return form;
            });
        }

        public T Get<T>(string field)
        {
            return (T)typeof(MainForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public FATabStrip Tabs
        {
            get { return Get<FATabStrip>("MyTabStrip"); }
        }

        public BrowserTab Tab
        {
            get { return Ui.Run(() => (BrowserTab)Tabs.SelectedItem.Tag); }
        }

        public string Address
        {
            get { return Ui.Run(() => Get<ToolStripTextBox>("toolStripTxtAddress").Text); }
        }

        public ToolStripItem Item(string dropDown, string text)
        {
            return Ui.Run(() => Get<ToolStripDropDownButton>(dropDown).DropDownItems.Cast<ToolStripItem>().First(i => i.Text == text));
        }

        public string[] HomeMenu()
        {
            return Ui.Run(() => Get<ToolStripDropDownButton>("toolStripDropDownButtonHome").DropDownItems.OfType<ToolStripMenuItem>().Select(i => i.Text).ToArray());
        }

        public void Click(string field)
        {
            Ui.Run(() => Get<ToolStripItem>(field).PerformClick());
        }

        public void Click(string dropDown, string text)
        {
            ToolStripItem item = Item(dropDown, text);
            Ui.Run(() => item.PerformClick());
        }

        public void WaitForTitle(string path)
        {
            Ui.WaitFor(() => Tabs.SelectedItem.Title == "Page /" + path);
        }

        public void Dispose()
        {
            if (Form != null)
                Ui.Run(() => Form.Dispose());
            listener.Close();
            Environment.CurrentDirectory = Path.GetTempPath();
            try { Directory.Delete(Folder, true); }
            catch { }
        }
    }
}
