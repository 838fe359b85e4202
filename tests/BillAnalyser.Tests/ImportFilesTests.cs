/*
 * Checks the bill import held by ImportedBillFixture and runs further imports of their own in the
 * fixture's period. The fixture's bill, phones, call counts and protocol text are compared with
 * what the bills, calls and subscription services report afterwards. Tests that open more imports
 * with NewBill finish them with CloseProtocol, as the fixture does.
 */
using System;
using System.Linq;
using telmeVia.BillsService;
using telmeVia.CallsService;
using telmeVia.ImportFilesService;
using Xunit;
using static BillAnalyser.Tests.ImportedBillFixture;
using static BillAnalyser.Tests.ServiceCall;

namespace BillAnalyser.Tests
{
    // Import of bill files through ImportFilesService, in the order of the client's ImportFiles.
    [Collection(ImportCollection.Name)]
    public class ImportFilesTests
    {
        private readonly ImportedBillFixture f;
        public ImportFilesTests(ImportedBillFixture fixture) { f = fixture; }

        [Fact]
        public void BillIsImportedBehindTheLicenceGateAndTheProtocolFileHoldsItsLines()
        {
            Assert.True(f.Bill.ID > 0 && f.Bill.ImportKey > 0);
            // The user "1"/"1" is the administrator whose settings carry the "bill" flag.
            var admin = SubscriptionServiceTests.SignIn("1", "1");
            Assert.Equal("1", admin.Settings.Single(s => s.SettingName == "bill").Value_V); // the client checks "Анализатор счета"
            Assert.Contains(admin.AllBillingPeriods, p => p.Date == Period);
            Assert.Contains(BillServices(f.Bill.ID, f.Phone1Id), s => s.Name == "Анализатор счета");

            Assert.Matches(@"protocol_annnonim_\d+\.log$", f.ProtocolFile);
            // These three lines come from one Calls run of the fixture. The fixture runs Calls
            // twice, so the block appears twice between the bill line and the closing line.
            var calls = new[] { "Подготовка списка для получения звонков - успешно",
                "Добавление 3 детализаций по телефону " + f.Phone1 + " в таблицу загрузки - успешно", "Массовое добавление звонков - успешно" };
            // Each protocol line is compared only from after its first " - ", which drops the
            // prefix. Both line-break forms are split on, and empty lines are dropped.
            Assert.Equal(new[] { "Счет " + f.Bill.ID + " успешно импортирован" }.Concat(calls).Concat(calls)
                .Concat(new[] { "Обработка данных по текущему счету завершена." }),
                f.Protocol.Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Substring(l.IndexOf(" - ") + 3)));
        }

        [Fact]
        public void CallsMassCountsLoadedCallsErrorsAndCallsAlreadyThere()
        {
            // a call without B-number is an error; the second run finds the two others there already
            Assert.Equal(f.Phone1, f.FirstCalls.NumberPhone);
            // Tuples are (loaded, errors, already there). The first run loads two calls and
            // rejects the one without a B-number; the second finds those two already loaded.
            Assert.Equal(Tuple.Create(2, 1, 0), Counts(f.FirstCalls));
            Assert.Equal(Tuple.Create(0, 1, 2), Counts(f.SecondCalls));
        }

        [Fact]
        public void ServicesOfAPhoneAlreadyBilledInTheMonthAreAddedToThatBillOrReplaceItsServices()
        {
            var phone = UniquePhone();
            var first = NewBill();
            // First bill of the month for a fresh phone: a subscription fee of 118 with VAT.
            Assert.True(Done(Services(first, false, Tp(phone, new[] { Service("Абонентская плата", "118", "100") }))));
            var second = NewBill();
            // The second bill sends only a one-off SMS, written with a comma as "11,8". With
            // replace false it lands on the first bill, whose charge becomes 118 + 11.8 = 129.8.
            Assert.True(Done(Services(second, false, Tp(phone, new ServiceAttributes[0], OneOff("SMS", "11,8", "10", "10 шт")))));
            var bill = BillsServiceTests.Bills(Period, phone, true, 0).Single();
            Assert.Equal(first.ID, bill.BillId);
            Assert.Equal(129.8, bill.Charge.Value, 6);
            var sms = BillServices(first.ID, bill.PhoneId).Single(s => s.Name == "SMS");
            // The text "10 шт" is stored as duration 10 with unit "шт".
            Assert.Equal(Tuple.Create(10.0, "шт", 11.8), Tuple.Create(sms.Duration.Value, sms.DurationUnit, sms.SumAdd.Value));

            var third = NewBill();
            // With replace true the phone's month moves to the third bill. Its ID, number and the
            // 59 charge become the bill row, and the first bill's services for the phone are
            // removed.
            Assert.True(Done(Services(third, true, Tp(phone, new[] { Service("Интернет", "59", "50") }))));
            bill = BillsServiceTests.Bills(Period, phone, true, 0).Single();
            Assert.Equal(Tuple.Create(third.ID, third.ReportBBn, 59.0), Tuple.Create(bill.BillId, bill.BillNumber, bill.Charge.Value));
            Assert.Empty(BillServices(first.ID, bill.PhoneId));
            Assert.True(Done(CloseProtocol()));
        }

