/*
 * Recursively deletes every file it can under the current user's Internet cache folder; locked or
 * denied files are skipped silently, and a missing folder means nothing is done.
 */
using System;
using System.IO;

namespace CalneRen
{
    public static class WebBrowserHelper
    {
        public static void ClearCache()
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);
            if (!Directory.Exists(folder))
                return;

            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                try { File.Delete(file); }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
        }
    }
}
