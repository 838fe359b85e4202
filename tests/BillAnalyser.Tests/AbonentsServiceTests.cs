/*
 * Checks the AbonentsService listing calls against an organisation tree built with the
 * SubscriptionService helpers (Root, NewGroup, NewAbonent, NewPhone, Link, Update). Each test
 * builds its own groups, abonents and phones, runs an asynchronous call, and unwraps the returned
 * error and result with Ok. Calls without a Process* method go through Call, which uses the same
 * ServiceProcessor path as Run. The collection attribute keeps these tests from running in
 * parallel with other tests in the ImportEmployees CSV collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using telmeVia.AbonentsService;
using telmeVia.ImportEmployees;
using Xunit;
using static BillAnalyser.Tests.ServiceCall;
using static BillAnalyser.Tests.SubscriptionServiceTests;

namespace BillAnalyser.Tests
{
    // AbonentsService (limits form, mailing screen): lists over the organisation tree made through SubscriptionService.
    [Collection("ImportEmployees CSV")]
    public class AbonentsServiceTests
    {
        [Fact]
        public void AbonentsGroupsAndPhonesOfAnAbonentAreListed()
        {
            var group = NewGroup(Root());
            var abonent = NewAbonent(group);
            // Login is set and saved before the listing, so the test can check that GetAbonents
            // returns it.
            abonent.Login = Unique("ab");
            Assert.True(Update(abonent));
            var phone = NewPhone();
            Assert.True(Link(phone, abonent));

            var e1 = Run<AbonentsServiceClient, GetAbonentsCompletedEventArgs>(AbonentsServiceClient.ProcessGetAbonents, c => c.GetAbonentsAsync());
            var all = Ok(e1.Error, e1.Result);
            var found = all.Single(a => a.Id == abonent.Id);
            // The new abonent should come back as a non-group under its group, with its saved
            // login and RoleId 1.
            Assert.Equal(new object[] { abonent.Name, false, group.Id, abonent.Login, 1 }, new object[] { found.Name, found.IsGroup, found.ParentId, found.Login, found.RoleId });
            // GetAbonents lists groups as well as abonents, with groups flagged by IsGroup.
            Assert.Contains(all, a => a.Id == group.Id && a.IsGroup);

            var groups = Call<GetAbonentGroupsCompletedEventArgs, Abonent>((c, h) => c.GetAbonentGroupsCompleted += h, c => c.GetAbonentGroupsAsync(), e => e.Result);
            Assert.All(groups, g => Assert.True(g.IsGroup));
            Assert.Contains(groups, g => g.Id == group.Id && g.Name == group.Name);

            var phones = Call<GetPhonesByAbonentCompletedEventArgs, Phone>((c, h) => c.GetPhonesByAbonentCompleted += h, c => c.GetPhonesByAbonentAsync(abonent.Id), e => e.Result);
            Assert.Equal(phone.Id, phones.Single().Id);
            Assert.Equal(phone.PhoneStr, phones.Single().PhoneStr);
        }

        // Checked of a group: 1 = all its abonents' phones (without another limit group) are in the limit group, 0 = some,
        // -1 = none; HasChild true / null / false
        [Fact]
        public void GroupsWithCompensationTellWhetherAllSomeOrNoneOfTheirPhonesAreInTheLimitGroup()
        {
            var root = Root();
            var group = NewGroup(root);
            var other = NewGroup(root);
            var a1 = NewAbonent(group);
            var a2 = NewAbonent(group);
            var a3 = NewAbonent(other);
            var p1 = NewPhone(); var p2 = NewPhone(); var p3 = NewPhone();
            Assert.True(Link(p1, a1) && Link(p2, a2) && Link(p3, a3));
            // a limit group with a sum of its own, given to p1 by the CSV import of a1's row
            ImportEmployeesTests.ImportCsv(new[] { new ImportEmployeesReport { Name = a1.Name, Phone = p1.PhoneStr, LimitRuble = new Random().Next(100000, 200000) } });
            // The import gives p1 exactly one limit group, and Single fails otherwise. That
            // group's id is the compensation queried below.
            var compensationId = Limits(p1.Id).Single().Id;

            // Each check runs a fresh call and picks the one row for the given group id.
            Func<long, Tuple<short, bool?>> checkedOf = id => Call<GetAbonentGroupsWithCompensationCompletedEventArgs, Abonent>((c, h) => c.GetAbonentGroupsWithCompensationCompleted += h,
                c => c.GetAbonentGroupsWithCompensationAsync(compensationId), e => e.Result).Where(g => g.Id == id).Select(g => Tuple.Create(g.Checked, g.HasChild)).Single();
            // group has p1 in the limit group and p2 outside it, so the result is 0 and null.
            // other has only p3, which is outside, so the result is -1 and false.
            Assert.Equal(Tuple.Create((short)0, (bool?)null), checkedOf(group.Id));
            Assert.Equal(Tuple.Create((short)-1, (bool?)false), checkedOf(other.Id));

            // Unlinking p2 leaves p1 as group's only phone, which is in the limit group, so the
            // result becomes 1 and true.
            Assert.True(Link(p2, null));
            Assert.Equal(Tuple.Create((short)1, (bool?)true), checkedOf(group.Id));
        }

        // the client has a Process* method for GetAbonents only: the others go through the same ServiceProcessor
        private static List<T> Call<TArgs, T>(Action<AbonentsServiceClient, EventHandler<TArgs>> attach, Action<AbonentsServiceClient> invoke,
            Func<TArgs, CrossCompileSharing.Data.ServiceResult<List<T>>> result) where TArgs : System.ComponentModel.AsyncCompletedEventArgs
        {
            var client = new AbonentsServiceClient("CustomBinding_AbonentsService", telmeVia.ServiceUtils.RootRelativeAppUrl + "AbonentsService.svc");
            // Processed attaches the completion handler through attach before invoke starts the
            // call, so the completion is not missed.
            var e = Run(Processed(client, attach), invoke);
            return Ok(e.Error, result(e));
        }
    }
}
