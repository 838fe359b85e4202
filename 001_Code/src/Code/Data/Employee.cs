/*
 * Holds one row, an employee or a group, for import into the database: its code and parent code,
 * contact and login data, cost center, four free parameters and limits in rubles or percent.
 */
using System.Reflection;

namespace BillAnalyserWebApp.Code.Data
{
    /// <summary>
    /// Сотрудник для импорта в базу данных.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class Employee
    {
        /// <summary>
        /// IsGroup is an int here, while ImportEmployeesReport carries the same flag as a string.
        /// </summary>
        public int IsGroup { get; set; }
        public string Code { get; set; }
        public string ParentCode { get; set; }
        public string Name { get; set; }
        public string Post { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string UserLogin { get; set; }
        public string UserPassword { get; set; }
        public string CostCenter { get; set; }
        public string ArbitraryParameter1 { get; set; }
        public string ArbitraryParameter2 { get; set; }
        public string ArbitraryParameter3 { get; set; }
        public string ArbitraryParameter4 { get; set; }
        public int? LimitRuble { get; set; }
        public int? LimitPercent { get; set; }
        public string Dsc { get; set; }
        public string Id { get; set; }
    }
}
