using System;

namespace BillAnalyserWebApp.Code.Data
{
    /// <summary>
    /// Holds only static string helpers.
    /// </summary>
    public sealed class CommonFunctions
    {
        /// <summary>
        /// Нормализирует строковое представление числа с плавающей точкой для текущей культуры
        /// </summary>
        /// <param name="value">Значение для нормализации</param>
        public static string NormFloat(string value){
            string normVal = value;
            System.Globalization.NumberFormatInfo numberFormatInfo = System.Globalization.NumberFormatInfo.CurrentInfo; //текущий формат представления чисел
            // Both ',' and '.' become the current culture's separator, so "1.5" and "1,5" end up
            // the same. A value with two separators, such as "1,000.5", returns an empty string. A
            // null value throws.
            normVal = normVal.Replace(",", numberFormatInfo.NumberDecimalSeparator);
            normVal = normVal.Replace(".", numberFormatInfo.NumberDecimalSeparator);
            if (normVal.IndexOf(numberFormatInfo.NumberDecimalSeparator) != normVal.LastIndexOf(numberFormatInfo.NumberDecimalSeparator)) normVal = string.Empty; //должен быть только один разделитель
            return normVal;
        }

        /// <summary>
        /// Проверка является ли строка email
        /// </summary>
        /// <param name="text">строка для проверки</param>
        public static bool IsEmail(string text)
        {
            if (text == null) return false;
            if (text.IndexOf(' ', 0) != -1) return false; //не может быть в email пробела
            // The '@' must come after the first character, and the text must contain a '.'.
            if (text.IndexOf("@") > 0)
            {
                int lastDot = text.LastIndexOf('.');
                if (lastDot < 0) return false;
                string domain = text.Substring(lastDot, text.Length - lastDot - 1);
                if (domain.Length >= 2) return true;
                return false;
            }
            else
                return false;
        }
    }
}
