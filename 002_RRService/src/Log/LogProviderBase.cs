using System;
using System.Collections.Generic;
using System.IO;

namespace CrossCompileSharing.Log
{
    /// <summary>
    /// Основа поставщика лога: записи копятся в буфере и сохраняются в файл в папке FolderPath.
    /// </summary>
    public abstract class LogProviderBase : ILogProvider
    {
        /// <summary>
        /// Имя приложения (входит в имя файла лога).
        /// </summary>
        public static string ApplicationName { get; set; }

        /// <summary>
        /// Папка, в которой сохраняются файлы лога.
        /// </summary>
        public static string FolderPath { get; set; }

        /// <summary>
        /// Записи, ожидающие сохранения.
        /// </summary>
        protected readonly List<LogItem> _logItemsBuffer = new List<LogItem>();

        [ThreadStatic]
        private static bool _isSaving;

        public abstract void Write(LogItem logItem);

        /// <summary>
        /// Помещает запись в буфер и сразу сохраняет буфер.
        /// </summary>
        protected void WriteInternaly(LogItem logItem)
        {
            if (logItem == null || logItem.IsEmpty) return;

            lock (_logItemsBuffer)
            {
                _logItemsBuffer.Add(logItem);
            }

            // запись, сделанная во время сохранения (например, об ошибке создания папки), сохранится со следующей
            if (_isSaving) return;
            _isSaving = true;
            try
            {
                SaveLogs(LogProviderConfig.WriteMode.Immediately);
            }
            catch
            {
                // лог не должен ронять приложение; записи остаются в буфере до следующей попытки
            }
            finally
            {
                _isSaving = false;
            }
        }

        protected virtual void EnsureLogFolderExist()
        {
            if (!Directory.Exists(FolderPath)) Directory.CreateDirectory(FolderPath);
        }

        protected abstract void SaveLogs(LogProviderConfig.WriteMode writeMode);

        /// <summary>
        /// Путь к текущему файлу лога: папка FolderPath, имя из имени приложения, даты и уровня важности.
        /// </summary>
        protected string GetActualLogFilePath(LogProviderConfig.FileNameWithEmergency fileNameWithEmergency)
        {
            string fileName = String.Format("{0}_{1:yyyy-MM-dd}_{2}.log", (ApplicationName ?? String.Empty).Trim('-'), DateTime.Now, fileNameWithEmergency);
            return Path.Combine(FolderPath, fileName.TrimStart('_'));
        }

        /// <summary>
        /// Сохраняет оставшиеся записи перед завершением приложения.
        /// </summary>
        protected void PrepareForShutdown()
        {
            try
            {
                SaveLogs(LogProviderConfig.WriteMode.OnShutdown);
            }
            catch
            {
            }
        }
    }
}
