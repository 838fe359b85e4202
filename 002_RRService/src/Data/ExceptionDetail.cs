using System;
using System.Reflection;

namespace CrossCompileSharing.Data
{
	/// <summary>
	/// Описание исключения, передаваемое клиенту в сообщении об ошибке (FaultContract).
	/// </summary>
	[Obfuscation(Exclude = true)]
	public class ExceptionDetail
	{
		/// <summary>
		/// Конструктор.
		/// </summary>
		public ExceptionDetail()
		{
		}

		/// <summary>
		/// Описание по исключению.
		/// </summary>
		public ExceptionDetail(Exception exception)
		{
			// A null exception throws NullReferenceException here.
			Type = exception.GetType().FullName;
			Message = exception.Message;
			StackTrace = exception.StackTrace;
			HelpLink = exception.HelpLink;
			// Recurses down the whole inner-exception chain, so nesting depth equals chain length.
			if (exception.InnerException != null)
				InnerException = new ExceptionDetail(exception.InnerException);
		}

		/// <summary>
		/// Полное имя типа исключения.
		/// </summary>
		public string Type{ get; set; }

		/// <summary>
		/// Сообщение.
		/// </summary>
		public string Message{ get; set; }

		/// <summary>
		/// Стек вызова.
		/// </summary>
		public string StackTrace{ get; set; }

		/// <summary>
		/// Ссылка на справку.
		/// </summary>
		public string HelpLink{ get; set; }

		/// <summary>
		/// Внутреннее исключение.
		/// </summary>
		public ExceptionDetail InnerException{ get; set; }
	}
}
