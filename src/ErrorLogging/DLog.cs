/*
 * Appends timestamped lines to log.txt in a DesktopCMS_Pro folder under the user's application
 * data. The file opens on the first Write and callers share it through the lock. CloseAndFlush
 * closes it, and a later Write opens it again in append mode.
 */
using System;
using System.Globalization;
using System.IO;

namespace ErrorLogging
{
    public enum DLogEventLevel { Info, Information, Notification, Warning, Error, Fatal }

    public class DLog
    {
        public static DLog Logger { get; } = new DLog();

        private readonly object sync = new object();
        private StreamWriter writer;

        public void Write(DLogEventLevel level, string message, Exception exception = null)
        {
            // A line reads like yyyy-MM-dd HH:mm:ss [Warning] message, with the exception's text
            // appended after a space.
            var line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " [" + level + "] " + message;
            if (exception != null)
                line += " " + exception;
            lock (sync)
            {
                if (writer == null)
                {
                    var dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DesktopCMS_Pro");
                    Directory.CreateDirectory(dir);
                    writer = new StreamWriter(Path.Combine(dir, "log.txt"), true) { AutoFlush = true };
                }
                writer.WriteLine(line);
            }
        }

        public void CloseAndFlush()
        {
            lock (sync)
            {
                if (writer == null)
                    return;
                writer.Flush();
                writer.Dispose();
                writer = null;
            }
        }
    }
}
