namespace telmeVia.Data
{
    /// <summary>
    /// Столбец диаграммы отчета: подпись и значение.
    /// </summary>
    public class ChartUnit
    {
        public ChartUnit(string name, decimal? value)
        {
            Name = name;
            Value = value;
        }

        /// <summary>
        /// Подпись столбца.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Подпись столбца (по этому имени привязывает подписи детальный отчет).
        /// </summary>
        public string Key
        {
            // Key always returns Name, so renaming a column also changes the key that the detailed
            // report's labels bind to.
            get { return Name; }
        }

        /// <summary>
        /// Значение столбца.
        /// </summary>
        public decimal? Value { get; private set; }
    }
}
