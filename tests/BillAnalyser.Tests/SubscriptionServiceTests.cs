/*
 * Checks the organisation tree on the live server. One test drives the client's
 * SubscriptionUnit.Manager end to end: add a group and an abonent, save and sign in, link a phone,
 * move the abonent, delete it. The others call the SubscriptionService proxy directly for
 * refusals, phone linking and all-or-nothing deletion. Each call blocks in ServiceCall.Run or Wait
 * until the proxy's completion callback. The helpers at the end make uniquely named units and
 * phones, so the shared database can keep data from earlier runs. Results are read back with Data
 * or Unit, so checks see what the server stored rather than the local objects.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using telmeVia.Auth;
using telmeVia.Data;
using telmeVia.ImportFilesService;
using telmeVia.SubscriptionService;
using Xunit;
using static BillAnalyser.Tests.ServiceCall;

namespace BillAnalyser.Tests
{
    // The organisation tree. The job goes through the client's SubscriptionUnit.Manager (what SubscriptionLayout drives);
    // its error paths through the SubscriptionService proxy, since the manager only shows them in a message box.
    [Collection("ImportEmployees CSV")]
    public class SubscriptionServiceTests
    {
        [Fact]
        public void OrganisationIsMaintainedThroughTheSubscriptionUnitManager()
        {
            // Root runs before the manager is built, so an empty database gets a root group that
            // PrepareOrgStructure then puts into SubscriptionUnitDict.
            var rootId = Root().Id;
            Action unlocked = () => { };
            var manager = new SubscriptionUnit.Manager(() => { }, () => unlocked(), () => { });
            manager.PrepareOrgStructure(Data().OrgUnits);
            var group = Add(manager, manager.SubscriptionUnitDict[rootId], SubscriptionUnit.Manager.AddMode.AddGroup);
            var abonent = Add(manager, group, SubscriptionUnit.Manager.AddMode.AddAbonent);
            // Comparing arrays reports all three values at once: the default name, IsAbonent set,
            // IsAdmin clear.
            Assert.Equal(new object[] { "Без имени", true, false }, new object[] { abonent.Name, abonent.IsAbonent, abonent.IsAdmin });
            Assert.Contains(abonent, group.ChildItems);

            abonent.Name = Unique("Абонент");
            abonent.Appointment = "Инженер";
            abonent.Login = Unique("login");
            abonent.Password = "пароль1";
            // SaveTry has no completion callback here, so the wait ends when the manager calls its
            // second action. IsChanged being false afterwards shows that the save was applied.
            Wait(done => { unlocked = done; abonent.SaveTry(); }, "SaveTry");
            Assert.False(abonent.IsChanged);
            // Signing in checks what the server stored: name, abonent id and role must match the
            // saved unit, and a wrong password must come back unauthenticated.
            var signedIn = SignIn(abonent.Login, "пароль1");
            Assert.Equal(new object[] { true, abonent.Name, abonent.Id, UserRole.Abonent }, new object[] { signedIn.IsAuth, signedIn.Name, signedIn.AbonentId, signedIn.Role });
            Assert.False(SignIn(abonent.Login, "другой").IsAuth);

            var phone = NewPhone();
            Wait(done => abonent.AddPhoneLinksTry(new SubscriptionUnit.UserPhoneLinksSetTryState
            {
                PhonesForPastInTarget = new ObservableCollection<Phone> { phone }, TargetUnit = abonent,
                ViewLockAction = () => { }, ViewUnlockAction = done, ViewSuccessDoneAction = st => st.TargetUnit.Phones.Add(phone)
            }), "AddPhoneLinksTry");
            Assert.Equal(phone.Id, Unit(abonent.Id).Phones.Single().Id);
            Assert.DoesNotContain(Data().NotUsedPhones, p => p.Id == phone.Id);

            var other = Add(manager, manager.SubscriptionUnitDict[rootId], SubscriptionUnit.Manager.AddMode.AddGroup);
            // Moves the abonent under a second root group. The server's ParentId and the manager's
            // ChildItems of the new group must both show the move.
            Wait(done => other.AddChildsTry(new SubscriptionUnit.AddToChildTryState
            {
                ChildUnits = new ObservableCollection<SubscriptionUnit> { abonent }, ParentUnit = other,
                ViewLockAction = () => { }, ViewUnlockAction = done, ViewSuccessDoneAction = st => { }
            }), "AddChildsTry");
            Assert.Equal(other.Id, Unit(abonent.Id).ParentId);
            Assert.Contains(abonent, other.ChildItems);

            ObservableCollection<Phone> unlinked = null;
            // ViewAction receives the phones freed by the deletion and ends the wait. The phone
            // linked above must be the only one, and it must be back among the unused phones on
            // the server.
            Wait(done => manager.DeleteTry(new SubscriptionUnit.Manager.DeleteOrgUnitState
            {
                UnitsForDelete = new[] { abonent }, ViewAction = phones => { unlinked = phones; done(); }
            }), "DeleteTry");
            Assert.Equal(phone.Id, unlinked.Single().Id);
            Assert.False(manager.SubscriptionUnitDict.ContainsKey(abonent.Id));
            var data = Data();
            Assert.DoesNotContain(data.OrgUnits, u => u.Id == abonent.Id);
            Assert.Contains(data.NotUsedPhones, p => p.Id == phone.Id);
        }

        [Fact]
        public void UpdateWithALoginOfAnotherAbonentIsRefused()
        {
            // The first abonent keeps a unique login; the second is given the same login so the
            // server has a clash to refuse.
            var group = NewGroup(Root());
            var first = NewAbonent(group);
            first.Login = Unique("login");
            Assert.True(Update(first));
            var second = NewAbonent(group);
            second.Login = first.Login;

            // Run also returns the args stored by BusinessErrorAction, so a refused update still
            // yields a Result whose IsDone and ErrorMessage carry the refusal.
            var result = Run<SubscriptionServiceClient, OrgUnitUpdateCompletedEventArgs>(SubscriptionServiceClient.ProcessOrgUnitUpdate, c => c.OrgUnitUpdateAsync(second)).Result;
            Assert.False(result.IsDone);
            Assert.Contains("Логин " + first.Login + " уже используется", result.ErrorMessage);
        }

        [Fact]
        public void AddToChildsRefusesTheRootAndAGroupIntoItsOwnSubgroup()
        {
            var root = Root();
            var to = NewGroup(root);

            // The root is passed as a child of its own subgroup, which must be refused.
            var rootMove = AddToChilds(to, root);
            Assert.False(rootMove.IsDone);
            Assert.Contains("Нельзя добавлять в дочерние элементы корневой элемент", rootMove.ErrorMessage);

            var sub = NewGroup(to);
            var cycle = AddToChilds(sub, to);
            Assert.False(cycle.IsDone);
            Assert.Contains("Нельзя переместить группу внутрь нее самой", cycle.ErrorMessage);
            Assert.Equal(root.Id, Unit(to.Id).ParentId);
        }

        [Fact]
        public void PhonesLinkedOneOrSeveralAtATimeComeSortedAndAnUnlinkedOneIsUnusedAgain()
        {
            var abonent = NewAbonent(NewGroup(Root()));
            var phones = new[] { NewPhone(), NewPhone(), NewPhone() };
            var unused = Data().NotUsedPhones;
            // Each new phone must appear unused with the number and tariff that NewPhone gave it.
            Assert.All(phones, p => Assert.Contains(unused, u => u.Id == p.Id && u.PhoneStr == p.PhoneStr && u.Tarif == "Тариф"));

            // One phone goes through the single-link call and two through the list call, so both
            // routes are covered.
            Assert.True(Link(phones[0], abonent));
            var e = Run<SubscriptionServiceClient, UserPhoneLinksSetCompletedEventArgs>(SubscriptionServiceClient.ProcessUserPhoneLinksSet,
                c => c.UserPhoneLinksSetAsync(new ObservableCollection<Phone>(phones.Skip(1)), abonent));
            Assert.True(Ok(e.Error, e.Result));

            var data = Data();
            // Every number is "79" plus nine digits, so string order equals numeric order. The
            // server's list must follow that order, whatever order the phones were linked in.
            Assert.Equal(phones.Select(p => p.PhoneStr).OrderBy(p => p), data.OrgUnits.Single(u => u.Id == abonent.Id).Phones.Select(p => p.PhoneStr));
            Assert.DoesNotContain(data.NotUsedPhones, u => phones.Any(p => p.Id == u.Id));

            // A null abonent unlinks the phone, which must then be listed as unused again.
            Assert.True(Link(phones[1], null));
            Assert.Contains(Data().NotUsedPhones, u => u.Id == phones[1].Id);
        }

        [Fact]
        public void DeleteUnlinksThePhonesAndDeletesAllOrNothing()
        {
            var group = NewGroup(Root());
            var abonent = NewAbonent(group);
            var other = NewAbonent(group);
            var phone = NewPhone();
            Assert.True(Link(phone, abonent));
            // Re-read so the abonent carries the Phones list the server now holds.
            abonent = Unit(abonent.Id);

            // the group still holds `other`: the whole call is rolled back, the abonent keeps its phone
            var refused = Delete(abonent, Unit(group.Id));
            Assert.False(refused.IsDone);
            Assert.Contains("не пуста", refused.ErrorMessage);
            Assert.Contains(Unit(abonent.Id).Phones, p => p.Id == phone.Id);

            // `other` as OrgUnitCreate returned it: no Phones list
            Assert.Null(other.Phones);
            // Deleting all three units in one call succeeds even though `other` has no Phones
            // list, and the abonent's phone is freed.
            Assert.True(Done(Delete(abonent, other, Unit(group.Id))));
            var data = Data();
            Assert.DoesNotContain(data.OrgUnits, u => u.Id == abonent.Id || u.Id == other.Id || u.Id == group.Id);
            Assert.Contains(data.NotUsedPhones, p => p.Id == phone.Id);
        }

        /// <summary>
        /// AddSubscriptionUnit hands the new unit to AddNewOrgUnitActionInView, which stores it and
        /// ends the wait. The ParentId check confirms the unit went under the given parent.
        /// </summary>
        private static SubscriptionUnit Add(SubscriptionUnit.Manager manager, SubscriptionUnit parent, SubscriptionUnit.Manager.AddMode mode)
        {
            SubscriptionUnit added = null;
            Wait(done => manager.AddSubscriptionUnit(new SubscriptionUnit.Manager.AddOrgUnitState
            {
                ParentUnitOrNull = parent, AddType = mode, AddNewOrgUnitActionInView = unit => { added = unit; done(); }
            }), "AddSubscriptionUnit");
            Assert.Equal(parent.Id, added.ParentId);
            return added;
        }

        /// <summary>
        /// The whole tree plus the unlinked phones. Ok fails the test on a transport error or a
        /// refused call.
        /// </summary>
        internal static SubscriptionServiceSubscriptionsData Data()
        {
            var e = Run<SubscriptionServiceClient, GetSubscriptionDataCompletedEventArgs>(SubscriptionServiceClient.ProcessGetSubscriptionData, c => c.GetSubscriptionDataAsync());
            return Ok(e.Error, e.Result);
        }

        /// <summary>
        /// Single throws when the id is missing, so a unit the server lost fails the test here.
        /// </summary>
        internal static OrgUnit Unit(long id) { return Data().OrgUnits.Single(u => u.Id == id); }

        // the first root group of the tree (the one the client enables); made when the database has none
        internal static OrgUnit Root()
        {
            // The lowest-Id parentless group. If none exists, a new root group is created.
            return Data().OrgUnits.Where(u => u.ParentId == null && u.IsGroup).OrderBy(u => u.Id).FirstOrDefault() ?? Create(null, true);
        }

        /// <summary>
        /// Sends only ParentId and IsGroup; the unit the server returns is what callers use for its
        /// Id.
        /// </summary>
        internal static OrgUnit Create(OrgUnit parent, bool isGroup)
        {
            var e = Run<SubscriptionServiceClient, OrgUnitCreateCompletedEventArgs>(SubscriptionServiceClient.ProcessOrgUnitCreate,
                c => c.OrgUnitCreateAsync(new OrgUnit { ParentId = parent == null ? (long?)null : parent.Id, IsGroup = isGroup }));
            return Ok(e.Error, e.Result);
        }

        internal static bool Update(OrgUnit unit)
        {
            var e = Run<SubscriptionServiceClient, OrgUnitUpdateCompletedEventArgs>(SubscriptionServiceClient.ProcessOrgUnitUpdate, c => c.OrgUnitUpdateAsync(unit));
            return Ok(e.Error, e.Result);
        }

        internal static OrgUnit NewGroup(OrgUnit parent) { return Named(Create(parent, true), "Группа"); }
        internal static OrgUnit NewAbonent(OrgUnit parent) { return Named(Create(parent, false), "Абонент"); }

        /// <summary>
        /// A unique name keeps units from earlier runs in the shared database apart, and the Update
        /// must succeed.
        /// </summary>
        private static OrgUnit Named(OrgUnit unit, string name)
        {
            unit.Name = Unique(name);
            Assert.True(Update(unit));
            return unit;
        }

        // an unlinked phone, made as the bill import makes it (ImportFilesService.getPhoneIdPublic)
        internal static Phone NewPhone()
        {
            // The account string is built from the same random number. The returned id plus the
            // number and tariff sent make the Phone that later checks compare with NotUsedPhones.
            var number = UniquePhone();
            var e = Run<ImportFilesServiceClient, getPhoneIdPublicCompletedEventArgs>(ImportFilesServiceClient.ProcessGetPhoneIdPublic,
                c => c.getPhoneIdPublicAsync("ЛС-" + number, number, "Тариф", false, null));
            return new Phone { Id = Ok(e.Error, e.Result), PhoneStr = number, Tarif = "Тариф" };
        }

        // the abonent's phone; null unlinks it
        internal static bool Link(Phone phone, OrgUnit abonent)
        {
            // ProcessUserPhoneOneLinkSet is the process method paired with UserPhoneLinkSetAsync.
            var e = Run<SubscriptionServiceClient, UserPhoneLinkSetCompletedEventArgs>(SubscriptionServiceClient.ProcessUserPhoneOneLinkSet, c => c.UserPhoneLinkSetAsync(phone, abonent));
            return Ok(e.Error, e.Result);
        }

        // the limit groups of a phone
        internal static Compensation[] Limits(long phoneId)
        {
            var e = Run<SubscriptionServiceClient, CompensationsGetCompletedEventArgs>(SubscriptionServiceClient.ProcessCompensationsGet, c => c.CompensationsGetAsync(phoneId));
            return Ok(e.Error, e.Result).ToArray();
        }

        internal static PwdResult SignIn(string login, string password)
        {
            var e = Run<AuthClient, CheckPwdCompletedEventArgs>(AuthClient.ProcessCheckPwd, c => c.CheckPwdAsync(login, password));
            return Ok(e.Error, e.Result);
        }

        /// <summary>
        /// Only a transport error is asserted; Result is returned unchecked so callers can inspect
        /// a refusal.
        /// </summary>
        private static CrossCompileSharing.Data.ServiceResult<bool> AddToChilds(OrgUnit parent, params OrgUnit[] units)
        {
            var e = Run<SubscriptionServiceClient, OrgUnitAddToChildsCompletedEventArgs>(SubscriptionServiceClient.ProcessOrgUnitAddToChilds,
                c => c.OrgUnitAddToChildsAsync(new ObservableCollection<OrgUnit>(units), parent));
            Assert.Null(e.Error);
            return e.Result;
        }

        private static CrossCompileSharing.Data.ServiceResult<bool> Delete(params OrgUnit[] units)
        {
            var e = Run<SubscriptionServiceClient, OrgUnitDeleteCompletedEventArgs>(SubscriptionServiceClient.ProcessOrgUnitDelete,
                c => c.OrgUnitDeleteAsync(new ObservableCollection<OrgUnit>(units)));
            Assert.Null(e.Error);
            return e.Result;
        }

        /// <summary>
        /// Fails with the server's message when the call was refused, otherwise returns its bool.
        /// </summary>
        private static bool Done(CrossCompileSharing.Data.ServiceResult<bool> result)
        {
            Assert.True(result.IsDone, result.ErrorMessage);
            return result.DataOrNullOrDefValue;
        }
    }
}
