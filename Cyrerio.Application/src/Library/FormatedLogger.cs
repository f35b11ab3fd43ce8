using Cyrerio.Application;
using System;
using System.IO;
using System.Text;

namespace Cyrerio.Library
{
    /// <summary>
    /// Writes one record a line (time, level, message), followed by the exception's type, message
    /// and stack when one is given. Writing never throws.
    /// </summary>
    public class FormatedLogger
    {
        private readonly object sync = new object();
        private readonly string path;

        /// <param name="path">log file</param>
        /// <param name="append">false starts the file anew</param>
        public FormatedLogger(string path, bool append)
        {
            this.path = path;
            if (!append)
            {
                try { File.WriteAllText(path, string.Empty); } catch (Exception) { }
            }
        }

        public void RecordLog(LogLevel level, string message, Exception exception)
        {
            var record = new StringBuilder();
            record.AppendFormat("[{0:yyyy-MM-dd HH:mm:ss.fff}] [{1}] {2}", DateTime.Now, level, message).AppendLine();
            if (exception != null)
            {
                record.AppendFormat("({0}) {1}", exception.GetType().FullName, exception.Message).AppendLine();
                record.AppendLine(exception.StackTrace);
            }

            lock (sync)
            {
                try
                {
                    File.AppendAllText(path, record.ToString(), Encoding.UTF8);
                }
                catch (Exception)
                {
                    Console.Error.Write(record.ToString());
                }
            }
        }
    }
}
