namespace CrossCompileSharing.Data
{
	/// <summary>
	/// Представляет собой результат выполнения метода серверной части системы. Описывает наличие бизнес-ошибок, рекомендации в стиле "спектов" (не явка) при выполнении метода на сервере,
	///данные на обработке которых основаны результаты выполнения метода.
	/// </summary>
	public class ServiceResult
	{
		/// <summary>
		/// Безошибочный результат с данными true.
		/// </summary>
		public static ServiceResult<bool> GetTrueServiceResult()
		{
			// A new instance on every call, so errors added by one caller never reach another.
			return new ServiceResult<bool> { DataOrNullOrDefValue = true };
		}

		/// <summary>
		/// Безошибочный результат с данными false.
		/// </summary>
		public static ServiceResult<bool> GetFalseServiceResult()
		{
			return new ServiceResult<bool> { DataOrNullOrDefValue = false };
		}

		/// <summary>
		/// Принять режим обработки (пока только 1).
		/// Поддержживается режим:
		/// 1. Добавлять ошибку по умолчанию
		/// </summary>
		public enum AddBusinessErrorWithDefaultError
		{
			/// <summary>
			/// Добавлять ошибку по умолчанию.
			/// </summary>
			Yes,

			No,

			/// <summary>
			/// DoNothing shares the value of No and InternalServerError shares Yes, so comparing
			/// with Yes also matches InternalServerError.
			/// </summary>
			DoNothing = No,

			InternalServerError = Yes
		}
	}
}
