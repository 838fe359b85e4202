/*
 * Reads a whole file into memory, posts it as the raw body of an asynchronous HTTP POST to the
 * handler under the application root, and passes the trimmed response text to the caller's
 * callback. The request stream and the response are obtained in two nested callbacks that capture
 * the file bytes, the request and the caller's synchronization context. An exception in either
 * stage is reported to the user through ShowUploadError, and the callback is then not invoked.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using telmeVia.UiUtils;

namespace telmeVia.Code
{
    /// <summary>
    /// Передача файла на сервер обработчику FileManager.ashx (BillAnalyserWebApp.Code.FileManager):
    /// тело запроса - содержимое файла, ответ - ключ, по которому сервер найдет файл (например, ImportFrom1cTxt).
    /// </summary>
    public static class FileManager
    {
        private const string HandlerName = "FileManager.ashx";

        /// <summary>
        /// Передать файл на сервер; fileUploadedAction получает ключ файла на сервере
        /// (в потоке, из которого вызван UploadFile, если у него есть контекст синхронизации).
        /// </summary>
        public static void UploadFile(FileInfo file, Action<string> fileUploadedAction)
        {
            byte[] fileContent;
            using (Stream fileStream = file.OpenRead())
            {
                fileContent = new byte[fileStream.Length];
                int offset = 0;
                // Read may return fewer bytes than requested, so it is repeated until the buffer
                // is full; a return of 0 ends the loop early, the rest of the buffer stays zero
                // and the full array length is still sent.
                while (offset < fileContent.Length)
                {
                    int read = fileStream.Read(fileContent, offset, fileContent.Length - offset);
                    if (read == 0)
                        break;
                    offset += read;
                }
            }

            // Captured before the asynchronous calls, because their callbacks run on other threads
            // where Current is different; it is used to return the result to the caller's thread.
            SynchronizationContext callerContext = SynchronizationContext.Current;
            var request = (HttpWebRequest)WebRequest.Create(new Uri(ServiceUtils.RootRelativeAppUrl + HandlerName));
            request.Method = "POST";
            request.ContentType = "application/octet-stream";

            request.BeginGetRequestStream(requestStreamResult =>
            {
                try
                {
                    using (Stream requestStream = request.EndGetRequestStream(requestStreamResult))
                    {
                        requestStream.Write(fileContent, 0, fileContent.Length);
                    }

                    // The response is requested only after the request stream is disposed, so the
                    // body is complete; an exception thrown while starting it falls to the outer
                    // catch, one from EndGetResponse to the inner catch.
                    request.BeginGetResponse(responseResult =>
                    {
                        string fileUniqueKey;
                        try
                        {
                            using (WebResponse response = request.EndGetResponse(responseResult))
                            using (var responseReader = new StreamReader(response.GetResponseStream()))
                            {
                                fileUniqueKey = responseReader.ReadToEnd().Trim();
                            }
                        }
                        catch (Exception exception)
                        {
                            ShowUploadError(file, exception);
                            return;
                        }

                        // With a context the callback is queued through Post and runs later on the
                        // caller's thread; without one it runs directly on the response callback
                        // thread.
                        if (callerContext != null)
                            callerContext.Post(state => fileUploadedAction(fileUniqueKey), null);
                        else
                            fileUploadedAction(fileUniqueKey);
                    }, null);
                }
                catch (Exception exception)
                {
                    ShowUploadError(file, exception);
                }
            }, null);
        }

        private static void ShowUploadError(FileInfo file, Exception exception)
        {
            GlobalInformer.ShowMessage(string.Format("Невозможно передать файл \"{0}\" на сервер: {1}", file.Name, exception.Message));
        }
    }
}
