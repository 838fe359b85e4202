using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using CrossCompileSharing.Data;
using telmeVia.AggServicesService;
using telmeVia.CompensationService;
using telmeVia.ImportFilesService;
using telmeVia.SubscriptionService;
using Xunit;
using static BillAnalyser.Tests.ImportedBillFixture;
using static BillAnalyser.Tests.ServiceCall;

namespace BillAnalyser.Tests
{
    // Data of the report tests, made through the services as in the limit and import tests, in a month of its own (random far year):
    // group G: sub-group S1 (abonent A1; sub-sub-group S11 with A2), sub-group S2 (A3), and A0 directly under G.
    // Bills of the month, aggregates Fee (Абонплата) and Calls (Связь, мин), costs with VAT:
    //   P1 A1 account X, "Корпоративный": Fee 100, Calls 50 (10 мин); limit L1 = 120 rub → comp 120 (Fee 80, Calls 40)
    //   P2 A1 account Y, "Безлимит":      Fee 200
    //   P3 A2 account X:                  Fee 300, Calls 30 (5 мин); limit L2 = 50 % → comp 165 (Fee 150, Calls 15)
    //   P4 A3 account X: Fee 400;  P5 A0 account X: Fee 500 and a service of no mask 20 (in the seeded "Прочее");  no limit → comp 0, ded = the charge
    // Calls (cost with VAT) on the month's first Monday (Mon) and the days after it:
    //   P1: Mon 10:15 Исх 2, Mon 11:00 SMS 1, Mon 19:30 Исх 3, Sat 12:00 Исх 5;  P3: Tue 09:00 Исх 4, Sun 08:00 Исх 6.
    public class ReportsFixture
    {
        public const string Tariff2 = "Безлимит";
        /// <summary>
        /// Random is not thread-safe, hence the lock when the period is drawn from this shared
        /// instance.
        /// </summary>
        public static readonly Random Rnd = new Random();
        public readonly DateTime Period, Mon;
        public readonly string U, X, Y;
        public readonly OrgUnit G, S1, S11, S2, A0, A1, A2, A3;
        public readonly string P1, P2, P3, P4, P5;
        public readonly long P1Id, P3Id, FeeId, CallsId, L1, L2;
        public readonly string FeeName, CallsName, L1Name, L2Name;

