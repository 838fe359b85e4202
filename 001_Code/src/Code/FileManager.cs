/*
 * Holds uploaded files in temporary storage under random keys. An HTTP request body is written to
 * a new temp file, registered in a static dictionary, and answered with its key. Other code later
 * looks the file up with GetFileInfo or removes it with DeleteFile, and all three methods share
 * the dictionary under a lock on it.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web;

namespace BillAnalyserWebApp.Code
{
    [Obfuscation(Exclude = true)]
    public class FileManager : IHttpHandler
    {
        /// <summary>
        /// The dictionary is shared by all requests and lasts as long as the application domain.
        /// Entries leave only through DeleteFile.
        /// </summary>
        private static readonly Dictionary<string, FileInfo> _files = new Dictionary<string, FileInfo>();


        public static FileInfo GetFileInfo(string fileUniqueKey)
        {
            lock (_files)
            {
                // An unknown key returns null rather than throwing.
                return _files.ContainsKey(fileUniqueKey) ? _files[fileUniqueKey] : null;
            }
        }

        public static void DeleteFile(string fileUniqueKey)
        {
            FileInfo info;

            lock (_files)
            {
                // The entry is removed under the lock first, so a second DeleteFile with the same
                // key finds nothing and returns. The disk delete then runs outside the lock.
                info = _files.ContainsKey(fileUniqueKey) ? _files[fileUniqueKey] : null;
                if (info == null) return;

                _files.Remove(fileUniqueKey);
            }

            // Refresh updates the cached Exists flag, so a file that is already gone is not
            // deleted again.
            info.Refresh();
            if (info.Exists)
            {
                info.Delete();
            }
        }


        public void ProcessRequest(HttpContext context)
        {
            var br = new BinaryReader(context.Request.InputStream);
            var info = new FileInfo(Path.GetTempFileName());
            using (var fs = info.OpenWrite())
            {
                // Copies the request body one byte at a time, for the stream's full Length.
                for (int i = 0; i < context.Request.InputStream.Length; i++)
                {
                    fs.WriteByte(br.ReadByte());
                }
            }

            // Format "N" gives 32 hex digits with no hyphens, and this is the plain-text body the
            // client receives.
            var uniqueKey = System.Guid.NewGuid().ToString("N");

            lock (_files)
            {
                _files.Add(uniqueKey, info);
            }

            context.Response.ContentType = "text/plain";
            context.Response.Write(uniqueKey);
        }

        public bool IsReusable
        {
            get { return false; }
        }
    }
}
