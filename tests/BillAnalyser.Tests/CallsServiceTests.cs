/*
 * Reads the call details of the fixture's bill through CallsService.GetCalls in each filter mode:
 * by phone or by abonent name, narrowed by part of the B number, and by call date or by bill
 * period. An abonent id restricts the list to that abonent's phones, as for a non-admin user. The
 * Calls helper asserts that the call succeeded and returns the list; the unknown-mode case calls
 * Run directly because it expects an error.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using telmeVia.CallsService;
using Xunit;
using static BillAnalyser.Tests.ImportedBillFixture;
using static BillAnalyser.Tests.ServiceCall;

namespace BillAnalyser.Tests
{
    // Call details of the imported bill (Phone1: 03.09.2011 and 31.08.2011 in the September bill).
    [Collection(ImportCollection.Name)]
    public class CallsServiceTests
    {
        private readonly ImportedBillFixture f;
        public CallsServiceTests(ImportedBillFixture fixture) { f = fixture; }

        [Fact]
        public void CallsOfAMonthByCallDateOrByBillPeriod()
        {
            // Date mode takes the calls made in the month, so only one of the bill's two calls
            // falls in Period.
            var call = Calls(Period, f.Phone1, CallsFilterBy.Phone, "", CallsViewModFor.Date, 0).Single();
            Assert.Equal(Tuple.Create(new DateTime(2011, 9, 3, 10, 15, 0), "74951112233", "120", 2.36, 2.0, f.Phone1, f.Abonent.Name),
                Tuple.Create(call.CallDate, call.PhoneB, call.Dur, call.Cost, call.CostNotVat, call.AbonentPhone, call.Abonent));
            Assert.Equal(Tuple.Create("Исходящий звонок", "Москва", f.Phone1Id), Tuple.Create(call.ServiceName, call.ZonePS, call.PhoneId));
            // The other call is dated in the month before, although it is on the same bill.
            Assert.Equal("79161234567", Calls(Period.AddMonths(-1), f.Phone1, CallsFilterBy.Phone, "", CallsViewModFor.Date, 0).Single().PhoneB);
            // Period mode takes every call of the bill whatever its date.
            Assert.Equal(2, Calls(Period, f.Phone1, CallsFilterBy.Phone, "", CallsViewModFor.Period, 0).Count);
        }

        [Fact]
        public void CallsByAbonentAndBNumberAndOnlyOfTheNonAdminsAbonent()
        {
            var name = f.Abonent.Name.Substring(f.Abonent.Name.Length - 12).ToUpper();
            Assert.Equal(2, Calls(Period, name, CallsFilterBy.Abonent, "", CallsViewModFor.Period, 0).Count);
            // "916" narrows the abonent's calls to the B number that contains it.
            Assert.Equal("79161234567", Calls(Period, name, CallsFilterBy.Abonent, "916", CallsViewModFor.Period, 0).Single().PhoneB);
            var own = Calls(Period, "", CallsFilterBy.Phone, "", CallsViewModFor.Period, f.Abonent.Id);
            // An empty filter with the abonent id returns only that abonent's calls.
            Assert.True(own.Count == 2 && own.All(c => c.AbonentId == f.Abonent.Id));
            Assert.Empty(Calls(Period, f.Phone2, CallsFilterBy.Phone, "", CallsViewModFor.Period, f.Abonent.Id));

            // Run is used without Ok, because an error is expected here and the helper would fail
            // on it.
            var e = Run<CallsServiceClient, GetCallsCompletedEventArgs>(CallsServiceClient.ProcessGetCalls,
                c => c.GetCallsAsync(Period, f.Phone1, CallsFilterBy.NotInited, "", CallsViewModFor.Date, 0));
            Assert.NotNull(e.Error); // a filter mode the server does not know
        }

        internal static ObservableCollection<Call> Calls(DateTime period, string filter, CallsFilterBy by, string phoneB, CallsViewModFor mode, long? abonentId)
        {
            var e = Run<CallsServiceClient, GetCallsCompletedEventArgs>(CallsServiceClient.ProcessGetCalls, c => c.GetCallsAsync(period, filter, by, phoneB, mode, abonentId));
            return Ok(e.Error, e.Result);
        }
    }
}
