// Stand-in for Microsoft Edge WebView2 (Microsoft.Web.WebView2.WinForms): a plain control that shows the
// fetched page as text, scaled by ZoomFactor, with only the members that CalneRen Security Browser uses.
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        private string page = "";
        private double zoomFactor = 1;

        public WebView2()
        {
            SetStyle(ControlStyles.Selectable | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            BackColor = SystemColors.Window;
            Source = new Uri("about:blank");
        }

        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        public CoreWebView2 CoreWebView2 { get; private set; }

        public Uri Source { get; private set; }

        public bool CanGoBack
        {
            get { return CoreWebView2 != null && CoreWebView2.CanGoBack; }
        }

        public bool CanGoForward
        {
            get { return CoreWebView2 != null && CoreWebView2.CanGoForward; }
        }

        public double ZoomFactor
        {
            get { return zoomFactor; }
            set
            {
                zoomFactor = value;
                Invalidate();
            }
        }

        public Task EnsureCoreWebView2Async()
        {
            // Completes at once and needs no runtime, whereas WebView2 starts a browser process
            // here and fails when the runtime is missing.
            if (CoreWebView2 == null)
                CoreWebView2 = new CoreWebView2(this);

            return Task.FromResult(0);
        }

        public void GoBack()
        {
            CoreWebView2.GoBack();
        }

        public void GoForward()
        {
            CoreWebView2.GoForward();
        }

        public void Stop()
        {
            CoreWebView2.Stop();
        }

        internal void Show(Uri source, string text)
        {
            Source = source;
            page = text;
            Invalidate();
        }

        internal void OnNavigationCompleted(CoreWebView2NavigationCompletedEventArgs e)
        {
            if (NavigationCompleted != null)
                NavigationCompleted(this, e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Font font = new Font(Font.FontFamily, (float)(Font.Size * zoomFactor)))
            {
                // Draws the page source as wrapped plain text, whereas WebView2 renders the HTML.
                TextRenderer.DrawText(e.Graphics, page, font, ClientRectangle, ForeColor, TextFormatFlags.WordBreak);
            }
        }
    }
}
