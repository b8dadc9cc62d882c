// Stand-in for Microsoft Edge WebView2 (Microsoft.Web.WebView2.Core), a browser engine that needs the Edge
// runtime on Windows: a plain replacement that fetches pages over HTTP and keeps history and cookies,
// with only the members that CalneRen Security Browser uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace Microsoft.Web.WebView2.Core
{
    public class WebView2RuntimeNotFoundException : Exception
    {
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        internal CoreWebView2NavigationCompletedEventArgs(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }

        public bool IsSuccess { get; private set; }
    }

    public class CoreWebView2Settings
    {
        /// <summary>
        /// These settings are only stored in this stub and change nothing, whereas WebView2
        /// switches the matching browser features.
        /// </summary>
        public bool AreDevToolsEnabled { get; set; }

        public bool AreBrowserAcceleratorKeysEnabled { get; set; }

        public bool AreDefaultContextMenusEnabled { get; set; }

        public bool AreDefaultScriptDialogsEnabled { get; set; }
    }

    public class CoreWebView2WebResourceRequest
    {
        internal string Uri;
        internal string Method;
        internal Stream Content;
        internal string Headers;
    }

    public class CoreWebView2Profile
    {
        internal CookieContainer Cookies = new CookieContainer();

        public Task ClearBrowsingDataAsync()
        {
            // Only cookies are discarded here, whereas WebView2 clears every kind of browsing data
            // for the profile.
            Cookies = new CookieContainer();
            return Task.FromResult(0);
        }
    }

    public class CoreWebView2Environment
    {
        internal static readonly CoreWebView2Environment Default = new CoreWebView2Environment();

        internal readonly CoreWebView2Profile Profile = new CoreWebView2Profile();

        public static string GetAvailableBrowserVersionString(string browserExecutableFolder)
        {
            // Ignores the folder and returns this assembly's version, whereas WebView2 reports the
            // version of the installed runtime.
            return typeof(CoreWebView2Environment).Assembly.GetName().Version.ToString();
        }

        public CoreWebView2WebResourceRequest CreateWebResourceRequest(string uri, string method, Stream postData, string headers)
        {
            return new CoreWebView2WebResourceRequest { Uri = uri, Method = method, Content = postData, Headers = headers };
        }
    }

    public class CoreWebView2
    {
        private readonly WinForms.WebView2 owner;
        private readonly List<Uri> history = new List<Uri>();
        private int position = -1;
        private HttpWebRequest current;

        internal CoreWebView2(WinForms.WebView2 owner)
        {
            this.owner = owner;
            Settings = new CoreWebView2Settings();
        }

        public event EventHandler<object> HistoryChanged;

        public CoreWebView2Settings Settings { get; private set; }

        public CoreWebView2Environment Environment
        {
            get { return CoreWebView2Environment.Default; }
        }

        public CoreWebView2Profile Profile
        {
            get { return Environment.Profile; }
        }

        public string DocumentTitle { get; private set; }

        public bool CanGoBack
        {
            get { return position > 0; }
        }

        public bool CanGoForward
        {
            get { return position < history.Count - 1; }
        }

        public void Navigate(string uri)
        {
            NavigateWithWebResourceRequest(Environment.CreateWebResourceRequest(uri, "GET", null, ""));
        }

        public void NavigateWithWebResourceRequest(CoreWebView2WebResourceRequest request)
        {
            Fetch(request, -1);
        }

        internal void GoBack()
        {
            if (CanGoBack)
                Navigate(position - 1);
        }

        internal void GoForward()
        {
            if (CanGoForward)
                Navigate(position + 1);
        }

        internal void Stop()
        {
            if (current != null)
                current.Abort();
        }

        private void Navigate(int historyIndex)
        {
            Fetch(Environment.CreateWebResourceRequest(history[historyIndex].ToString(), "GET", null, ""), historyIndex);
        }

        private void Fetch(CoreWebView2WebResourceRequest request, int historyIndex)
        {
            SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();
            HttpWebRequest web = (HttpWebRequest)WebRequest.Create(request.Uri);
            web.Method = request.Method;
            web.CookieContainer = Profile.Cookies;
            foreach (string line in (request.Headers ?? "").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int colon = line.IndexOf(':');
                web.Headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }

            if (current != null)
                current.Abort();
            current = web;

            Task.Run(() =>
            {
                Uri address = web.RequestUri;
                string text;
                bool success;
                try
                {
                    if (request.Content != null)
                    {
                        using (Stream body = web.GetRequestStream())
                            request.Content.CopyTo(body);
                    }

                    using (WebResponse response = web.GetResponse())
                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        address = response.ResponseUri;
                        text = reader.ReadToEnd();
                        success = true;
                    }
                }
                catch (Exception ex)
                {
                    text = ex.Message;
                    success = false;
                }

                context.Post(state => Complete(web, address, text, success, historyIndex), null);
            });
        }

        private void Complete(HttpWebRequest web, Uri address, string text, bool success, int historyIndex)
        {
            if (web != current || owner.IsDisposed)
                return;

            current = null;
            // The title comes from a regular expression over the raw response, whereas WebView2
            // takes it from the rendered document.
            Match title = Regex.Match(text, "<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            DocumentTitle = title.Success ? WebUtility.HtmlDecode(title.Groups[1].Value).Trim() : address.ToString();
            if (success && historyIndex >= 0)
            {
                position = historyIndex;
            }
            else if (success && (position < 0 || history[position] != address))
            {
                history.RemoveRange(position + 1, history.Count - position - 1);
                history.Add(address);
                position = history.Count - 1;
            }

            owner.Show(address, text);
            if (HistoryChanged != null)
                HistoryChanged(this, null);
            owner.OnNavigationCompleted(new CoreWebView2NavigationCompletedEventArgs(success));
        }
    }
}
