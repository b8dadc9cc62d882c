/*
 * Adds a Zoom method to the WinForms WebBrowser that calls the ActiveX control's ExecWB by late
 * binding with the optical-zoom command, no prompt and the percent; also declares event arguments
 * carrying a URL.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace CalneRen
{
    public class ExtendedWebBrowser : WebBrowser
    {
        private const int OLECMDID_OPTICAL_ZOOM = 63;
        private const int OLECMDEXECOPT_DONTPROMPTUSER = 2;

        public void Zoom(int percent)
        {
            ActiveXInstance.GetType().InvokeMember("ExecWB", BindingFlags.InvokeMethod, null, ActiveXInstance,
                new object[] { OLECMDID_OPTICAL_ZOOM, OLECMDEXECOPT_DONTPROMPTUSER, percent, null });
        }
    }

    public class NewWindow3EventArgs : EventArgs
    {
        public string BstrUrl;
    }
}
