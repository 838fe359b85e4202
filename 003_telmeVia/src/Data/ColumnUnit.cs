namespace telmeVia.Data
{
    /// <summary>
    /// Колонка отчета: имя колонки в запросе к серверу и ее заголовок в отчете.
    /// </summary>
    public class ColumnUnit
    {
        public ColumnUnit(string columnName, string columnLabel)
        {
            // Both values are set only here; the private setters keep a column's request key and
            // its label from drifting apart later.
            ColumnName = columnName;
            ColumnLabel = columnLabel;
        }

        /// <summary>
        /// Имя колонки в запросе (ключ списка колонок, который получает сервис отчета).
        /// </summary>
        public string ColumnName { get; private set; }

        /// <summary>
        /// Заголовок колонки (показывается в списках колонок и в отчете).
        /// </summary>
        public string ColumnLabel { get; private set; }
    }
}
