/*
 * Appends timestamped lines, tagged with a verbosity level, to DesktopScraper.log in the program's
 * base directory. Every write and Close take one lock. The writer is opened in append mode on
 * first use, or again after Close, and flushes each line.
 */
using System;
using System.IO;

namespace DCLogger
{
    public enum Verbosity
    {
        Normal,
        Required
    }

    /// <summary>
    /// Writes timestamped lines to the log file beside the program.
    /// </summary>
    public static class Logger
    {
        private static readonly string _path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DesktopScraper.log");
        private static readonly object _lock = new object();
        private static StreamWriter _writer;

        public static void WriteMessage(string message)
        {
            WriteMessage(message, Verbosity.Normal);
        }

        public static void WriteMessage(Exception ex)
        {
            // Exceptions are logged as Required, with ToString giving the type, message and stack
            // trace.
            WriteMessage(ex.ToString(), Verbosity.Required);
        }

        public static void WriteMessage(string message, Verbosity verbosity)
        {
            lock (_lock)
            {
                if (_writer == null)
                {
                    _writer = new StreamWriter(_path, true) { AutoFlush = true };
                }
                _writer.WriteLine("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, verbosity, message);
            }
        }

        public static void Close()
        {
            lock (_lock)
            {
                if (_writer != null)
                {
                    _writer.Close();
                    // Clearing the field lets a later WriteMessage reopen the file instead of
                    // writing to a closed writer.
                    _writer = null;
                }
            }
        }
    }
}
