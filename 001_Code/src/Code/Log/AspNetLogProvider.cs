/*
 * Logs to files for the ASP.NET host by buffering log items and appending them to a file under the
 * system temp folder. The static constructor sets the shared application name and folder, each
 * instance hooks application shutdown, and SaveLogs flushes the buffer in occurrence order.
 */
using System;
using System.Linq;
using System.Text;
using System.Web.Hosting;
using CrossCompileSharing.Log;

namespace BillAnalyserWebApp.Code.Log
{
    public sealed class AspNetLogProvider : LogProviderBase
    {
        static AspNetLogProvider()
        {
            // Slashes in the virtual path become dashes, e.g. "/bill" gives "-bill".
            LogProviderBase.ApplicationName = HostingEnvironment.ApplicationVirtualPath.Replace('/', '-');
            FolderPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), LogProviderConfig.SaveFolderName);
       }

        public AspNetLogProvider(){
            // Each new instance adds another PrepareForShutdown handler to Global.End.
            Global.End += new Action(PrepareForShutdown);
        }

        public override void Write(LogItem logItem){
           WriteInternaly(logItem);           
        }

        protected override void EnsureLogFolderExist()
        {
            try
            {
                if (!System.IO.Directory.Exists(FolderPath)) System.IO.Directory.CreateDirectory(FolderPath);
            }
            catch(Exception ex)
            {
                Write(LogItem.GetLogItemFromException("Невозможно создать дирректорию для хранения логов.", ex));
            }

        }

        protected override void SaveLogs(LogProviderConfig.WriteMode writeMode)
        {
            EnsureLogFolderExist();
            lock (_logItemsBuffer)
            {
                if(_logItemsBuffer.Count == 0) return;

                string filename = GetActualLogFilePath(LogProviderConfig.FileNameWithEmergency.Fatal);
                StringBuilder accumulatedLogText = new StringBuilder();
                // Items are appended oldest first by Occurrence. If the file write throws, Clear
                // is skipped and the items stay buffered.
                _logItemsBuffer.OrderBy(item => item.Occurrence).ToList().
                    ForEach(logItem => accumulatedLogText.Append(logItem));
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(filename, true))
                {
                   sw.Write(accumulatedLogText.ToString());
                }
                _logItemsBuffer.Clear();                                          
            }                    
        }
    }
}
