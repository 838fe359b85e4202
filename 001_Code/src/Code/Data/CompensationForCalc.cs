using System;
using System.Collections.Generic;

namespace BillAnalyserWebApp.Code.Data
{
    /// <summary>
    /// Состояние расчета лимитов (компенсаций): абоненты, переданные клиентом по частям, параметры расчета и ход выполнения.
    /// </summary>
    public static class CompensationForCalc
    {
        /// <summary>
        /// Абоненты для расчета.
        /// </summary>
        public static List<CompensationOfAbonent> listAbonents;

        /// <summary>
        /// Сколько абонентов клиент передаст для расчета.
        /// </summary>
        public static long _numberAbonents;

        /// <summary>
        /// Расчетный период.
        /// </summary>
        public static DateTime period;

        /// <summary>
        /// Пересчитать уже рассчитанные лимиты.
        /// </summary>
        public static bool recalc;

        /// <summary>
        /// Сколько абонентов уже рассчитано.
        /// </summary>
        public static int _countPosted;

        /// <summary>
        /// Процент выполнения расчета (0..100).
        /// </summary>
        public static int Percent
        {
            get
            {
                // Until the client has sent the count this returns 0, which also avoids dividing
                // by zero.
                if (_numberAbonents <= 0)
                    return 0;
                // Multiplying as long keeps large counts from overflowing int. The result is
                // truncated and capped, e.g. 3 of 8 gives 37 and 9 of 8 gives 100.
                return (int)Math.Min(100, _countPosted * 100L / _numberAbonents);
            }
        }
    }
}
