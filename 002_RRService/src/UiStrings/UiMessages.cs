/*
 * Collects fixed Russian texts shown to users, each a static readonly string field whose name
 * mostly repeats the text with underscores in place of spaces and punctuation.
 */
namespace CrossCompileSharing.UiStrings
{
	/// <summary>
	/// The fields are readonly rather than const, so other assemblies read the current value at run
	/// time instead of a copy fixed when they were built.
	/// </summary>
	public static class UiMessages
	{
		public static readonly string Агрегат_услуг = "Агрегат услуг";
		public static readonly string Введен_некорректный_параметр_общего_лимита = "Введен некорректный параметр общего лимита.";
		public static readonly string Введен_некорректный_числовой_параметр = "Введен некорректный числовой параметр.";
		/// <summary>
		/// Both version texts hold a {0} placeholder and need String.Format with the version before
		/// display; shown raw, the braces appear literally.
		/// </summary>
		public static readonly string Версия_DB__ = "Версия DB: {0}";
		public static readonly string Версия_UI__ = "Версия UI: {0}";
		public static readonly string ДляОтображенияОбластиСначалаЗагрузитеДанныеВПрограмму = "Для отображения области сначала загрузите данные в программу.";
		public static readonly string Не_выбран_расчетный_период = "Не выбран расчетный период.";
		public static readonly string Невозможно_получить_информацию_о_состоянии_отправки_почтовых_сообщений = "Невозможно получить информацию о состоянии отправки почтовых сообщений.";
		public static readonly string Отправка_почты_прервана_пользователем_ = "Отправка почты прервана пользователем.";
		public static readonly string Отсутствует_связь_с_базой_данных_Oracle = "Отсутствует связь с базой данных Oracle.";
		public static readonly string Ошибка_получения_номера_версии = "Ошибка получения номера версии.";
		public static readonly string Подождите = "Подождите...";
		public static readonly string Прервать_рассылку_почты = "Прервать рассылку почты?";
		public static readonly string Произошла_ошибка_при_отображении_рабочей_области = "Произошла ошибка при отображении рабочей области.";
		public static readonly string Рассылка_прервана_Вам_будет_отображена_информация_об_уже_отправленных_сообщениях = "Рассылка прервана. Вам будет отображена информация об уже отправленных сообщениях.";
		public static readonly string Сохранение_изменений_по_группе_лимитов = "Сохранение изменений по группе лимитов";
		public static readonly string Успешно = "Успешно";
		/// <summary>
		/// {0} takes the file name, so this text also needs formatting; the other texts here have
		/// no placeholders.
		/// </summary>
		public static readonly string Файл_0_необработан_потому_что_имеет_некорректный_формат = "Файл {0} не обработан, потому что имеет некорректный формат.";
	}
}