        [Fact]
        public void ServicesForABillThatWasNotInsertedAreRefused()
        {
            // Uses bill ID -1, which InsertBill never gave, together with the fixture's real
            // import key and account.
            var bill = new BillInfoAttributes { ID = -1, ImportKey = f.Bill.ImportKey, ReportBSd = Period, ReportBAn = f.Account };
            var result = Services(bill, false, Tp(UniquePhone(), new[] { Service("Абонентская плата", "118", "100") }));
            Assert.False(result.IsDone);
            Assert.Contains("Счет -1 не найден", result.ErrorMessage);
        }

        [Fact]
        public void CorrectionsOfOneImportStayTogetherAndReplaceThoseOfEarlierImports()
        {
            // The fixture's correction of 118 with VAT is stored as one unit of "факт" on the
            // fictive phone.
            var corr = BillServices(f.Bill.ID, f.CorrectionPhoneId).Single();
            Assert.Equal(Tuple.Create("Корректировка", 1.0, "факт", 118.0), Tuple.Create(corr.Name, corr.Duration.Value, corr.DurationUnit, corr.SumAdd.Value));
            var row = BillsServiceTests.Bills(Period, "Корр.лс-" + f.RegPan, true, 0).Single();
            // The abonent "100" passed to PhoneId shows up as the fictive abonent with Id 100.
            Assert.Equal(Tuple.Create("Фиктивный абонент", (long?)100), Tuple.Create(row.Abonent, row.AbonentId));

            var regPan = "Р" + UniquePhone();
            var phoneId = Done(PhoneId(regPan, "Корр.лс-" + regPan, null, false, "100"));
            var first = NewBill();
            // Both corrections carry the first bill's import key, so the second does not remove
            // the first.
            Done(Correction(first, phoneId, "Корректировка 1", "118", first.ImportKey));
            Done(Correction(first, phoneId, "Корректировка 2", "59", first.ImportKey));
            Assert.Equal(new[] { "Корректировка 1", "Корректировка 2" }, BillServices(first.ID, phoneId).Select(s => s.Name).OrderBy(n => n));
            var second = NewBill();
            // A correction under another import key removes those of the earlier import on this
            // phone.
            Done(Correction(second, phoneId, "Корректировка 3", "11.8", second.ImportKey));
            Assert.Empty(BillServices(first.ID, phoneId));
            Assert.Equal("Корректировка 3", BillServices(second.ID, phoneId).Single().Name);
            Assert.True(Done(CloseProtocol()));
        }

        [Fact]
        public void CsvCallsAreLoadedOnceWithVatAndTheMonthOfTheCallAsPeriod()
        {
            var calls = CallsServiceTests.Calls(Period, f.Phone2, CallsFilterBy.Phone, "", CallsViewModFor.Period, 0);
            Assert.Equal(new[] { "74950001122", "74950001133" }, calls.Select(c => c.PhoneB).OrderBy(b => b));
            var first = calls.Single(c => c.PhoneB == "74950001122");
            // Cost 0.59 is the CSV cost of 0.50 times the factor 1.18, and the date and duration
            // come from the CSV row.
            Assert.Equal(Tuple.Create(new DateTime(2011, 9, 5, 12, 0, 0), "30", 0.5, 0.59), Tuple.Create(first.CallDate, first.Dur, first.CostNotVat, Math.Round(first.Cost, 6)));

            // Sending the same call again, or no calls at all, still leaves two calls. The service
            // answers -1 in both cases, as it does for the fixture's first load.
            Assert.Equal(-1, Done(Csv(f.Phone2, CsvCall(f.Phone2, new DateTime(2011, 9, 5, 12, 0, 0), "74950001122", "30", "0.50"))));
            Assert.Equal(-1, Done(Csv(f.Phone2)));
            Assert.Equal(2, CallsServiceTests.Calls(Period, f.Phone2, CallsFilterBy.Phone, "", CallsViewModFor.Period, 0).Count);
        }

        private static BillInfoAttributes NewBill()
        {
            // The period ends on the last day of the month: one month after the first minus one
            // day, which is the 30th for September.
            return Done(InsertBill(new BillInfoAttributes { ReportBSd = Period, ReportBEd = Period.AddMonths(1).AddDays(-1), ReportBBn = Unique("Т"), ReportBAn = "ЛС" }));
        }

        private static Tuple<int, int, int> Counts(ResultInsertCalls r)
        {
            // Order: loaded, failed, already there.
            return Tuple.Create(r.CountSucceffulInsertedCalls, r.CountUnsucceffulInsertedCalls, r.CountAlreadyInserted);
        }

        private static System.Collections.Generic.List<BillService> BillServices(long billId, long phoneId)
        {
            return BillsServiceTests.BillServices(billId, phoneId);
        }
    }
}
