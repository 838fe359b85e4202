/*
 * Manages a single protocol log file in the temp folder, kept in static fields that all callers
 * share. CreateProtocol closes any open protocol, deletes its file and opens a new writer.
 * AddRecord appends time-stamped lines while a writer is open. CloseProtocol writes a closing line
 * and releases the writer.
 */
using System;
using System.Web;
using System.IO;
using CrossCompileSharing.Data;

namespace BillAnalyserWebApp.Code.Data
{
    public static class Protocols
    {
        private static String _currentProtocol = "";
        private static StreamWriter _swProtocol = null;
        private static Int32 countAnnonoim = 0;

        public static void CreateProtocol(Int64 id)
        {
            // The file is closed before it is deleted. After this, only the newest protocol stays
            // on disk. On the very first call the path is still empty, so File.Exists is false and
            // nothing is deleted.
            CloseProtocol();
            if (File.Exists(_currentProtocol))
            {
                File.Delete(_currentProtocol);
            }
            if (id == 0)
            {
                // An id of 0 takes its name from the counter. The first such call gives
                // protocol_annnonim_0.log and the next gives protocol_annnonim_1.log.
                _currentProtocol = Path.GetTempPath() + @"protocol_annnonim_" + countAnnonoim++ + ".log";
            }
            else
            {
                _currentProtocol = Path.GetTempPath() + @"protocol_" + id + ".log";
            }
            _swProtocol = new StreamWriter(_currentProtocol);
        }
        public static ServiceResult<bool> CloseProtocol()
        {
            if (_swProtocol != null)
            {
                AddRecord("Обработка данных по текущему счету завершена.");
                _swProtocol.Close();
                _swProtocol = null;
            }
            return new ServiceResult<bool>() { DataOrNullOrDefValue = true };
        }
        public static void AddRecord(string record)
        {
            // Records sent while no protocol is open are dropped silently.
            if (_swProtocol == null)
                return;
            DateTime dateTime = DateTime.Now;
            string logtext = String.Format("{0} - {1}", dateTime.ToShortTimeString(), record);
            _swProtocol.WriteLine(logtext);
        }

    }
}
