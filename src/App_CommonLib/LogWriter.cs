/*
 * Appends timestamped lines to a per-day log file in a Log folder beside the application, through
 * one lazily created shared LogWriter.
 */
using System;
using System.IO;

namespace App_CommonLib
{
    public class LogWriter
    {
        private static LogWriter m_logWriter;

        public static LogWriter InitLogWriter()
        {
            if (m_logWriter == null)
                m_logWriter = new LogWriter();

            return m_logWriter;
        }

        public void Write(string fileHeader, string content)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            Directory.CreateDirectory(folder);
            // For example, fileHeader "ERROR" gives Log/ERROR_yyyyMMdd.log, so each day's lines go
            // to a new file.
            string file = Path.Combine(folder, fileHeader + "_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
            lock (this)
            {
                File.AppendAllText(file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + content + Environment.NewLine);
            }
        }
    }
}
