/*
 * Checks the report services and their lookups against the fixed data of ReportsFixture, whose
 * bills, calls and limits give every expected figure here. Each helper calls one service for the
 * fixture's month and passes the wanted columns as a map from field to caption. It then flattens
 * the returned rows with Rows into "v1|v2|…" strings, so each expectation is a list of such
 * strings. Lookups and name searches are narrowed by the prefix f.U, so only rows made by the
 * fixture are compared.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using telmeVia.AccGroupReportService;
using telmeVia.GroupReportService;
using telmeVia.PeriodReportService;
using telmeVia.ReportByDetailService;
using telmeVia.ReportByEmpService;
using telmeVia.ReportByGroupService;
using telmeVia.ReportGeneralService;
using telmeVia.ServiceReportService;
using telmeVia.SubscriberReportService;
using telmeVia.Withholdings;
using Xunit;
using static BillAnalyser.Tests.ReportsFixture;
using static BillAnalyser.Tests.ServiceCall;

namespace BillAnalyser.Tests
{
    // The reports and their lookups on the data of ReportsFixture (sums worked out there).
    [Collection(ImportCollection.Name)]
    public class ReportsTests : IClassFixture<ReportsFixture>
    {
        private readonly ReportsFixture f;
        /// <summary>
        /// The name the account lookup gives its root; it is also passed as an account to mean
        /// every account.
        /// </summary>
        private readonly string all = "Все лицевые счета";
        public ReportsTests(ReportsFixture fixture) { f = fixture; }

        [Fact]
        public void LookupsGiveGroupsTreeAccountsUnderTheRootAggregatesAndPeriods()
        {
            var groups = Ok(null, Run<GroupReportServiceClient, GetGroupsReportCompletedEventArgs>(GroupReportServiceClient.ProcessGetGroupsReport, c => c.GetGroupsReportAsync()).Result);
            // Each of the fixture's groups except G becomes "child<parent" and is compared sorted:
            // S1 and S2 under G, and S11 under S1.
            Assert.Equal(new[] { f.S1.Name + "<" + f.G.Name, f.S11.Name + "<" + f.S1.Name, f.S2.Name + "<" + f.G.Name }.OrderBy(s => s),
                groups.Where(g => g.Name.StartsWith(f.U) && g.Id != f.G.Id).Select(g => g.Name + "<" + groups.Single(p => p.Id == g.ParentId).Name).OrderBy(s => s));
            Assert.DoesNotContain(groups, g => g.Id == f.A1.Id);

            var accounts = Ok(null, Run<AccGroupReportServiceClient, GetAccGroupsReportCompletedEventArgs>(AccGroupReportServiceClient.ProcessGetAccGroupsReport, c => c.GetAccGroupsReportAsync()).Result);
            var root = accounts.Single(a => a.Name == all);
            Assert.Null(root.ParentId);
            // Both accounts X and Y hang directly under that root, which itself has no parent.
            Assert.All(new[] { f.X, f.Y }, acc => Assert.Equal(root.Id, accounts.Single(a => a.Name == acc).ParentId));

            var aggs = Ok(null, Run<ServiceReportServiceClient, GetServicesReportCompletedEventArgs>(ServiceReportServiceClient.ProcessGetServicesReport, c => c.GetServicesReportAsync()).Result);
            // Only the two aggregates made by the fixture carry its prefix, Fee before Calls, each
            // given as id and name.
            Assert.Equal(new[] { f.FeeId + " " + f.FeeName, f.CallsId + " " + f.CallsName }, aggs.Where(a => a.Name.StartsWith(f.U)).Select(a => a.Id + " " + a.Name));

            var periods = Ok(null, Run<PeriodReportServiceClient, GetPeriodsReportCompletedEventArgs>(PeriodReportServiceClient.ProcessGetPeriodsReport, c => c.GetPeriodsReportAsync()).Result);
            var names = new[] { "Январь", "Февраль", "Март", "Апрель", "Май", "Июнь", "Июль", "Август", "Сентябрь", "Октябрь", "Ноябрь", "Декабрь" };
            // A period's name is the Russian month and the year; for example, March 2345 reads
            // "Март 2345". The list comes sorted ascending by date.
            Assert.Equal(names[f.Period.Month - 1] + " " + f.Period.Year, periods.Single(p => p.Period == f.Period).PeriodName);
            Assert.Equal(periods.Select(p => p.Period).OrderBy(d => d), periods.Select(p => p.Period));
        }

        [Fact]
        public void SubscribersAreFoundByNameOrPhoneDigitsOnePerPhoneInAGroupOrAnAccount()
        {
            // Filtering by A1's name within G gives one row per phone, P1 and P2; the service's
            // order is not asserted.
            Assert.Equal(new[] { f.A1.Name + " " + f.P1, f.A1.Name + " " + f.P2 }.OrderBy(s => s), Subscribers(f.G.Id, null, f.U + " А").OrderBy(s => s));
            // Part of P3's digits finds A2 inside G's subtree through S11, but finds nothing in
            // S2.
            Assert.Equal(new[] { f.A2.Name + " " + f.P3 }, Subscribers(f.G.Id, null, f.P3.Substring(2)));
            Assert.Empty(Subscribers(f.S2.Id, null, f.P3.Substring(2)));
            // By account, X holds P1, P3, P4 and P5 in that order; all accounts together give all
            // five phones.
            Assert.Equal(new[] { f.A1.Name + " " + f.P1, f.A2.Name + " " + f.P3, f.A3.Name + " " + f.P4, f.A0.Name + " " + f.P5 }, Subscribers(null, f.X, f.U));
            Assert.Equal(5, Subscribers(null, all, f.U).Count);
        }

        [Fact]
        public void GroupReportSumsEachSubGroupOrTheWholeGroupOptionallyForOneAggregate()
        {
            var cols = new Dictionary<string, string> { { "ABONENT_NAME", "Группа" }, { "sum_add", "Начисление" }, { "sum_ded", "Удержание" }, { "sum_comp", "Компенсация" }, { "dur", "Объем" } };
            // A0 directly under G drops out of the sub-group rows; S11 counts in S1
            Assert.Equal(new[] { f.S1.Name + "|680|395|285", f.S2.Name + "|400|400|0" }, Group(null, f.G.Id, null, true, cols).OrderBy(s => s));
            // The whole of G adds A3 400 and A0 520: 1600 charged, 285 compensated, 1315 deducted.
            Assert.Equal(new[] { f.G.Name + "|1600|1315|285" }, Group(null, f.G.Id, null, false, cols));
            // Calls only: P1 50 + P3 30 = 80, compensated 40+15 = 55, deducted 25, and 10+5 = 15
            // minutes.
            Assert.Equal(new[] { f.G.Name + "|80|25|55|15" }, Group(null, f.G.Id, f.CallsId, false, cols));
            // By sub-groups with Calls, only S1 has a row, since S2 has no calls.
            Assert.Equal(new[] { f.S1.Name + "|80|25|55|15" }, Group(null, f.G.Id, f.CallsId, true, cols));
        }

        [Fact]
        public void GroupReportSumsAnAccountAllAccountsOrEveryAccount()
        {
            var cols = new Dictionary<string, string> { { "account", "Группа" }, { "sum_add", "Начисление" }, { "sum_ded", "Удержание" }, { "sum_comp", "Компенсация" }, { "dur", "Объем" } };
            // Account X: P1 150 + P3 330 + P4 400 + P5 520 = 1400, with both limited phones, so
            // 285 compensated.
            Assert.Equal(new[] { f.X + "|1400|1115|285" }, Group(f.X, null, null, false, cols));
            Assert.Equal(new[] { f.X + "|80|25|55|15" }, Group(f.X, null, f.CallsId, false, cols));
            // The all-accounts name sums X and Y together, giving the same 1600 as G.
            Assert.Equal(new[] { all + "|1600|1315|285" }, Group(all, null, null, false, cols));
            // "По подгруппам" with an account: every account of the period, the chosen one ignored
            Assert.Equal(new[] { f.X + "|1400|1115|285", f.Y + "|200|200|0" }, Group(f.Y, null, null, true, cols).OrderBy(s => s));
        }

        [Fact]
        public void ReportByEmpForAGroupGivesEachAbonentWithDepartmentPhonesLimitsTariffsAndShare()
        {
            // Shares are of the group's 1600, rounded: A1 350 → 21.875 → 22, A2 330 → 20.6 → 21,
            // A3 400 → 25, A0 520 → 32.5 → 33. The special columns add the role, the department,
            // the phones in ordinal order, the limit group and the tariffs.
            Assert.Equal(new[] {
                f.A1.Name + "|350|230|120|22|Пользователь|" + f.S1.Name + "|" + string.Join(", ", new[] { f.P1, f.P2 }.OrderBy(p => p, StringComparer.Ordinal)) + "|" + f.L1Name + "|Безлимит, Корпоративный",
                f.A2.Name + "|330|165|165|21|Пользователь|" + f.S11.Name + "|" + f.P3 + "|" + f.L2Name + "|Корпоративный",
                f.A3.Name + "|400|400|0|25|Пользователь|" + f.S2.Name + "|" + f.P4 + "||Корпоративный",
                f.A0.Name + "|520|520|0|33|Пользователь|" + f.G.Name + "|" + f.P5 + "||Корпоративный" }, Emp(f.G.Id, null, null, null, true));
        }

        [Fact]
        public void ReportByEmpForAnAccountCountsOnlyItsPhonesAndTheShareOnce()
        {
            // Only X's phones count, so A1 has P1 alone (150, compensated 120, deducted 30), and
            // shares are of 1400: 150 → 10.7 → 11, 330 → 23.6 → 24, 400 → 28.6 → 29, 520 → 37.1 →
            // 37.
            Assert.Equal(new[] {
                f.A1.Name + "|150|30|120|11|Пользователь|" + f.S1.Name + "|" + f.P1 + "|" + f.L1Name + "|Корпоративный",
                f.A2.Name + "|330|165|165|24|Пользователь|" + f.S11.Name + "|" + f.P3 + "|" + f.L2Name + "|Корпоративный",
                f.A3.Name + "|400|400|0|29|Пользователь|" + f.S2.Name + "|" + f.P4 + "||Корпоративный",
                f.A0.Name + "|520|520|0|37|Пользователь|" + f.G.Name + "|" + f.P5 + "||Корпоративный" }, Emp(null, f.X, null, null, true));
        }

        [Fact]
        public void ReportByEmpForOnePhoneGivesItsRowAndForOneAggregateItsVolume()
        {
            Assert.Equal(new[] { f.A1.Name + "|150|30|120|100|Пользователь|" + f.S1.Name + "|" + f.P1 + "|" + f.L1Name + "|Корпоративный" },
                Emp(null, null, f.P1Id, null, true));
            // Without the special columns the row ends at the share; P3's Calls give 30 charged,
            // 15 deducted, 15 compensated at 50 %, 5 minutes, and the phone's share is 100.
            Assert.Equal(new[] { f.A2.Name + "|30|15|15|5|100" }, Emp(null, null, f.P3Id, f.CallsId, false));
        }

        [Fact]
        public void DetailReportSplitsCallCostsByServiceForDatesHoursWeekdayOrWeekends()
        {
            // Mon-Tue, 09:00-18:00 (hours 9..17): A1 Исх 2 + SMS 1; A2 Исх 4 (ordered by the abonent's total)
            var rows = Detail(f.Mon, f.Mon.AddDays(1), "09:00", "18:00", "Не выбран", false);
            // A2's total of 4 exceeds A1's 2+1 = 3, so A2 comes first; the remaining rows are
            // compared sorted.
            Assert.StartsWith(f.A2.Name, rows[0]);
            // Each row is the abonent, the abonent's total in the window, the call type, the cost
            // of that type and the abonent id.
            Assert.Equal(new[] { f.A2.Name + "|4|Исходящий звонок|4|" + f.A2.Id, f.A1.Name + "|3|Исходящий звонок|2|" + f.A1.Id, f.A1.Name + "|3|SMS|1|" + f.A1.Id }.OrderBy(s => s),
                rows.OrderBy(s => s));
            // Mon, 19:00 to midnight (hours 19..23): A1 Исх 3
            Assert.Equal(new[] { f.A1.Name + "|3|Исходящий звонок|3|" + f.A1.Id }, Detail(f.Mon, f.Mon, "19:00", "00:00", "Не выбран", false));
            var month = f.Period.AddMonths(1).AddDays(-1);
            // The Monday filter over the whole month, with 00:00 to 00:00 as the whole day, keeps
            // A1's Monday calls: 2+3 outgoing and 1 SMS, total 6. The sort puts the SMS row last.
            Assert.Equal(new[] { f.A1.Name + "|6|Исходящий звонок|5|" + f.A1.Id, f.A1.Name + "|6|SMS|1|" + f.A1.Id },
                Detail(f.Period, month, "00:00", "00:00", "Понедельник", false).OrderBy(s => s.Contains("SMS")));
            // Weekends only: A2's Sunday 6 and A1's Saturday 5, the larger total first. Both days
            // fall within the month, since the first Monday is at most the 7th and Sunday is six
            // days later.
            Assert.Equal(new[] { f.A2.Name + "|6|Исходящий звонок|6|" + f.A2.Id, f.A1.Name + "|5|Исходящий звонок|5|" + f.A1.Id },
                Detail(f.Period, month, "00:00", "00:00", "Не выбран", true));
        }

        [Fact]
        public void GeneralReportListsEveryAggregateOfEveryPhoneWithThePeriodAsMonthDotYear()
        {
            var cols = new Dictionary<string, string> { { "period", "Период" }, { "abonent_name", "ФИО" }, { "phone", "Телефон" }, { "agg_name", "Группа услуг" }, { "sum_add", "Начисление" },
                { "sum_ded", "Удержание" }, { "sum_comp", "Компенсация" }, { "dur", "Объем" }, { "tariff", "Тариф" }, { "account", "Лицевой счет" }, { "compensation_group", "Группа лимитов" }, { "abonent_group", "Отдел" } };
            var e = Run<ReportGeneralServiceClient, GetReportGeneralCompletedEventArgs>(ReportGeneralServiceClient.ProcessGetReportGeneral, c => c.GetReportGeneralAsync(f.Period, f.Period, cols));
            var report = Ok(e.Error, e.Result);
            // The report's column names are the captions, in the order of the map.
            Assert.Equal(cols.Values, report.ColumnNames);
            // Every row starts with the period as month.year, for example "03.2345|".
            var p = f.Period.ToString("MM.yyyy") + "|";
            Func<string, string, string, string, string> row = (ab, ph, rest, tail) => p + ab + "|" + ph + "|" + rest + "|" + tail;
            // P1's Fee 100 under L1's 120 gets 80 compensated and 20 deducted; its Calls 50 get 40
            // and 10. P3 under 50 % gets half of each. Phones without a limit show an empty limit
            // group and 0 compensation. Both sides are sorted ordinally because row order is not
            // checked.
            Assert.Equal(new[] {
                row(f.A1.Name, f.P1, f.FeeName + "|100|20|80|0", "Корпоративный|" + f.X + "|" + f.L1Name + "|" + f.S1.Name),
                row(f.A1.Name, f.P1, f.CallsName + "|50|10|40|10", "Корпоративный|" + f.X + "|" + f.L1Name + "|" + f.S1.Name),
                row(f.A1.Name, f.P2, f.FeeName + "|200|200|0|0", "Безлимит|" + f.Y + "||" + f.S1.Name),
                row(f.A2.Name, f.P3, f.FeeName + "|300|150|150|0", "Корпоративный|" + f.X + "|" + f.L2Name + "|" + f.S11.Name),
                row(f.A2.Name, f.P3, f.CallsName + "|30|15|15|5", "Корпоративный|" + f.X + "|" + f.L2Name + "|" + f.S11.Name),
                row(f.A3.Name, f.P4, f.FeeName + "|400|400|0|0", "Корпоративный|" + f.X + "||" + f.S2.Name),
                row(f.A0.Name, f.P5, f.FeeName + "|500|500|0|0", "Корпоративный|" + f.X + "||" + f.G.Name),
                row(f.A0.Name, f.P5, "Прочее|20|20|0|0", "Корпоративный|" + f.X + "||" + f.G.Name) }.OrderBy(s => s, StringComparer.Ordinal),
                Rows(report.AbonentReportData).OrderBy(s => s, StringComparer.Ordinal));
        }

        [Fact]
        public void ReportByServiceSumsEachAggregateLargestFirstForAGroupAPhoneOrAnAccount()
        {
            // Rows are the aggregate and its charged sum, largest first: Fee 100+200+300+400+500 =
            // 1500, Calls 80, and the unmasked service under "Прочее" 20.
            Assert.Equal(new[] { f.FeeName + "|1500", f.CallsName + "|80", "Прочее|20" }, ByService(f.G.Id, null, null, null));
            Assert.Equal(new[] { f.FeeName + "|100", f.CallsName + "|50" }, ByService(null, null, f.P1Id, null));
            Assert.Equal(new[] { f.CallsName + "|80" }, ByService(f.G.Id, null, null, f.CallsId));
            Assert.Equal(new[] { f.FeeName + "|200" }, ByService(null, f.Y, null, null));
        }

        [Fact]
        public void WithholdingsOfAPeriodGiveEachAbonentItsDeductionAndGroupsNone()
        {
            var e = Run<WithholdingsClient, GetAllWithholdingsByPeriodCompletedEventArgs>(WithholdingsClient.ProcessGetAllWithholdingsByPeriod, c => c.GetAllWithholdingsByPeriodAsync(f.Period));
            var mine = Ok(e.Error, e.Result).Where(w => w.Name.StartsWith(f.U)).ToDictionary(w => w.Id);
            // Each abonent's deduction is its charge less its compensation: A1 350−120 = 230, A2
            // 330−165 = 165, A3 400, A0 520. The four groups have none.
            Assert.Equal(new decimal?[] { 230, 165, 400, 520, null, null, null, null },
                new[] { f.A1, f.A2, f.A3, f.A0, f.G, f.S1, f.S11, f.S2 }.Select(u => mine[u.Id].WithholdingAmmount));
            Assert.True(mine[f.S11.Id].IsGroup && !mine[f.A2.Id].IsGroup && mine[f.A2.Id].ParentId == f.S11.Id);
        }

        private static List<string> Subscribers(long? group, string account, string filter)
        {
            var e = Run<SubscriberReportServiceClient, GetSubscribersReportCompletedEventArgs>(SubscriberReportServiceClient.ProcessGetSubscribersReport,
                c => c.GetSubscribersReportAsync(group, account, filter));
            return Ok(e.Error, e.Result).Select(s => s.Name + " " + s.Phone).ToList();
        }

        private List<string> Group(string account, long? group, long? service, bool bySubGroups, Dictionary<string, string> cols)
        {
            // The column map is passed as a copy; the fixture's month is both the start and the
            // end of the period.
            var e = Run<ReportByGroupServiceClient, GetReportGroupCompletedEventArgs>(ReportByGroupServiceClient.ProcessGetReportGroup,
                c => c.GetReportGroupAsync(account, group, service, f.Period, f.Period, new Dictionary<string, string>(cols), bySubGroups));
            return Rows(Ok(e.Error, e.Result).AbonentReportData);
        }

        private List<string> Emp(long? group, string account, long? phone, long? service, bool special)
        {
            var cols = new Dictionary<string, string> { { "ABONENT_NAME", "ФИО" }, { "sum_add", "Начисление" }, { "sum_ded", "Удержание" }, { "sum_comp", "Компенсация" }, { "dur", "Объем" }, { "add_percent", "% начислений" } };
            // The special columns use their own names as both key and caption and are appended
            // after the six common ones.
            if (special)
                foreach (var c in new[] { "user_role", "department", "phone", "compensation_group", "tarif" }) cols.Add(c, c);
            var e = Run<ReportByEmpServiceClient, GetReportByEmpCompletedEventArgs>(ReportByEmpServiceClient.ProcessGetReportByEmp,
                c => c.GetReportByEmpAsync(group, account, phone, service, f.Period, f.Period, cols));
            return Rows(Ok(e.Error, e.Result).AbonentReportData);
        }

        private List<string> Detail(DateTime from, DateTime to, string start, string end, string day, bool weekend)
        {
            // Every detail report is for group G. Only two columns are requested, yet the detail
            // tests expect the rows to also carry the call type, the cost and the id.
            var e = Run<ReportByDetailServiceClient, GetReportByDetailCompletedEventArgs>(ReportByDetailServiceClient.ProcessGetReportByDetail,
                c => c.GetReportByDetailAsync(f.G.Id, null, null, from, to, start, end, day, weekend, new Dictionary<string, string> { { "ABONENT_NAME", "ФИО" }, { "abonent_summ_add", "Начисление" } }));
            return Rows(Ok(e.Error, e.Result).AbonentReportData);
        }

        // ReportByServiceService has no client class: its generated contract through a channel on the same binding
        private List<string> ByService(long? group, string account, long? phone, long? service)
        {
            // The received message size limit is raised to int.MaxValue so a large report is not
            // refused by the binding.
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            var factory = new ChannelFactory<telmeVia.ReportByServiceService.ReportByServiceService>(binding, new EndpointAddress(StartTests.BaseUrl + "ReportByServiceService.svc"));
            // The factory is aborted in the finally whether or not the call succeeded.
            try
            {
                var channel = factory.CreateChannel();
                // Begin followed directly by End makes the call synchronous: End waits for the
                // reply, and no callback or state is passed.
                var result = channel.EndGetReportByService(channel.BeginGetReportByService(group, account, phone, service, f.Period, f.Period,
                    new Dictionary<string, string> { { "agg_name", "Услуга" }, { "sum_add", "Сумма" } }, null, null));
                return Rows(Ok(null, result).AbonentReportData);
            }
            finally { factory.Abort(); }
        }
    }
}
