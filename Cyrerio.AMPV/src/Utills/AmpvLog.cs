using Cyrerio.AMPV.Model;
using System;
using System.IO;
using System.Text;

namespace Cyrerio.AMPV.Utills
{
    public class AmpvLog
    {
        public enum LogStatus
        {
            Trace,
            Success,
            Failed,
            Exception
        }
        public void WriteLog(LogStatus logStatus, string msg, Exception exception = null)
        {
            try
            {
                using (var logWriter = new StreamWriter(AmpvConstancts.LogFilePath, true, Encoding.UTF8))
                {
                    logWriter.WriteLine("[{0}] [<{1}> {2}]", DateTime.Now.ToString(), logStatus.ToString(), msg);
                    if (exception != null)
                    {
                        logWriter.WriteLine("({0}) {1}", exception.GetType().Name, exception.Message);
                        logWriter.WriteLine("{0}", exception.StackTrace);
                    }
                }
            }
            catch (Exception)
            {
                Console.WriteLine("Log 를 작성할 수 없습니다");
            }
        }

        public void WriteLogInDebug(LogStatus logStatus, string msg, Exception exception = null)
        {
#if DEBUG
            WriteLog(logStatus, msg, exception);
#endif
        }
    }
}
