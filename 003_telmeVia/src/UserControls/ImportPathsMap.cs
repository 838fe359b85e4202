using CrossCompileSharing.XML;

namespace telmeVia.UserControls
{
    /// <summary>
    /// Элементы XML-счета (корень Report), которые читает импорт счетов.
    /// </summary>
    internal static class ImportPathsMap
    {
        /// <summary>
        /// Счет: @sd, @ed (период), @bn (номер), @an.
        /// </summary>
        public static readonly XPointer Bill = new XPointer("Report/b");

        /// <summary>
        /// Детализация по номеру @n: звонки i@d, t, n, s, zp, zv, du, c, dup, f.
        /// </summary>
        public static readonly XPointer Detail = new XPointer("Report/ds");

        /// <summary>
        /// Тарифный план и услуги по номеру @n: ts@n, ss@n, a, awt (od@a, awt), ds@n, a, awt, c (версия 2: ds@n, s@a, awt, c, mu).
        /// </summary>
        public static readonly XPointer PeriodicalOrNotServices = new XPointer("Report/tp");

        /// <summary>
        /// Лицевой счет @pa.
        /// </summary>
        public static readonly XPointer AccountForPhone = new XPointer("Report/pa");

        /// <summary>
        /// Номер лицевого счета: @m (телефон), @tp (тарифный план).
        /// </summary>
        public static readonly XPointer PhoneNumber = new XPointer("Report/pa/m");

        /// <summary>
        /// Корректировочный счет по лицевому счету @reg_pan.
        /// </summary>
        public static readonly XPointer PrerpInfo = new XPointer("Report/prerp");

        /// <summary>
        /// Корректировки корректировочного счета.
        /// </summary>
        public static readonly XPointer CorrectionAccountInfo = new XPointer("Report/prerp/cr");

        /// <summary>
        /// Корректировка: @u (сумма), @m (наименование).
        /// </summary>
        public static readonly XPointer CurCorrection = new XPointer("Report/prerp/cr/c");
    }
}
