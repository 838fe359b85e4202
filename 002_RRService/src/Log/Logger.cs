/*
 * Static logging facade that keeps one ILogProvider, set once through InitLogger. Each Write
 * overload ends in that provider, with strings and exceptions first turned into LogItem objects.
 */
using System;

namespace CrossCompileSharing.Log
{
    public static class Logger
    {
        private static ILogProvider _logProvider;

        public static void InitLogger(ILogProvider logProvider)
        {
            // A second call throws, so the provider cannot be replaced after setup.
            if (_logProvider == null)
            {
                _logProvider = logProvider;
            }
            else
            {
                throw new Exception("Logger already inited!");
            }
        }

        /// <summary>
        /// Calling any Write before InitLogger dereferences a null provider and throws.
        /// </summary>
        public static void Write(string message)
        {
            _logProvider.Write(new LogItem { Message = message });
        }

        public static void Write(LogItem logItem)
        {   
            _logProvider.Write(logItem);
        }

        public static void Write(Exception ex, string header)
        {
            Write(LogItem.GetLogItemFromException(header, ex));
        }

        public static void Write(Exception ex)
        {
            Write(LogItem.GetLogItemFromException(ex));
        }

    }
}
