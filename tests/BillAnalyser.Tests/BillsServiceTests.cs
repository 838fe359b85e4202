/*
 * Reads the bills, services and charges of the bill imported by ImportedBillFixture through
 * BillsService, and sets a withheld sum by hand. Period, Phone1Charge and Phone2Charge come from
 * the fixture through the static using. An abonent id of 0 lists all bills and null lists none,
 * which is how admin and non-admin views differ here. The helpers are internal; the aggregate and
 * compensation tests use Bills, Charges and AggServices to check what their own imports produce.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using telmeVia.BillsService;
using Xunit;
using static BillAnalyser.Tests.ImportedBillFixture;
using static BillAnalyser.Tests.ServiceCall;

namespace BillAnalyser.Tests
{
    // Bills of a period, services of a bill, and charges and the withheld sum) on the imported bill.
    [Collection(ImportCollection.Name)]
    public class BillsServiceTests
    {
        /// <summary>
        /// xUnit injects the fixture that the import collection shares, so every test reads the
        /// same imported bill.
        /// </summary>
        private readonly ImportedBillFixture f;
        public BillsServiceTests(ImportedBillFixture fixture) { f = fixture; }

        [Fact]
        public void BillsOfThePeriodByPhoneOrByNameAndTheServicesOfOneBillAndPhone()
        {
            // isPhone true filters by phone number; abonent id 0 lists everyone's bills.
            var bill = Bills(Period, f.Phone1, true, 0).Single();
            Assert.Equal(Tuple.Create(f.Phone1, f.Abonent.Name, f.BillNumber, f.Bill.ID, f.Phone1Id, (long?)f.Abonent.Id),
                Tuple.Create(bill.Phone, bill.Abonent, bill.BillNumber, bill.BillId, bill.PhoneId, bill.AbonentId));
            Assert.Equal(Phone1Charge, bill.Charge.Value, 6);
            Assert.Contains("2011", bill.BillDate);
            // With isPhone false the filter matches the abonent name: an upper-cased 12-character
            // tail still finds it, so the match is by substring and ignores case.
            Assert.Equal(f.Phone1, Bills(Period, f.Abonent.Name.Substring(f.Abonent.Name.Length - 12).ToUpper(), false, 0).Single().Phone);
            Assert.Equal(Phone2Charge, Bills(Period, f.Phone2, true, 0).Single().Charge.Value, 6);
            // The next month has no bill for this phone.
            Assert.Empty(Bills(Period.AddMonths(1), f.Phone1, true, 0));

            // Sorting by name makes the comparison independent of the server's order; only roaming
            // has a duration.
            var services = BillServices(f.Bill.ID, f.Phone1Id).OrderBy(s => s.Name).Select(s => Tuple.Create(s.Name, s.SumAdd, s.Duration, s.DurationUnit));
            Assert.Equal(new[] { Tuple.Create("Абонентская плата", (double?)590, (double?)null, (string)null),
                Tuple.Create("Абонентская плата скидка offline", (double?)-59, (double?)null, (string)null),
                Tuple.Create("Анализатор счета", (double?)59, (double?)null, (string)null),
                Tuple.Create("Роуминг", (double?)11.8, (double?)5, "мин") }, services);
        }

        [Fact]
        public void ANonAdminSeesOnlyTheBillsOfItsAbonent()
        {
            // An empty filter with an abonent id lists only that abonent's phones.
            var own = Bills(Period, "", true, f.Abonent.Id);
            Assert.Equal(f.Phone1, own.Single().Phone);
            Assert.Empty(Bills(Period, f.Phone2, true, f.Abonent.Id));
            Assert.Empty(Bills(Period, f.Phone1, true, null)); // a user without abonent sees nothing (0 = admin)
        }

        [Fact]
        public void ChargesShowTheWithheldSumSetByHand()
        {
            var charge = Charges(f.Phone1).Single();
            Assert.Equal(Tuple.Create(f.Bill.ID, f.Phone1Id, f.Abonent.Name), Tuple.Create(charge.BillId, charge.PhoneId, charge.Abonent));
            Assert.Equal(Phone1Charge, charge.Charge.Value, 6);
            // Without a mask the service falls into the seeded "Прочее" aggregate, which carries
            // the whole charge and its duration.
            Assert.Contains(AggServices(f.Bill.ID, f.Phone1Id), s => s.Name == "Прочее" && s.SumAdd == Phone1Charge && s.Duration == 5);

            Assert.True(UpdateSumDed(charge.BillChargesId.Value, 150.5).DataOrNullOrDefValue);
            charge = Charges(f.Phone1).Single();
            // Retantion arrives as text, so a comma decimal separator is replaced before the
            // invariant parse.
            Assert.Equal(150.5, double.Parse(charge.Retantion.Replace(',', '.'), CultureInfo.InvariantCulture));
            // Compensated is the charge minus the withheld sum.
            Assert.Equal(Phone1Charge - 150.5, charge.Compensated.Value, 6);
        }

        internal static List<Bill> Bills(DateTime period, string filter, bool isPhone, long? abonentId)
        {
            var e = Run<BillsServiceClient, GetBillsCompletedEventArgs>(BillsServiceClient.ProcessGetBills, c => c.GetBillsAsync(period, filter, isPhone, abonentId));
            return Ok(e.Error, e.Result);
        }

        internal static List<BillService> BillServices(long billId, long phoneId)
        {
            var e = Run<BillsServiceClient, GetBillServiceCompletedEventArgs>(BillsServiceClient.ProcessGetBillService, c => c.GetBillServiceAsync(billId, phoneId));
            return Ok(e.Error, e.Result);
        }

        internal static List<Bill> Charges(string phone)
        {
            // Always the fixture's Period, filtered by phone, as admin (0).
            var e = Run<BillsServiceClient, GetBillChargesCompletedEventArgs>(BillsServiceClient.ProcessGetBillCharges, c => c.GetBillChargesAsync(Period, phone, true, 0));
            return Ok(e.Error, e.Result);
        }

        internal static List<BillService> AggServices(long billId, long phoneId)
        {
            var e = Run<BillsServiceClient, GetBillChargesServiceCompletedEventArgs>(BillsServiceClient.ProcessGetBillChargesService,
                c => c.GetBillChargesServiceAsync(billId, phoneId));
            return Ok(e.Error, e.Result);
        }

        /// <summary>
        /// Returns the result without unwrapping it, so the caller reads DataOrNullOrDefValue
        /// itself.
        /// </summary>
        internal static CrossCompileSharing.Data.ServiceResult<bool> UpdateSumDed(long billChargesId, double sum)
        {
            var e = Run<BillsServiceClient, UpdateSumDedCompletedEventArgs>(BillsServiceClient.ProcessUpdateSumDed, c => c.UpdateSumDedAsync(billChargesId, sum));
            Assert.Null(e.Error);
            return e.Result;
        }
    }
}