        public ReportsFixture()
        {
            // A month of a year in 2200..9199, always on day 1.
            lock (Rnd) Period = new DateTime(2200 + Rnd.Next(7000), 1 + Rnd.Next(12), 1);
            // The first Monday on or after day 1. Mon is at most the 7th and Mon + 6 at most the
            // 13th, so all calls stay in the month.
            for (Mon = Period; Mon.DayOfWeek != DayOfWeek.Monday; Mon = Mon.AddDays(1)) { }
            U = Unique("Отчет");
            FeeName = U + " Абонплата";
            CallsName = U + " Связь";
            // The fee aggregate takes the first unit listed; the calls aggregate takes the unit
            // named "мин".
            var units = Ok(null, Run<AggServicesServiceClient, GetAggUnitsCompletedEventArgs>(AggServicesServiceClient.ProcessGetAggUnits, c => c.GetAggUnitsAsync()).Result);
            FeeId = Agg(units.First().Id, FeeName);
            CallsId = Agg(units.First(u => u.Name == "мин").Id, CallsName);

            // Every name starts with U, so the tests pick this fixture's rows by StartsWith(U).
            G = Named(SubscriptionServiceTests.Root(), true, "Отдел");
            S1 = Named(G, true, "Продажи");
            S11 = Named(S1, true, "Подотдел");
            S2 = Named(G, true, "Склад");
            A1 = Named(S1, false, "А");
            A2 = Named(S11, false, "Б");
            A3 = Named(S2, false, "В");
            A0 = Named(G, false, "Г");

            P1 = UniquePhone(); P2 = UniquePhone(); P3 = UniquePhone(); P4 = UniquePhone(); P5 = UniquePhone();
            // X and Y are made unique through P1.
            X = "ЛС-X-" + P1;
            Y = "ЛС-Y-" + P1;
            var billX = NewBill(X);
            var billY = NewBill(Y);
            // P1 and P3 are registered on X and P2 on Y with Tariff2. P4 and P5 appear only in the
            // services of bill X.
            P1Id = Done(PhoneId(X, P1, Tariff, true, null));
            var p2Id = Done(PhoneId(Y, P2, Tariff2, true, null));
            P3Id = Done(PhoneId(X, P3, Tariff, true, null));
            // One-off costs with and without VAT are 50 / 1.18 = 42,37 and 30 / 1.18 = 25,42. The
            // quantities give the 10 and 5 minutes.
            Assert.True(Done(Services(billX, false, Tp(P1, new[] { Fee(100) }, OneOff(CallsName + " местная", "50", "42,37", "10 мин")),
                Tp(P3, new[] { Fee(300) }, OneOff(CallsName + " местная", "30", "25,42", "5 мин")), Tp(P4, new[] { Fee(400) }), Tp(P5, new[] { Fee(500), Service(U + " Прочее", "20", "16,95") }))));
            Assert.True(Done(Services(billY, false, new ListServicesInfo { _numberPhone = P2, _nameTarif = Tariff2,
                _listPeriodicalServices = new List<ServiceAttributes> { Fee(200) }, _listNotPeriodicalServices = new List<ServiceAttributes>() })));
            // Part sizes 4 and 2 send each phone's calls in a single part.
            Calls(P1, billX, 4, At(Mon, "10:15", "2"), Sms(At(Mon, "11:00", "1")), At(Mon, "19:30", "3"), At(Mon.AddDays(5), "12:00", "5"));
            Calls(P3, billX, 2, At(Mon.AddDays(1), "09:00", "4"), At(Mon.AddDays(6), "08:00", "6"));
            Assert.True(Done(CloseProtocol()));
            // The phones are looked up among those not yet linked; ToDictionary fails on a
            // duplicated number.
            var ids = SubscriptionServiceTests.Data().NotUsedPhones.Where(p => new[] { P1, P2, P3, P4, P5 }.Contains(p.PhoneStr)).ToDictionary(p => p.PhoneStr);
            foreach (var link in new[] { Tuple.Create(P1, A1), Tuple.Create(P2, A1), Tuple.Create(P3, A2), Tuple.Create(P4, A3), Tuple.Create(P5, A0) })
                Assert.True(SubscriptionServiceTests.Link(ids[link.Item1], link.Item2));

            L1Name = U + " Лимит 120";
            L2Name = U + " Лимит 50%";
            // L1, 120 rub on P1 (charge 150), gives 120, split 100:50 into 80 and 40. L2, 50 % on
            // P3 (330), gives 165: 150 and 15.
            L1 = Limit(L1Name, 120, null, P1Id);
            L2 = Limit(L2Name, null, 50, P3Id);
            // Calculated after the limits are linked to their phones.
            Calc(A1, A2, A3, A0);
        }

        private OrgUnit Named(OrgUnit parent, bool isGroup, string name)
        {
            var unit = SubscriptionServiceTests.Create(parent, isGroup);
            unit.Name = U + " " + name;
            Assert.True(SubscriptionServiceTests.Update(unit));
            return unit;
        }

        private BillInfoAttributes NewBill(string account)
        {
            return Done(InsertBill(new BillInfoAttributes { ReportBSd = Period, ReportBEd = Period.AddMonths(1).AddDays(-1), ReportBBn = Unique("Р"), ReportBAn = account }));
        }

        /// <summary>
        /// The fee without VAT has two decimals in the current culture, e.g. 100 → 84.75.
        /// </summary>
        private ServiceAttributes Fee(int sum) { return Service(FeeName + " плата", sum.ToString(), (sum / 1.18).ToString("0.00")); }

