using System;
using System.Linq;
using System.Text;
using System.Web;
using System.IO; 
using System.Runtime.CompilerServices;

namespace BRIDEREX.Controllers
{
    public class Log
    {
        /// <summary>
        /// Appends one line to a per-day file named "{yyyy-MM-dd}_WriteLog.log" under RootPath. The
        /// path is joined by plain concatenation, so RootPath needs a trailing separator. Calls run
        /// one at a time, so writers at the same time neither fail nor lose lines.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void DirectWriteLog(string RootPath, string logMessage)
        {
            string logFileNm;

            logFileNm = string.Format("{0}_WriteLog.log", DateTime.Now.ToString("yyyy-MM-dd"));

            // The prefix looks like "[yyyy-MM-dd HH:mm:ss]", with no space before the message.
            string formattedStr = String.Format("[{0} {1}]",
                DateTime.Now.ToString("yyyy-MM-dd"),
                DateTime.Now.ToString("HH:mm:ss"));

            StreamWriter logFile = null;
            FileStream fs = null;

            if (!Directory.Exists(RootPath)) Directory.CreateDirectory(RootPath);

            try
            {
                // Appends when the file exists and uses CreateNew otherwise.
                if (File.Exists(RootPath + logFileNm)) fs = new FileStream(RootPath + logFileNm, System.IO.FileMode.Append);
                else fs = new FileStream(RootPath + logFileNm, System.IO.FileMode.CreateNew);

                // Encoding.Default is the server's ANSI code page.
                logFile = new StreamWriter(fs, Encoding.Default);
                logFile.WriteLine(formattedStr + logMessage);
            }
            finally
            {
                // Closing the writer also closes the underlying stream.
                if (logFile != null)
                {
                    logFile.Flush();
                    logFile.Close();
                }
            }
        }
    }
}
