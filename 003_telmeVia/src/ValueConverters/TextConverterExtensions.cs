namespace telmeVia.ValueConverters
{
    public static class TextConverterExtensions
    {
        /// <summary>
        /// Число из строки, в которой дробная часть отделена запятой или точкой (см. TextConverterFunctions.ToDouble).
        /// </summary>
        public static double ToDouble(this string value)
        {
            // A null value throws NullReferenceException in NormFloat instead of returning zero.
            return TextConverterFunctions.ToDouble(value);
        }
    }
}
