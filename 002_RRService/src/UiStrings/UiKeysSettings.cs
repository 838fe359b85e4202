/*
 * Holds fixed key strings for settings. Each value is a lowercase group name, an underscore, then
 * a lowercase setting name, and multi-word group names sit in «» quotes. All fields are static
 * readonly, so each value is set once when the type is initialized and cannot be reassigned.
 */
namespace CrossCompileSharing.UiStrings
{
	public static class UiKeysSettings
	{
		/// <summary>
		/// The only key in the general group; all the others belong to the CSV import group or the
		/// SMTP group.
		/// </summary>
		public static readonly string Ставка_НДС = "общие_ставка ндс";
		/// <summary>
		/// Key for the column separator of the employee CSV import format; the Импорт_ keys that
		/// follow name the columns of that same format.
		/// </summary>
		public static readonly string Разделитель_CSV = "«формат импорта сотрудников из csv»_разделитель столбцов csv";
		public static readonly string Импорт_ФИО = "«формат импорта сотрудников из csv»_фио";
		public static readonly string Импорт_должность = "«формат импорта сотрудников из csv»_должность";
		public static readonly string Импорт_телефон = "«формат импорта сотрудников из csv»_номер телефона";
		public static readonly string Импорт_Email = "«формат импорта сотрудников из csv»_e-mail";
		public static readonly string Импорт_логин_пользователя = "«формат импорта сотрудников из csv»_логин пользователя";
		public static readonly string Импорт_пользовательский_пароль = "«формат импорта сотрудников из csv»_пользовательский пароль";
		public static readonly string Импорт_CostCenter = "«формат импорта сотрудников из csv»_cost center";
		public static readonly string Импорт_дополнительное_пользовательское_поле_1 = "«формат импорта сотрудников из csv»_дополнительное пользовательское поле 1";
		public static readonly string Импорт_дополнительное_пользовательское_поле_2 = "«формат импорта сотрудников из csv»_дополнительное пользовательское поле 2";
		public static readonly string Импорт_дополнительное_пользовательское_поле_3 = "«формат импорта сотрудников из csv»_дополнительное пользовательское поле 3";
		public static readonly string Импорт_дополнительное_пользовательское_поле_4 = "«формат импорта сотрудников из csv»_дополнительное пользовательское поле 4";
		public static readonly string Импорт_лимит_в_рублях = "«формат импорта сотрудников из csv»_лимит в рублях";
		public static readonly string Импорт_лимит_в_процентах = "«формат импорта сотрудников из csv»_лимит в %%";
		/// <summary>
		/// The three SMTP keys share the «smtp сервер» group prefix, and only this one also puts
		/// its setting name in «» quotes.
		/// </summary>
		public static readonly string SMTP_server = "«smtp сервер»_«адрес сервера»";
		public static readonly string SMTP_port = "«smtp сервер»_порт smtp";
		public static readonly string SMTP_user = "«smtp сервер»_пользователь";
	}
}
