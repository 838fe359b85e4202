using System;
using System.Collections.Generic;
using System.Reflection;

namespace CrossCompileSharing.Data
{
	/// <summary>
	/// Бизнес-ошибки результата выполнения метода серверной части системы (тексты, предназначенные для пользователя).
	/// </summary>
	[Obfuscation(Exclude = true)]
	public class BusinessError
	{
		/// <summary>
		/// Без ошибок.
		/// </summary>
		public BusinessError()
		{
		}

		/// <summary>
		/// С одной ошибкой (пустой текст ошибкой не считается).
		/// </summary>
		public BusinessError(string businessErrorMessage)
		{
			// A null or empty text adds nothing, so the object then has no errors.
			Add(businessErrorMessage);
		}

		/// <summary>
		/// Тексты бизнес-ошибок.
		/// </summary>
		public List<string> Errors
		{
			// Created on first read, so Errors never returns null, even after the setter was given
			// null.
			get { return _errors ?? (_errors = new List<string>()); }
			set { _errors = value; }
		}
		private List<string> _errors;

		/// <summary>
		/// Есть ли бизнес-ошибки?
		/// </summary>
		public bool HasErrors
		{
			get { return Errors.Count > 0; }
		}

		/// <summary>
		/// Добавляет текст бизнес-ошибки.
		/// </summary>
		public void Add(string businessErrorMessage)
		{
			// Null or empty texts are skipped, so they never switch HasErrors to true.
			if (!String.IsNullOrEmpty(businessErrorMessage))
				Errors.Add(businessErrorMessage);
		}

		/// <summary>
		/// Добавляет бизнес-ошибки другого объекта.
		/// </summary>
		public void Add(BusinessError businessError)
		{
			// The texts are copied into this list; later changes to the other list do not show
			// here.
			if (businessError != null)
				Errors.AddRange(businessError.Errors);
		}

		/// <summary>
		/// Добавляет бизнес-ошибки результата другой операции.
		/// </summary>
		public void Add(IServiceResult serviceResult)
		{
			if (serviceResult != null)
				Add(serviceResult.BusinessErrorNotNulled);
		}

		/// <summary>
		/// Текст всех бизнес-ошибок (каждая с новой строки).
		/// </summary>
		public string GetAllErrorsText()
		{
			// With no errors this returns an empty string.
			return String.Join(Environment.NewLine, Errors);
		}
	}
}
