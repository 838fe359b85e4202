/*
 * Drives the service aggregate operations of the AggServicesService client end to end against the
 * shared database. The single test creates an aggregate, edits it, drags an imported service into
 * it, and deletes it only after it no longer holds any service. Each helper wraps one client
 * operation through Call, which asserts that the completed call carries no error and returns its
 * ServiceResult. Done passes that result to Ok and returns the value, for calls that are expected
 * to succeed. Units, Insert and Move are internal so that the compensation tests reuse them.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using CrossCompileSharing.Data;
using telmeVia.AggServicesService;
using Xunit;
using static BillAnalyser.Tests.ServiceCall;

namespace BillAnalyser.Tests
{
    // Service aggregates through AggServicesService, in the calls of the client's ServicesLayout.
    [Collection(ImportCollection.Name)]
    public class AggServicesServiceTests
    {
        [Fact]
        public void AggregateIsAddedSavedGetsAnImportedServiceAndIsDeletedOnlyWhenEmpty()
        {
            var units = Units();
            // The match is lowercased and uses First, so the unit is found whatever its casing and
            // even if more than one such unit exists.
            var notSet = units.First(u => u.Name.ToLower() == "не задано"); // "Добавить" takes it
            var minutes = units.Single(u => u.Name == "мин");
            // The placeholder name is checked as stored, before any update.
            var id = Insert(notSet.Id, "Введите название");
            var agg = Agg(id);
            // An aggregate row reads IsAgg true with no IdService, and NameUnit is the name of the
            // unit it was inserted with.
            Assert.Equal(Tuple.Create(true, (long?)null, "Введите название", (long?)notSet.Id, "не задано"),
                Tuple.Create(agg.IsAgg, agg.IdService, agg.Name, agg.IdUnit, agg.NameUnit));

            var name = Unique("Связь");
            // update_agg takes id, unit, name, mask and description, and each of them is read back
            // below; the mask here is the name followed by "%".
            Assert.True(Done(Call<update_aggCompletedEventArgs, bool>(AggServicesServiceClient.ProcessUpdateAgg,
                c => c.update_aggAsync(id, minutes.Id, name, name + "%", "звонки"), e => e.Result)));
            agg = Agg(id);
            Assert.Equal(Tuple.Create(name, "мин", name + "%", "звонки"), Tuple.Create(agg.Name, agg.NameUnit, agg.Mask, agg.Dsc));

            // an imported service dragged onto the aggregate: the tree and the bill's aggregated rows show it there
            var service = Unique("Междугородняя связь");
            // One new phone with one service charged 23.60, of which 20.00 is without VAT; the
            // returned row is that phone's charge row of the bill.
            var bill = CompensationServiceTests.ImportPhones(new[] { ImportedBillFixture.Service(service, "23.60", "20.00") }).Single();
            // Services are found by name in the flat list, and only service rows carry IdService.
            var serviceId = Tree().Single(s => s.Name == service).IdService.Value;
            Assert.Equal(Tree().Single(s => s.IsAgg && s.Name == "Прочее").IdAgg, Tree().Single(s => s.Name == service).IdAgg); // of no mask: in the seeded "Прочее"
            // Move sends a one-element move list for the service.
            Assert.True(Done(Move(serviceId, id)));
            // OrderBy(!IsAgg) sorts false before true, so the aggregate row comes first; the
            // service is shown with the aggregate's unit "мин".
            Assert.Equal(new[] { Tuple.Create(true, name, "мин"), Tuple.Create(false, service, "мин") },
                Tree().Where(s => s.IdAgg == id).OrderBy(s => !s.IsAgg).Select(s => Tuple.Create(s.IsAgg, s.Name, s.NameUnit)));
            // The service's 23.60 is now summed under the aggregate in the bill's aggregated rows,
            // compared to 6 decimal places.
            Assert.Equal(23.6, BillsServiceTests.AggServices(bill.BillId, bill.PhoneId).Single(s => s.Name == name).SumAdd.Value, 6);

            // Move does not call Done, so an unknown target id comes back as an error message
            // instead of failing inside the helper.
            Assert.Contains("Агрегат услуг -1 не найден", Move(serviceId, -1).ErrorMessage);
            Assert.Contains("Агрегат содержит услуги и не может быть удален", Delete(id).ErrorMessage);
            // Moving the service into another new aggregate leaves the first one empty, which is
            // what lets the next delete go through.
            Assert.True(Done(Move(serviceId, Insert(minutes.Id, Unique("Прочее")))));
            Assert.True(Done(Delete(id)));
            // Once deleted, the aggregate is no longer returned by GetAggService, and a second
            // delete reports it as not found.
            Assert.Null(Agg(id));
            Assert.Contains("не найден", Delete(id).ErrorMessage);
        }

        internal static ObservableCollection<AggUnit> Units()
        {
            return Done(Call<GetAggUnitsCompletedEventArgs, ObservableCollection<AggUnit>>(AggServicesServiceClient.ProcessGetAggUnits, c => c.GetAggUnitsAsync(), e => e.Result));
        }

        internal static long Insert(long unitId, string name)
        {
            // The mask and the description are sent as null, which is how a new aggregate starts
            // here before update_agg fills them in.
            return Done(Call<insert_aggCompletedEventArgs, long>(AggServicesServiceClient.ProcessInsertAgg, c => c.insert_aggAsync(unitId, name, null, null), e => e.Result));
        }

        /// <summary>
        /// Returns the unwrapped ServiceResult, so that callers can check both success and error
        /// messages.
        /// </summary>
        internal static ServiceResult<bool> Move(long serviceId, long aggId)
        {
            var move = new ObservableCollection<ServiceMoveInfo> { new ServiceMoveInfo { id_service = serviceId, id_target_agg = aggId } };
            return Call<SetServiceAggCompletedEventArgs, bool>(AggServicesServiceClient.ProcessSetServiceAgg, c => c.SetServiceAggAsync(move), e => e.Result);
        }

        // the flat list the client folds into its tree (aggregates, and services under IdAgg)
        private static ObservableCollection<AggService> Tree()
        {
            return Done(Call<GetAggServicesCompletedEventArgs, ObservableCollection<AggService>>(AggServicesServiceClient.ProcessGetAggServices, c => c.GetAggServicesAsync(), e => e.Result));
        }

        private static AggService Agg(long id)
        {
            return Done(Call<GetAggServiceCompletedEventArgs, AggService>(AggServicesServiceClient.ProcessGetAggService, c => c.GetAggServiceAsync(id), e => e.Result));
        }

        private static ServiceResult<bool> Delete(long id)
        {
            return Call<delete_aggCompletedEventArgs, bool>(AggServicesServiceClient.ProcessDeleteAgg, c => c.delete_aggAsync(id), e => e.Result);
        }

        /// <summary>
        /// Run drives the client call with the Process method and the async invocation and yields
        /// its completed event args; any transport error fails the test here, and result picks the
        /// ServiceResult from those args.
        /// </summary>
        private static ServiceResult<T> Call<TArgs, T>(Action<telmeVia.ServiceData<AggServicesServiceClient, TArgs>> process, Action<AggServicesServiceClient> invoke,
            Func<TArgs, ServiceResult<T>> result) where TArgs : System.ComponentModel.AsyncCompletedEventArgs
        {
            var e = Run(process, invoke);
            Assert.Null(e.Error);
            return result(e);
        }

        /// <summary>
        /// Ok is given no error, so only the result decides whether the value is returned.
        /// </summary>
        private static T Done<T>(ServiceResult<T> result) { return Ok(null, result); }
    }
}
