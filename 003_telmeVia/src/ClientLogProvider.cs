using System.Diagnostics;
using CrossCompileSharing.Log;

namespace telmeVia
{
    /// <summary>
    /// Лог клиента. Silverlight не пишет в файлы на диске, поэтому записи выводятся в отладочный вывод.
    /// </summary>
    public class ClientLogProvider : ILogProvider
    {
        public void Write(LogItem logItem)
        {
            // Null or empty items are skipped silently.
            if (logItem == null || logItem.IsEmpty)
                return;

            // Compiled only with DEBUG defined, so release builds log nothing.
            Debug.WriteLine(logItem.ToString());
        }
    }
}
