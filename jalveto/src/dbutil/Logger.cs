/*
 * Writes one line per error to a log file: a timestamp, the numeric code and the text, with the
 * enum name in front for eMessage codes. Every public overload ends in the private writer.
 */
using System;
using System.IO;

namespace dbutil
{
    public enum eMessage
    {
        errOrderUpdating = 8101,
        /// <summary>
        /// Each following member counts up from 8101, so errSendIngOrder is 8106.
        /// </summary>
        errDownloadingPrice,
        errPriceUpdating,
        errPicsDownloading,
        errPriceNotConnection,
        errSendIngOrder
    }

    /// <summary>
    /// Appends a dated line for each error, with its code, to the log file.
    /// </summary>
    public class Logger
    {
        private string file;

        public Logger(string file)
        {
            this.file = file;
        }

        public void LogError(eMessage message, Exception e)
        {
            LogError((int)message, message + ": " + e.Message);
        }

        public void LogError(eMessage message, string text)
        {
            LogError((int)message, message + ": " + text);
        }

        public void LogError(int code, Exception e)
        {
            LogError(code, e.Message);
        }

        private void LogError(int code, string text)
        {
            // Line breaks in the text become spaces, so each error stays on a single line;
            // AppendAllText creates the file if it is absent.
            File.AppendAllText(file, String.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}{3}", DateTime.Now, code, text.Replace('\r', ' ').Replace('\n', ' '), Environment.NewLine));
        }
    }
}
