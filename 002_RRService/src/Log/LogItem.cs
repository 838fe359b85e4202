using System;
using System.Text;
using CrossCompileSharing.Code;

namespace CrossCompileSharing.Log
{
	/// <summary>
	/// Объект создается, например, из исключения или из сообщения об ошибке. Объект готовится для дальнейшей отправки в лог.
	/// </summary>
	public class LogItem
	{
		/// <summary>
		/// Конструктор.
		/// </summary>
		public LogItem()
		{
			// Captures the stack where the item is built, which may differ from where the error
			// arose.
			StackTrace = CodeUtils.GetStackTrace();
		}

		/// <summary>
		/// Lets exception items keep the exception's own trace instead of the current one.
		/// </summary>
		private LogItem(string stackTrace)
		{
			StackTrace = stackTrace;
		}

		/// <summary>
		/// Фабрика для создания LogItem по Exception.
		/// </summary>
		public static LogItem GetLogItemFromException(string header, Exception ex)
		{
			LogItem newLogItem = GetLogItemFromException(ex);
			newLogItem.Header = header;

			return newLogItem;
		}

		/// <summary>
		/// Фабрика для создания LogItem по Exception.
		/// </summary>
		public static LogItem GetLogItemFromException(Exception ex)
		{
			string text = GetLogTextFromExceptionInternally(ex).ToString();

			if (ex != null)
			{
				// ex.StackTrace is null for an exception that was never thrown, so the logged
				// trace is then blank.
				return new LogItem(ex.StackTrace) { Message = text};

			}
			return new LogItem { Message = text};
		}
		
		private static StringBuilder GetLogTextFromExceptionInternally(Exception ex)
		{
			// A null exception still produces text, with the current stack embedded in the
			// message.
			if (ex == null)
				return GetMessageForEmptyException();

			var message = new StringBuilder();
			message.AppendLine(String.Format(@"Exception. Type Of ""{0}"".", ex.GetType().FullName));
			message.AppendLine(ex.Message);

			// Recurses down the InnerException chain, so each nested exception adds its type and
			// message, outermost first.
			if (ex.InnerException != null)
			{
				message.AppendLine("InnerException:");
				message.Append(GetLogTextFromExceptionInternally(ex.InnerException).ToString());
			}

			return message;
		}

		private static StringBuilder GetMessageForEmptyException()
		{
			var message = new StringBuilder();
			message.AppendLine("Вместо объекта исключения была передана ссылка на null.");
			message.AppendLine("StackTrace:");
			message.AppendLine(CodeUtils.GetStackTrace());
			return message;
		}

		/// <summary>
		/// Имя пользователя. По умолчанию — текст для неизвестного пользователя.
		/// </summary>
		public string UserName
		{
			get { return _userName; }
			set
			{
				_userName = value;
			}
		}
		/// <summary>
		/// A null assigned later is written as a blank UserName line.
		/// </summary>
		private string _userName = LogProviderConfig.UnknownUserText;

		/// <summary>
		/// Зоголовок сообщения об ошибке.
		/// </summary>
		public string Header { get; set; }
		
		/// <summary>
		/// Собственно сообщение.
		/// </summary>
		public string Message { get; set; }

		/// <summary>
		/// Время возникновения. (проставляется автомтически)
		/// </summary>
		public DateTime Occurrence
		{
			get { return _occurrence; }
		}
		/// <summary>
		/// Local time, fixed at construction rather than when ToString runs.
		/// </summary>
		private readonly DateTime _occurrence = DateTime.Now;

		/// <summary>
		/// Стек вызова.
		/// </summary>
		public string StackTrace
		{
			get { return _stackTrace; }
			private set
			{
				_stackTrace = value;
			}
		}
		private string _stackTrace;

		/// <summary>
		/// Возвращает false, если сообщение имеет смысл (не пустое).
		/// </summary>
		public bool IsEmpty
		{
			// Either Message or Header alone makes the item non-empty. StackTrace is not
			// considered.
			get { return String.IsNullOrEmpty(Message) && String.IsNullOrEmpty(Header); }
		}

		/// <summary>
		/// Конвертация в "ту" строку, которая будет записана в лог.
		/// </summary>
		public override string ToString()
		{
			// Returns null, not empty text, for an empty item, so callers must check before
			// writing.
			if (IsEmpty)
				return null;

			var logText = new StringBuilder();

			// Two-digit year and seven fractional-second digits, which is 100 ns resolution.
			logText.AppendLine(this.Occurrence.ToString("dd.MM.yy _ HH:mm:ss _ fffffff"));
			logText.Append("UserName: ").AppendLine(UserName);
			logText.AppendLine(Header ?? LogProviderConfig.DefaultHeader);
			logText.AppendLine(Message);
			logText.AppendLine("StackTrace:");
			logText.AppendLine(StackTrace);
			logText.AppendLine("---");

			return logText.ToString();
		}
	}
}
