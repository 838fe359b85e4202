/*
 * Exercises limit groups through CompensationService: creating a group, saving the group's limits
 * and per-aggregate limits in one call, attaching phones, and running the calculation, whose
 * effect is read back as charges through BillsService. Calc follows the calculation screen's order
 * of calls: prepare with the abonent count, add the abonents in parts of two, then calculate, with
 * Percent checked before and after. ImportPhones imports a bill for new phones, so the calculation
 * test and the aggregate tests get charges of their own. Helpers that return a ServiceResult
 * unwrapped let tests check refusals; the others go through Ok.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using CrossCompileSharing.Data;
using telmeVia.CompensationService;
using telmeVia.ImportFilesService;
using Xunit;
using static BillAnalyser.Tests.ImportedBillFixture;
using static BillAnalyser.Tests.ServiceCall;
using Bill = telmeVia.BillsService.Bill;
using Compensation = telmeVia.CompensationService.Compensation;
using Subscription = telmeVia.SubscriptionService;

namespace BillAnalyser.Tests
{
    // Limit groups, phones in them, the calculation, through CompensationService as CompensationLayout,
    // CompensationAbonentLayout and FormCompensation call it, and SubscriptionService for the limits of one phone.
    [Collection(ImportCollection.Name)]
    public class CompensationServiceTests
    {
        [Fact]
        public void GroupGetsACommonLimitThenPerAggregateLimitsInOneTransactionAndIsDeleted()
        {
            // A new group starts under the default name.
            var id = NewGroup();
            Assert.Equal("Новая группа лимитов", Groups().Single(g => g.Id == id).Name);
            var name = Unique("Лимиты");
            // Only a common sum is sent, with no units, so the group has a 500 limit of its own.
            var saved = Change(id, name, 500, null);
            Assert.True(saved.IsDone, saved.ErrorMessage);
            Assert.Equal("Данные по компенсации: \"" + name + "\" успешно сохранены", saved.MessageFromServer);
            // With no units sent, the list of unit results is empty.
            Assert.Empty(saved.DataOrNullOrDefValue);
            var group = Groups().Single(g => g.Id == id);
            Assert.Equal(Tuple.Create(name, (double?)500, (short?)null), Tuple.Create(group.Name, group.Summa, group.Percent));

            long a1 = NewAgg(), a2 = NewAgg(), a3 = NewAgg();
            // a1 is limited by sum (100) and a2 by percent (25); each unit gets its own result
            // message.
            saved = Change(id, name, null, null, include: new[] { Unit(id, a1, 100, null), Unit(id, a2, null, 25) });
            Assert.True(saved.IsDone, saved.ErrorMessage);
            Assert.All(saved.DataOrNullOrDefValue, r => Assert.Equal("Агрегат успешно включен в группу лимитов", r.MessageFromServer));
            Assert.Equal(new[] { Tuple.Create(a1, (double?)100, (short?)null), Tuple.Create(a2, (double?)null, (short?)25) }, Limits(id, a1, a2));
            // The common sum sent as null is stored as null.
            Assert.Null(Groups().Single(g => g.Id == id).Summa);

            // Units holds only the aggregates linked to the group, so the rows carry the link the
            // update and the delete need.
            var units = Units(id);
            var first = units.Single(u => u.IdAgg == a1);
            first.Summa = 120;
            saved = Change(id, name, null, null, update: new[] { first }, delete: new[] { units.Single(u => u.IdAgg == a2) });
            // The unit results come back with the removal first, then the update.
            Assert.Equal(new[] { "Агрегат успешно исключен из группы лимитов", "Параметры услуги успешно изменены" }, saved.DataOrNullOrDefValue.Select(r => r.MessageFromServer));
            Assert.Equal(new[] { Tuple.Create(a1, (double?)120, (short?)null) }, Limits(id, a1, a2));

            // a unit refused: the others and the group's own data are not committed
            var failed = Change(id, "другое имя", null, null, include: new[] { Unit(id, a2, null, 30), Unit(id, a1, 1, null), Unit(id, a3, null, 150) });
            Assert.False(failed.IsDone);
            Assert.Contains("При выполнении операции возникали ошибки.", failed.ErrorMessage);
            Assert.Equal(new[] { false, true, true }, failed.DataOrNullOrDefValue.Select(r => r.HasErrors));
            Assert.Contains("Агрегат уже включен в группу лимитов", failed.DataOrNullOrDefValue[1].MessageFromServer);
            Assert.Contains("процентом от 0 до 100", failed.DataOrNullOrDefValue[2].MessageFromServer);
            // Nothing from that call is kept: a2 and a3 stay out, a1 keeps 120, and the group
            // keeps its old name.
            Assert.Equal(new[] { Tuple.Create(a1, (double?)120, (short?)null) }, Limits(id, a1, a2, a3));
            Assert.Equal(name, Groups().Single(g => g.Id == id).Name);

            // Trm deletes the group; a second Trm is refused because the group is gone.
            Assert.True(Ok(null, Trm(id)));
            Assert.DoesNotContain(Groups(), g => g.Id == id);
            Assert.Contains("Группа лимитов не может быть удалена", Trm(id).ErrorMessage);
        }

        [Fact]
        public void PhonesAreAttachedMovedAndDetachedAndOnePhonesLimitIsSeenAndRemoved()
        {
            // Owner(null) gives a new abonent with a new phone.
            var abonent = Owner(null);
            var phone = abonent.Item2;
            long g1 = NewGroup(), g2 = NewGroup();
            // g2 gets a 15 % limit, which is what the phone's limit shows once it moves there.
            Change(g2, Unique("Лимит"), null, 15);
            var item = new CompensationOfAbonent { Name = abonent.Item1.Name, Phone = phone.PhoneStr, PhoneId = phone.Id };

            // Links returns only failed rows, so an empty list means the phone was attached.
            Assert.Empty(Links(new CompensationOfAbonent[0], new[] { item }, g1));
            var row = Row(g1, abonent.Item1.Id);
            // The abonent's row in g1 is marked as in the group, and GroupId is the abonent's
            // parent group.
            Assert.Equal(Tuple.Create(true, (long?)g1, (long?)abonent.Item1.ParentId), Tuple.Create(row.IsComp, row.CompensationId, row.GroupId));
            // The parent group itself is listed as a group row.
            Assert.Contains(Abonents(g1), u => u.IsGroup && u.ID == abonent.Item1.ParentId);

            // a phone has one group: attaching it to another one moves it
            Assert.Empty(Links(new CompensationOfAbonent[0], new[] { item }, g2));
            // Seen from g1, the abonent is no longer in it, yet the row shows the group it now
            // belongs to.
            Assert.Equal(Tuple.Create(false, (long?)g2), Tuple.Create(Row(g1, abonent.Item1.Id).IsComp, Row(g1, abonent.Item1.Id).CompensationId));
            var limit = SubscriptionServiceTests.Limits(phone.Id).Single();
            Assert.Equal(Tuple.Create(g2, (short?)15, phone.Id), Tuple.Create(limit.Id, limit.Percent, limit.PhoneId));

            row = Row(g2, abonent.Item1.Id);
            // Sending the row as a delete detaches the phone, so the row loses its link and the
            // phone has no limit.
            Assert.Empty(Links(new[] { row }, new CompensationOfAbonent[0], g2));
            Assert.Null(Row(g2, abonent.Item1.Id).CompensaionPhoneId);
            Assert.Empty(SubscriptionServiceTests.Limits(phone.Id));

            // only the failures come back, with the abonent and phone
            var failures = Links(new[] { new CompensationOfAbonent { Name = "нет", Phone = "1", CompensaionPhoneId = -1 } },
                new[] { new CompensationOfAbonent { Name = "нет", Phone = "2", PhoneId = -1 } }, g1);
            Assert.Equal(new[] { "1", "2" }, failures.Select(r => r.DataOrNullOrDefValue.phone));
            Assert.All(failures, r => Assert.True(r.HasErrors));

            // SubscriptionLayout: the limits of one phone, and removing one
            Links(new CompensationOfAbonent[0], new[] { item }, g1);
            limit = SubscriptionServiceTests.Limits(phone.Id).Single();
            Assert.Equal(Tuple.Create(g1, "Новая группа лимитов"), Tuple.Create(limit.Id, limit.Name));
            // A second removal of the same limit is refused.
            Assert.True(Ok(null, Remove(limit)));
            Assert.Empty(SubscriptionServiceTests.Limits(phone.Id));
            Assert.Contains("не найдена", Remove(limit).ErrorMessage);
        }

        [Fact]
        public void CalculationGivesPerAbonentResultsProgressAndTheChargesOfTheLimits()
        {
            // Two new aggregates, one for each of the first two services below.
            long a1 = NewAgg(), a2 = NewAgg();
            var names = new[] { Unique("Связь"), Unique("Интернет"), Unique("Прочее"), Unique("Абонентская плата") };
            // The first phone gets three services of 300, 200 and 100 (600 in all), the second one
            // service of 118.
            var bills = ImportPhones(new[] { Service(names[0], "300", "254.24"), Service(names[1], "200", "169.49"), Service(names[2], "100", "84.75") },
                new[] { Service(names[3], "118", "100") });
            // Only the first two services are moved; the third stays where the import put it.
            Assert.True(Ok(null, AggServicesServiceTests.Move(Tree(names[0]), a1)) && Ok(null, AggServicesServiceTests.Move(Tree(names[1]), a2)));
            var owner = Owner(bills[0]);
            var other = Owner(bills[1]);
            var id = NewGroup();
            Change(id, Unique("Лимит"), 450, null);
            // Only the first phone is in the group with the 450 limit.
            Assert.Empty(Links(new CompensationOfAbonent[0], new[] { new CompensationOfAbonent { PhoneId = bills[0].PhoneId } }, id));

            // 600 charged, the company pays up to 450; the phone without a group pays all
            var results = Calc(true, owner.Item1, other.Item1, new Subscription.OrgUnit { Id = -1, Name = "нет такого" });
            Assert.Equal(new[] { owner.Item1.Name, other.Item1.Name, "нет такого" }, results.Select(r => r.DataOrNullOrDefValue.abonent));
            Assert.Equal(new[] { "Успешно", "Успешно" }, results.Take(2).Select(r => r.MessageFromServer));
            Assert.Contains("Абонент -1 не найден", results[2].ErrorMessage);
            // After the calculation the progress reads 100.
            Assert.Equal(100, Percent());
            // Charge gives charged, compensated and withheld: 600 charged, 450 paid by the limit,
            // 150 withheld.
            Assert.Equal(Tuple.Create(600.0, 450.0, 150.0), Charge(bills[0]));
            // The second phone is in no group, so nothing of its 118 is compensated.
            Assert.Equal(Tuple.Create(118.0, 0.0, 118.0), Charge(bills[1]));

            // "Пропустить" leaves calculated charges, "Пересчитать" applies 50 %
            Change(id, Unique("Лимит"), null, 50);
            // Without recalculation the charges stay as they were calculated, even though the
            // group now has 50 %.
            Calc(false, owner.Item1);
            Assert.Equal(Tuple.Create(600.0, 450.0, 150.0), Charge(bills[0]));
            Calc(true, owner.Item1);
            // With recalculation, 50 % of 600 gives 300 compensated and 300 withheld.
            Assert.Equal(Tuple.Create(600.0, 300.0, 300.0), Charge(bills[0]));

            // per aggregate: 100 of 300, 25 % of 200, nothing for the service without a limit
            Change(id, Unique("Лимит"), null, null, include: new[] { Unit(id, a1, 100, null), Unit(id, a2, null, 25) });
            Calc(true, owner.Item1);
            Assert.Equal(Tuple.Create(600.0, 150.0, 450.0), Charge(bills[0]));
            var aggs = BillsServiceTests.AggServices(bills[0].BillId, bills[0].PhoneId);
            // Rows are picked by the "Агрегат" prefix of the aggregate names and sorted by charge,
            // so a1 (300) comes before a2 (200), each with its compensated and withheld sum.
            Assert.Equal(new[] { Tuple.Create(100.0, 200.0), Tuple.Create(50.0, 150.0) },
                aggs.Where(s => s.Name.StartsWith("Агрегат")).OrderByDescending(s => s.SumAdd).Select(s => Tuple.Create(s.SumComp.Value, s.SumDed.Value)));
        }

        // a bill of Period imported for new phones, one list of services each: their charge rows
        internal static Bill[] ImportPhones(params ServiceAttributes[][] services)
        {
            // The bill covers Period through one day before the same day of the next month, under
            // a new bill number.
            var bill = Done(InsertBill(new BillInfoAttributes { ReportBSd = Period, ReportBEd = Period.AddMonths(1).AddDays(-1), ReportBBn = Unique("Т"), ReportBAn = "ЛС" }));
            var phones = services.Select(s => Tp(UniquePhone(), s)).ToArray();
            // The services of all phones are loaded and the import protocol is closed; both calls
            // must report true before the bills can be read.
            Assert.True(Done(Services(bill, false, phones)));
            Assert.True(Done(CloseProtocol()));
            // Each phone's charge row is found by its phone number in Period.
            return phones.Select(p => BillsServiceTests.Bills(Period, p._numberPhone, true, 0).Single()).ToArray();
        }

        // an abonent of a new group with a phone: a new one, or the phone of an imported bill
        private static Tuple<Subscription.OrgUnit, Subscription.Phone> Owner(Bill bill)
        {
            var abonent = SubscriptionServiceTests.NewAbonent(SubscriptionServiceTests.NewGroup(SubscriptionServiceTests.Root()));
            // An imported phone is described by its bill id and number with the fixture's Tariff,
            // so that it can be linked to the new abonent.
            var phone = bill == null ? SubscriptionServiceTests.NewPhone() : new Subscription.Phone { Id = bill.PhoneId, PhoneStr = bill.Phone, Tarif = Tariff };
            Assert.True(SubscriptionServiceTests.Link(phone, abonent));
            return Tuple.Create(abonent, phone);
        }

        // SubscriptionLayout's RemoveCompensationFromPhoneButton_Click
        private static ServiceResult<bool> Remove(Subscription.Compensation limit)
        {
            var e = Run<Subscription.SubscriptionServiceClient, Subscription.CompensationsRemoveCompletedEventArgs>(Subscription.SubscriptionServiceClient.ProcessCompensationsRemove,
                c => c.CompensationsRemoveAsync(limit));
            Assert.Null(e.Error);
            return e.Result;
        }

        /// <summary>
        /// Each new aggregate uses the first unit returned.
        /// </summary>
        private static long NewAgg() { return AggServicesServiceTests.Insert(AggServicesServiceTests.Units().First().Id, Unique("Агрегат")); }

        private static long Tree(string service)
        {
            var e = Run<telmeVia.AggServicesService.AggServicesServiceClient, telmeVia.AggServicesService.GetAggServicesCompletedEventArgs>(
                telmeVia.AggServicesService.AggServicesServiceClient.ProcessGetAggServices, c => c.GetAggServicesAsync());
            // Returns the id of the service with that name in the aggregate tree.
            return Ok(e.Error, e.Result).Single(s => s.Name == service).IdService.Value;
        }

        private static Tuple<double, double, double> Charge(Bill bill)
        {
            var c = BillsServiceTests.Charges(bill.Phone).Single();
            // Retantion is text, so it is parsed the same way as in the bills tests.
            return Tuple.Create(c.Charge.Value, c.Compensated.Value, double.Parse(c.Retantion.Replace(',', '.'), CultureInfo.InvariantCulture));
        }

        private static long NewGroup()
        {
            var e = Run<CompensationServiceClient, ins_ba_compensationsCompletedEventArgs>(CompensationServiceClient.ProcessInsBaCompensations, c => c.ins_ba_compensationsAsync());
            return Ok(e.Error, e.Result);
        }

        private static ObservableCollection<Compensation> Groups()
        {
            var e = Run<CompensationServiceClient, GetCompensationGroupsCompletedEventArgs>(CompensationServiceClient.ProcessGetCompensationGroups, c => c.GetCompensationGroupsAsync());
            return Ok(e.Error, e.Result);
        }

        private static ObservableCollection<CompensationUnit> Units(long id)
        {
            var e = Run<CompensationServiceClient, GetCompensationUnitsCompletedEventArgs>(CompensationServiceClient.ProcessGetCompensationUnits, c => c.GetCompensationUnitsAsync(id));
            // The server lists every aggregate; only those with a link to the group are kept.
            return new ObservableCollection<CompensationUnit>(Ok(e.Error, e.Result).Where(u => u.IdLinkToCompensation != null));
        }

        // the group's limits on the given aggregates (every aggregate is listed, those in the group with their link)
        private static Tuple<long, double?, short?>[] Limits(long id, params long[] aggs)
        {
            // Sorted by aggregate id, so the expected tuples are written in that order.
            return Units(id).Where(u => aggs.Contains(u.IdAgg.Value)).OrderBy(u => u.IdAgg).Select(u => Tuple.Create(u.IdAgg.Value, u.Summa, u.Percent)).ToArray();
        }

        private static CompensationUnit Unit(long id, long agg, double? summa, short? percent)
        {
            // The name only labels the unit.
            return new CompensationUnit { IdCompensation = id, IdAgg = agg, Summa = summa, Percent = percent, Name = "агрегат " + agg };
        }

        // "Сохранить" of CompensationLayout
        private static ServiceResult<ObservableCollection<ServiceResult<CompensationUnit>>> Change(long id, string name, double? summa, short? percent,
            CompensationUnit[] include = null, CompensationUnit[] update = null, CompensationUnit[] delete = null)
        {
            // CommonCompensationData is filled in place on the instance that CompensationsData
            // holds.
            var data = new CompensationsData { CommonCompensationData = { Id = id, Name = name, Summa = summa, Percent = percent } };
            // A missing list is sent as empty.
            data.UnitsForInclude.AddRange(include ?? new CompensationUnit[0]);
            data.UnitsForUpdate.AddRange(update ?? new CompensationUnit[0]);
            data.UnitsForDelete.AddRange(delete ?? new CompensationUnit[0]);
            // The result is not unwrapped, so tests can check IsDone, the message and each unit's
            // result.
            var e = Run<CompensationServiceClient, ChangServicesForCompCompletedEventArgs>(CompensationServiceClient.ProcessChangServicesForComp, c => c.ChangServicesForCompAsync(data));
            Assert.Null(e.Error);
            return e.Result;
        }

        private static ServiceResult<bool> Trm(long id)
        {
            var e = Run<CompensationServiceClient, TrmCompensationCompletedEventArgs>(CompensationServiceClient.ProcessTrmCompensation, c => c.TrmCompensationAsync(id));
            Assert.Null(e.Error);
            return e.Result;
        }

        private static ObservableCollection<CompensationOfAbonent> Abonents(long id)
        {
            var e = Run<CompensationServiceClient, GetCompensationsOfAbonentsCompletedEventArgs>(CompensationServiceClient.ProcessGetCompensationsOfAbonents, c => c.GetCompensationsOfAbonentsAsync(id));
            return Ok(e.Error, e.Result);
        }

        private static CompensationOfAbonent Row(long id, long abonentId) { return Abonents(id).Single(u => u.ID == abonentId); }

        // "Назначить лимиты" of CompensationAbonentLayout
        private static ObservableCollection<ServiceResult<CompensationOfAbonentResult>> Links(CompensationOfAbonent[] delete, CompensationOfAbonent[] add, long id)
        {
            var e = Run<CompensationServiceClient, ChangeLinksPhoneToCompensationCompletedEventArgs>(CompensationServiceClient.ProcessChangeLinksPhoneToCompensation,
                c => c.ChangeLinksPhoneToCompensationAsync(new ObservableCollection<CompensationOfAbonent>(delete), new ObservableCollection<CompensationOfAbonent>(add), id));
            return Ok(e.Error, e.Result);
        }

        // "Начать" of FormCompensation: prepare, the abonents in parts (the last part answers true), calculate
        private static ObservableCollection<ServiceResult<CompensationOfAbonentResult>> Calc(bool recalc, params Subscription.OrgUnit[] abonents)
        {
            var list = abonents.Select(a => new CompensationOfAbonent { ID = a.Id, Name = a.Name }).ToList();
            // Prepare is run with the base args type and then cast to read Result; it tells the
            // server how many abonents will follow.
            var prepared = Run<CompensationServiceClient, AsyncCompletedEventArgs>(CompensationServiceClient.ProcessPrepareCalcCompensation,
                c => c.PrepareCalcCompensationAsync(Period, recalc, list.Count));
            Ok(prepared.Error, ((PrepareCalcCompensationCompletedEventArgs)prepared).Result);
            // Right after the prepare step the progress reads 0.
            Assert.Equal(0, Percent());
            for (var i = 0; i < list.Count; i += 2)
            {
                var part = new ObservableCollection<CompensationOfAbonent>(list.Skip(i).Take(2));
                var added = Run<CompensationServiceClient, AddCompensationsToCalcCompletedEventArgs>(CompensationServiceClient.ProcessAddCompensationsToCalc, c => c.AddCompensationsToCalcAsync(part));
                // Only the last part answers true: with 3 abonents, i = 0 gives 2 >= 3, false, and
                // i = 2 gives 4 >= 3, true.
                Assert.Equal(i + 2 >= list.Count, Ok(added.Error, added.Result));
            }
            // The calculation returns one result per abonent, in the order they were added.
            var e = Run<CompensationServiceClient, CalcCompensationCompletedEventArgs>(CompensationServiceClient.ProcessCalcCompensation, c => c.CalcCompensationAsync());
            return Ok(e.Error, e.Result);
        }

        private static int Percent()
        {
            var e = Run<CompensationServiceClient, GetPercentCalcCompensationCompletedEventArgs>(CompensationServiceClient.ProcessGetPercentCalcCompensation, c => c.GetPercentCalcCompensationAsync());
            return Ok(e.Error, e.Result);
        }
    }
}
