/*
 * Parses decimal text typed with either a comma or a period by first rewriting both marks to the
 * current culture's decimal separator, then converting with that culture.
 */
using System;
using System.Globalization;

namespace telmeVia.ValueConverters
{
    public sealed class TextConverterFunctions
    {
        public static string NormFloat( string value ){
            string normFloat = value;
            NumberFormatInfo numberFormat = NumberFormatInfo.CurrentInfo;
            // Both replacements are needed so "1,5" and "1.5" normalize identically, whichever
            // separator the current culture uses.
            normFloat = normFloat.Replace( ",", numberFormat.NumberDecimalSeparator );
            normFloat = normFloat.Replace( ".", numberFormat.NumberDecimalSeparator );
            return normFloat;
        }
        public static double ToDouble( string value ){
            string normFloat = NormFloat( value );
            return Convert.ToDouble( normFloat, NumberFormatInfo.CurrentInfo );
        }
    }
}
