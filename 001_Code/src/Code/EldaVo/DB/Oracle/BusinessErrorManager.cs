/*
 * Turns exceptions raised during database work into BusinessError objects. A message placed
 * between busines_error tags in the exception text takes priority. ExtractIfExist returns only
 * that tagged message, which is null when no tag is found. ExtractIfExistOrMakeAsDefaultDbError
 * instead falls back to a fixed connection message for certain ORA- prefixes, and otherwise to the
 * full exception text.
 */
using CrossCompileSharing;
using CrossCompileSharing.Data;
using CrossCompileSharing.UiStrings;
using System;

namespace BillAnalyserWebApp.Code.EldaVo.DB.Oracle
{
// ReSharper disable InconsistentNaming
    public static class BusinessErrorManager
    {
        public static BusinessError ExtractIfExist(Exception ex)
        {
            //<busines_error>{0}</busines_error>

            string businesErrorMessage = GetBusinesErrorMessage(ex);

            return new BusinessError(businesErrorMessage);
        }

        public static BusinessError ExtractIfExistOrMakeAsDefaultDbError(Exception ex)
        {
            string businesErrorMessage = GetBusinesErrorMessage(ex);

            if (String.IsNullOrEmpty(businesErrorMessage))
            {
                // Only the start of ex.Message is compared, so a code that appears later in the
                // text is not recognised. Both prefix groups lead to the same UI message.
                bool isOracleDbConnectionFailure = GetIsOracleDbConnectionFailure(ex.Message);

                if (isOracleDbConnectionFailure)
                    businesErrorMessage = UiMessages.Отсутствует_связь_с_базой_данных_Oracle;
                else 
                {
                    bool needRestartByOracle = GetNeedRestartByOracle(ex.Message);
                    if (needRestartByOracle)
                        businesErrorMessage = UiMessages.Отсутствует_связь_с_базой_данных_Oracle;
                    else
                    {
                        bool isInternalStorageServerErrror = true;
                        if (isInternalStorageServerErrror)
                            businesErrorMessage = ex.ToString();
                        else
                            businesErrorMessage = "Произошла ошибка при работе с базой данных.";
                    }
                }
            }

            return new BusinessError(businesErrorMessage);
        }

        static bool GetIsOracleDbConnectionFailure(string errorMessage)
        {
            return errorMessage.StartsWith("ORA-12547") || errorMessage.StartsWith("ORA-03135") || errorMessage.StartsWith("ORA-12545");
        }

        static bool GetNeedRestartByOracle(string errorMessage)
        {
            return errorMessage.StartsWith("ORA-12571") || errorMessage.StartsWith("ORA-12518") || errorMessage.StartsWith("ORA-12514");
        }

        static string GetBusinesErrorMessage(Exception ex)
        {
            string businesErrorMessage = null;

            // The non-greedy, case-insensitive match takes the first tagged text. The '.' pattern
            // does not match newlines, so a tagged message that spans lines is not found. For
            // example, "ORA-20001: <busines_error>Limit exceeded</busines_error>" gives "Limit
            // exceeded".
            var bidd = System.Text.RegularExpressions.Regex.Match(ex.Message, "<busines_error>(.+?)</busines_error>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (0 < bidd.Captures.Count)
            {
                businesErrorMessage = bidd.Groups[1].Value;
            }

            return businesErrorMessage;
        }
    }
// ReSharper restore InconsistentNaming
}
