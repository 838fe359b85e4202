namespace telmeVia.UserControls
{
    /// <summary>
    /// Состояние импорта, которое фоновый поток импорта передает в ReportProgress.
    /// </summary>
    internal class WorkerInfo
    {
        /// <summary>
        /// Both values are set only here and nothing else in this class assigns them, so an
        /// instance does not change after ReportProgress.
        /// </summary>
        public WorkerInfo(EnWorkerInfoType typeInfo, string message)
        {
            TypeInfo = typeInfo;
            Message = message;
        }

        /// <summary>
        /// Обработан файл с номером fileNumber из filesCount (процент выполнения передается в ReportProgress).
        /// </summary>
        public WorkerInfo(EnWorkerInfoType typeInfo, int fileNumber, int filesCount, string message)
            : this(typeInfo, message)
        {
        }

        public EnWorkerInfoType TypeInfo { get; private set; }

        /// <summary>
        /// Строка для протокола импорта.
        /// </summary>
        public string Message { get; private set; }
    }
}
