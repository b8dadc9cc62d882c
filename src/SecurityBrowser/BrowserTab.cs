/*
 * Declares the browser engine choice, stored as a char in Server_Obj.BrowserBase (Chrome casts to
 * '1'), and a plain holder for one tab's WebView2, tab items, URLs, zoom, counters and timer.
 */
using System;

using FarsiLibrary.Win;

using Microsoft.Web.WebView2.WinForms;

namespace CalneRen
{
    public enum BrowserBase
    {
        IE = '0',
        Chrome = '1'
    }

    public class BrowserTab
    {
        public bool IsOpen;
        public WebView2 IEBrowser;
        public FATabStripItem Tab;
        public FATabStripItem OrigTab;
        public string OrigURL;
        public string CurURL;
        public string Title;
        public string RefererURL;
        public int ZoomLevel;
        public int ScanCount;
        public DateTime DateCreated;
        public System.Windows.Forms.Timer mTimer;
    }
}
