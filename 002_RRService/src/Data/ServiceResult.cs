using System;
using System.Reflection;
using CrossCompileSharing.Code;

namespace CrossCompileSharing.Data
{
	/// <summary>
	/// Представляет собой результат выполнения метода серверной части системы. Описывает наличие бизнес-ошибок, рекомендации в стиле "спектов" (не явка) при выполнении метода на сервере,
	/// данные на обработке которых основаны результаты выполнения метода.
	/// </summary>
	[Obfuscation(Exclude = true)]
	public class ServiceResult<TServiceData> : IServiceResult
	{
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="ServiceResult"/>. 
		/// Безошибочный результат.
		/// </summary>
		public ServiceResult()
		{
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="ServiceResult"/>. 
		/// Принять режим обработки.
		/// Поддежрживается режим:
		/// 1. Добавление бизнес-ошибки по умолчанию (в случае наличия ошибки "по умолчанию" в сервисе)
		/// </summary>
		/// <param name="addBusinessErrorWithDefaultError"> Добавлять бизнес-ошибку "по умолчанию" к результату выполнения метода. </param>
		public ServiceResult(ServiceResult.AddBusinessErrorWithDefaultError addBusinessErrorWithDefaultError)
		{
			// Only Yes, or its alias InternalServerError, adds the default text. No and DoNothing
			// give an error-free result.
			if (addBusinessErrorWithDefaultError == ServiceResult.AddBusinessErrorWithDefaultError.Yes)
				this.BusinessErrorNotNulled.Add("Произошла ошибка!");
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="ServiceResult"/>. Добавление бизнес-ошибки.
		/// </summary>
		/// <param name="businessError"> The business error. </param>
		public ServiceResult(BusinessError businessError)
		{
			// A null BusinessError adds nothing. Its texts are copied, so the passed object is not
			// shared with this result.
			this.BusinessErrorNotNulled.Add(businessError);
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="ServiceResult"/>. Добавление текста бизнес-ошибки.
		/// </summary>
		/// <param name="businessErrorMessage"> Текст бизнес-ошибки. </param>
		public ServiceResult(string businessErrorMessage)
		{
			// A null or empty text leaves the result error-free.
			this.BusinessErrorNotNulled.Add(businessErrorMessage);
		}

		/// <summary>
		/// Данные для обработки (полученные или сформированные методом).
		/// Если свойство "Отрицательного результата действия" установлено, то тип данных может быть спецефичным 
		/// для каждого свойства "Отрицатльного результата действия", а значение default(тип данных).
		/// Например:
		/// 1. свойство "Не найдены любые успешные результаты или авторизационные ошибки" (используется в методах получения данных)
		/// а значение свойства DataOrNullOrDefValue - null.
		/// 2. свойство "Доменная проблема" для операций, включающих "обработку данных" (изменение, добавление, удаление и.т.д.
		/// Для операций с доменными данными) 
		/// а значение свойства DataOrNullOrDefValue - default(тип данных).   
		/// </summary>
		public TServiceData DataOrNullOrDefValue { get; set; }

		/// <summary>
		/// Выполнена ли операция без бизнес-ошибок.
		/// </summary>
		public bool IsDone
		{
			get
			{
				// Depends only on the error list. Data is not checked, so a done result can still
				// hold null or default data.
				return !(BusinessErrorNotNulled.HasErrors);
			}
		}

		/// <summary>
		/// Есть ли бизнес-ошибки?
		/// </summary>
		public bool HasErrors
		{
			get { return this.BusinessErrorNotNulled.HasErrors; }
		}

		/// <summary>
		/// Бизнес-ошибки результата.
		/// </summary>
		public BusinessError BusinessErrorNotNulled
		{
			get { return this._businessErrorNotNulled; }
			set
			{
				// Outside deserialization the setter goes through
				// CodeUtils.ThrowSetterNotForUseException first. Code should add errors through
				// the Add methods rather than replace the object.
				if (!this._deserializing) CodeUtils.ThrowSetterNotForUseException();
				this._businessErrorNotNulled = value;
			}
		}

		/// <summary>
		/// Текст всех бизнес-ошибок результата.
		/// </summary>
		public string ErrorMessage
		{
			get { return BusinessErrorNotNulled.GetAllErrorsText(); }
		}

		/// <summary>
		/// Дополнительное сообщение от сервера.
		/// </summary>
		[Obsolete("Create messages on client! Use only ErrorMessage property.")]
		public string MessageFromServer { get; set; }

		/// <summary>
		/// Получает <see cref="ErrorMessage"/>, если он null или пустой, то <see cref="MessageFromServer"/>.
		/// </summary>
		[Obsolete("Create messages on client! Use only ErrorMessage property.")]
		public string ErrorMessageOrMessageFromServer
		{
			get
			{
				var businessError = this.BusinessErrorNotNulled.GetAllErrorsText();

				// MessageFromServer is used only when there are no business errors.
				return !String.IsNullOrEmpty(businessError)
						   ? businessError
						   : this.MessageFromServer;
			}
		}

		/// <summary>
		/// Получает <see cref="MessageFromServer"/>, если он null или пустой, то <see cref="ErrorMessage"/>.
		/// </summary>
		[Obsolete("Create messages on client! Use only ErrorMessage property.")]
		public string MessageFromServerOrErrorMessage
		{
			get
			{
				// The opposite order: business errors are shown only when MessageFromServer is
				// null or empty.
				return !String.IsNullOrEmpty(this.MessageFromServer)
						   ? this.MessageFromServer
						   : this.BusinessErrorNotNulled.GetAllErrorsText();
			}
		}

		/// <summary>
		/// Объединяет ошибки текущей операции с ошибками из другого результата операции (serviceResult).
		/// Это нужно для рекурсивной обработки операций в бизнес-компонентах.
		/// </summary>
		public void AddResultStates<TData>(ServiceResult<TData> serviceResult)
		{
			// Errors are appended, never replaced, so merging several results keeps every text. A
			// null serviceResult throws NullReferenceException.
			this.BusinessErrorNotNulled.Add(serviceResult.BusinessErrorNotNulled);

			if (!String.IsNullOrEmpty(serviceResult.MessageFromServer))
			{
				// Messages are joined line by line: "A" merged with "B" gives "A", a new line,
				// then "B". An empty incoming message changes nothing.
				this.MessageFromServer = String.IsNullOrEmpty(this.MessageFromServer)
											 ? serviceResult.MessageFromServer
											 : this.MessageFromServer + Environment.NewLine + serviceResult.MessageFromServer;
			}
		}

		/// <summary>
		/// Добавляет бизнес-ошибку.
		/// </summary>
		/// <param name="businessError"> The business error. </param>
		public void AddBusinessError(BusinessError businessError)
		{
			BusinessErrorNotNulled.Add(businessError);
		}

		/// <summary>
		/// Создает и добавляет бизнес-ошибку.
		/// </summary>
		/// <param name="businessErrorMessage">
		/// Сообщение бизнес ошибки.
		/// </param>
		public void AddBusinessError(string businessErrorMessage)
		{
			BusinessErrorNotNulled.Add(businessErrorMessage);
		}

		/// <summary>
		/// Every result starts with an empty error list; the getters above rely on this field not
		/// being null.
		/// </summary>
		private BusinessError _businessErrorNotNulled = new BusinessError();

		/// <summary>
		/// Set only between OnDeserializing and OnDeserialized, the one window in which the
		/// BusinessErrorNotNulled setter may assign. Not serialized, so it always starts false.
		/// </summary>
		[NonSerialized] private bool _deserializing;
		[System.Runtime.Serialization.OnDeserializing] private void OnDeserializing(System.Runtime.Serialization.StreamingContext context) { this._deserializing = true; }
		[System.Runtime.Serialization.OnDeserialized] private void OnDeserialized(System.Runtime.Serialization.StreamingContext context) { this._deserializing = false; }
	}
}
