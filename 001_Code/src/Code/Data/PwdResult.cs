/*
 * Returned after a password check: whether the user is authenticated, the name, role and optional
 * subscriber id, two lists of analyser settings and the billing periods.
 */
using System.Collections.Generic;
using System.Reflection;
using CrossCompileSharing.Data;
using telmeViaResources.Data;

namespace BillAnalyserWebApp.Code.Data
{
    /// <summary>
    /// Результат проверки пароля: пользователь, его роль, настройки и расчетные периоды.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class PwdResult
    {
        public string Name { get; set; }
        public bool IsAuth { get; set; }
        public long? AbonentId { get; set; }
        /// <summary>
        /// An unset Role reads as UserRole.NotInited, whose value is 0.
        /// </summary>
        public UserRole Role { get; set; }
        public List<AnalyserSetting> Settings { get; set; }
        public List<AnalyserSetting> SettingGroups { get; set; }
        public List<BillingPeriod> AllBillingPeriods { get; set; }
    }
}