        private static DetailCallAttributes At(DateTime day, string time, string cost)
        {
            // A random B number, 60 s, and the same cost with and without VAT.
            return Call(day.ToString("dd.MM.yyyy"), time + ":00", "7495" + Rnd.Next(1000000, 9999999), "60", cost, cost);
        }

        private static DetailCallAttributes Sms(DetailCallAttributes call) { call.report_ds_i_s = "SMS"; return call; }

        private static long Agg(long unitId, string name)
        {
            // The mask name + "%" covers "… плата" and "… местная". "U Прочее" matches neither and
            // lands in the seeded "Прочее".
            return Ok(null, Run<AggServicesServiceClient, insert_aggCompletedEventArgs>(AggServicesServiceClient.ProcessInsertAgg,
                c => c.insert_aggAsync(unitId, name, name + "%", null)).Result);
        }

        // a limit group with a sum or a percent, assigned to one phone
        private static long Limit(string name, double? summa, short? percent, long phoneId)
        {
            // A new, empty limit group; ChangServicesForComp then gives it its name and sum or
            // percent.
            var id = Ok(null, Run<CompensationServiceClient, ins_ba_compensationsCompletedEventArgs>(CompensationServiceClient.ProcessInsBaCompensations,
                c => c.ins_ba_compensationsAsync()).Result);
            var data = new CompensationsData { CommonCompensationData = new CommonCompensationData { Id = id, Name = name, Summa = summa, Percent = percent } };
            Ok(null, Run<CompensationServiceClient, ChangServicesForCompCompletedEventArgs>(CompensationServiceClient.ProcessChangServicesForComp,
                c => c.ChangServicesForCompAsync(data)).Result);
            // One phone is added and none removed; the answer is expected to be empty.
            var links = Ok(null, Run<CompensationServiceClient, ChangeLinksPhoneToCompensationCompletedEventArgs>(CompensationServiceClient.ProcessChangeLinksPhoneToCompensation,
                c => c.ChangeLinksPhoneToCompensationAsync(new ObservableCollection<CompensationOfAbonent>(),
                    new ObservableCollection<CompensationOfAbonent> { new CompensationOfAbonent { PhoneId = phoneId } }, id)).Result);
            Assert.Empty(links);
            return id;
        }

        // the calculation: Prepare, Add, Calc (recalculate)
        private void Calc(params OrgUnit[] abonents)
        {
            // The recalculation is prepared for the given number of abonents; its result is not
            // checked.
            Run<CompensationServiceClient, System.ComponentModel.AsyncCompletedEventArgs>(CompensationServiceClient.ProcessPrepareCalcCompensation,
                c => c.PrepareCalcCompensationAsync(Period, true, abonents.Length));
            Assert.True(Ok(null, Run<CompensationServiceClient, AddCompensationsToCalcCompletedEventArgs>(CompensationServiceClient.ProcessAddCompensationsToCalc,
                c => c.AddCompensationsToCalcAsync(new ObservableCollection<CompensationOfAbonent>(abonents.Select(a => new CompensationOfAbonent { ID = a.Id, Name = a.Name })))).Result));
            var results = Ok(null, Run<CompensationServiceClient, CalcCompensationCompletedEventArgs>(CompensationServiceClient.ProcessCalcCompensation,
                c => c.CalcCompensationAsync()).Result);
            Assert.All(results, r => Assert.True(r.IsDone, r.ErrorMessage));
        }

        // Report rows as "v1|v2|…" (numbers invariant, without trailing zeros)
        public static List<string> Rows(IEnumerable<IEnumerable<object>> data)
        {
            // A null becomes an empty field, as the missing limit group in "…X||…". A number keeps
            // at most two decimals, e.g. 15.50 → "15.5".
            return data.Select(r => string.Join("|", r.Select(v => v is IFormattable n ? n.ToString("0.##", CultureInfo.InvariantCulture) : v?.ToString()))).ToList();
        }
    }
}
