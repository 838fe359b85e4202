namespace CrossCompileSharing.Log
{
	/// <summary>
	/// Настройки записи в лог.
	/// </summary>
	public static class LogProviderConfig
	{
		/// <summary>
		/// Имя пользователя в записи лога, если пользователь неизвестен.
		/// </summary>
		public static readonly string UnknownUserText = "Неизвестный пользователь";

		/// <summary>
		/// Заголовок записи лога, если заголовок не задан.
		/// </summary>
		public static readonly string DefaultHeader = "Сообщение:";

		/// <summary>
		/// Имя папки, в которой сохраняются файлы лога.
		/// </summary>
		public static readonly string SaveFolderName = "BillAnalyserLogs";

		/// <summary>
		/// Режим сохранения накопленных записей.
		/// </summary>
		public enum WriteMode
		{
			/// <summary>
			/// Сохранить сразу после записи в лог.
			/// </summary>
			Immediately,

			/// <summary>
			/// Сохранить оставшиеся записи перед завершением приложения.
			/// </summary>
			OnShutdown
		}

		/// <summary>
		/// Уровень важности, по которому именуется файл лога.
		/// </summary>
		public enum FileNameWithEmergency
		{
			/// <summary>
			/// Values follow declaration order (Fatal = 0, Error = 1, Info = 2), so reordering or
			/// inserting members changes the number behind every name wherever these values are
			/// stored or compared.
			/// </summary>
			Fatal,
			Error,
			Info
		}
	}
}
