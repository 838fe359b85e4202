/*
 * Covers sign-in through the client's Authentication class, the settings screen's SettingsService
 * calls and the database version call. The static constructor hooks Authentication so that its
 * view-rebuild callback signals ViewRecreated. ClientSignIn starts a sign-in and blocks on that
 * event, because the rebuild is the only signal that the asynchronous sign-in has finished.
 * Abonents with logins are built through the SubscriptionServiceTests helpers. Each test that
 * writes a setting writes the old value back in a finally block, so the shared database keeps the
 * values that other tests assert.
 */
using System;
using System.Linq;
using System.Threading;
using CrossCompileSharing.Data;
using CrossCompileSharing.UiStrings;
using telmeVia.Auth;
using telmeVia.Data;
using telmeVia.Settings;
using telmeVia.SettingsService;
using telmeVia.SubscriptionService;
using Xunit;
using static BillAnalyser.Tests.ServiceCall;

namespace BillAnalyser.Tests
{
    // Sign in (the client's own Authentication, as ContextPanel calls it), settings (SettingsService as OptionsEditLayout
    // calls it) and About (GetDbVersion). Settings changed here are set back at the end of each test (the database is shared).
    public class AuthSettingsTests
    {
        /// <summary>
        /// Common, Smtp and Csv are used as setting group ids (parent ids for Settings); the others
        /// are settings inside those groups.
        /// </summary>
        private const long Common = 1, Smtp = 10, Csv = 20, VatRate = 2, StartDate = 3, SmtpHost = 11, SmtpPort = 12, SmtpPassword = 84, CsvSeparator = 21;
        /// <summary>
        /// An AutoResetEvent clears itself when a waiter is released, so one rebuild satisfies one
        /// wait.
        /// </summary>
        private static readonly AutoResetEvent ViewRecreated = new AutoResetEvent(false);

        static AuthSettingsTests()
        {
            Authentication.Init(() => ViewRecreated.Set());
            // Clears any signal raised while Init ran, so that the first ClientSignIn waits for
            // its own rebuild.
            ViewRecreated.Reset();
        }

        [Fact]
        public void AnAbonentSignsInWithItsNameRoleAndIdAndGetsSettingsAndPeriods()
        {
            // Role 1 gives a signed-in abonent, which IsAbonent confirms below.
            var abonent = AbonentWithLogin(1, "пароль1");

            var user = ClientSignIn(abonent.Login, "пароль1");
            Assert.Equal(new object[] { abonent.Name, true, abonent.Id }, new object[] { user.Name, user.IsAbonent, user.AbonentId });
            // Sign-in fills RuntimeSettings from the server, so these keys read the stored values
            // and the SMTP password reads only as the mask.
            Assert.Equal("1.18", RuntimeSettings.GetParameters(UiKeysSettings.Ставка_НДС));
            Assert.Equal("13", RuntimeSettings.GetParameters(UiKeysSettings.Импорт_лимит_в_процентах));
            Assert.Equal(PasswordMark.Value, RuntimeSettings.GetParameters("«smtp сервер»_пароль"));
            Assert.Equal("1", RuntimeSettings.GetParameters("общие_bill"));
            // The client's BillingPeriods must equal what GetAllBillingPeriods returns, in the
            // same order.
            Assert.Equal(Periods().Select(p => p.Date), BillingPeriods.Periods.Select(p => p.Date));

            var groups = SubscriptionServiceTests.SignIn(abonent.Login, "пароль1").SettingGroups;
            // Assert.Subset checks that the second set lies inside the first, so all three groups
            // must be among those returned.
            Assert.Subset(groups.Select(g => g.Id).ToHashSet(), new[] { Common, Smtp, Csv }.ToHashSet());
            Assert.All(groups, g => Assert.Null(g.ParentId));
        }

        [Fact]
        public void AWrongPasswordLeavesTheUserAnonymous()
        {
            var abonent = AbonentWithLogin(1, "пароль1");
            Assert.True(ClientSignIn(abonent.Login, "пароль1").IsAbonent);

            // A wrong password does not throw; the current user simply becomes anonymous.
            Assert.True(ClientSignIn(abonent.Login, "пароль2").IsAnonymous);
        }

        [Fact]
        public void RoleTwoSignsInAsAdmin()
        {
            var abonent = AbonentWithLogin(2, "пароль1");
            var signedIn = SubscriptionServiceTests.SignIn(abonent.Login, "пароль1");
            // Role 2 signs in through SubscriptionService with the Admin role and keeps its
            // abonent id.
            Assert.Equal(new object[] { true, UserRole.Admin, abonent.Id }, new object[] { signedIn.IsAuth, signedIn.Role, signedIn.AbonentId });
        }

        // 1/1 is answered without the database, yet gets the settings and periods from it; 0/0 is checked in the database
        [Fact]
        public void TheBuiltInAdminSignsInWithoutAnIdAndNoBuiltInAbonent()
        {
            var admin = SubscriptionServiceTests.SignIn("1", "1");

            // The built-in admin has no AbonentId but still gets settings, with the password
            // masked, setting groups and billing periods.
            Assert.Equal(new object[] { true, "test admin", UserRole.Admin, null }, new object[] { admin.IsAuth, admin.Name, admin.Role, admin.AbonentId });
            Assert.Contains(admin.Settings, s => s.Id == SmtpPassword && s.Value_V == PasswordMark.Value);
            Assert.Contains(admin.SettingGroups, g => g.Id == Smtp);
            Assert.NotNull(admin.AllBillingPeriods);
            // "0"/"0" is not accepted as a built-in login.
            Assert.False(SubscriptionServiceTests.SignIn("0", "0").IsAuth);
        }

        // Group «smtp сервер», "порт smtp" = 2525 saved, the group reloaded; the password shows the mask
        [Fact]
        public void SettingsOfAGroupAreShownAndANumberIsSaved()
        {
            Assert.Contains(Groups(), g => g.Id == Smtp && g.SettingName == "«smtp сервер»");
            var group = Settings(Smtp);
            Assert.Equal("«smtp сервер»", group.ParentSetting.SettingName);
            Assert.Equal(PasswordMark.Value, group.Settings.Single(s => s.Id == SmtpPassword).Value_V);
            Assert.Equal(PasswordMark.Value, Settings(SmtpPassword).ParentSetting.Value_V);
            var port = group.Settings.Single(s => s.Id == SmtpPort);
            // "N" is a number setting: it is edited in a box, and SelectedIndex -1 means that no
            // list entry applies.
            Assert.Equal(new object[] { "N", "25", true, -1 }, new object[] { port.Value_type, port.Value_V, port.IsVisibleBox, port.SelectedIndex });

            // The finally block puts the port back to 25 even if an assertion fails, since other
            // tests read it.
            try
            {
                var saved = SetValue(SmtpPort, 2525, "2525", null);
                // The save answers with the setting id and its parent group id, which the client
                // uses to reload that group.
                Assert.Equal(new object[] { true, SmtpPort, Smtp }, new object[] { saved.Result, saved.Id, saved.ParentId });
                Assert.Equal("2525", Setting(Smtp, SmtpPort).Value_V);
            }
            finally { Assert.True(SetValue(SmtpPort, 25, "25", null).Result); }
        }

        [Fact]
        public void AListSettingOffersItsValuesAndRefusesAnother()
        {
            var separator = Setting(Csv, CsvSeparator);
            // A list setting carries its allowed values: the stored ";" is entry 0, and the list
            // is shown instead of the box.
            Assert.Equal(new[] { ";", ",", "tab" }, separator.ListValues);
            Assert.Equal(new object[] { ";", 0, true, false }, new object[] { separator.Value_V, separator.SelectedIndex, separator.IsVisibleList, separator.IsVisibleBox });

            // "|" is not among the allowed values, so the save is refused with a message naming
            // it.
            var refused = SetValue(CsvSeparator, null, "|", null);
            Assert.False(refused.Result);
            Assert.Contains("Значение \"|\" не входит в список допустимых", refused.ErrorMessage);
        }

        // OptionsEditLayout.SaveChange: a string goes as vv, a date as vd, each with the other values as they are
        [Fact]
        public void AStringAndADateAreSaved()
        {
            var date = new DateTime(2011, 2, 1);
            try
            {
                Assert.True(SetValue(SmtpHost, null, "smtp.example.test", null).Result);
                // The date goes both as text and as vd, and it is read back through Value_D.
                Assert.True(SetValue(StartDate, null, "01.02.2011", date).Result);
                Assert.Equal("smtp.example.test", Setting(Smtp, SmtpHost).Value_V);
                Assert.Equal(date, Setting(Common, StartDate).Value_D);
            }
            finally
            {
                Assert.True(SetValue(SmtpHost, null, "localhost", null).Result);
                // Restoring with every value null leaves the start date without a value.
                Assert.True(SetValue(StartDate, null, null, null).Result);
            }
        }

        // the server's mask back as a password, and a text that is not a number: refused by setVal, the value kept
        [Fact]
        public void SetValueRefusesThePasswordMaskAndANonNumber()
        {
            // Sending the mask back is refused, so a form saved without touching the password
            // cannot store the mask as the password.
            var mask = SetValue(SmtpPassword, null, PasswordMark.Value, null);
            Assert.False(mask.Result);
            Assert.Contains("Значение пароля ******** недопустимо.", mask.ErrorMessage);

            var text = SetValue(VatRate, null, "много", null);
            Assert.False(text.Result);
            Assert.Contains("Значение \"много\" не является числом", text.ErrorMessage);
            // After the refused text, the VAT rate still reads 1.18 as a number.
            Assert.Equal(1.18, Setting(Common, VatRate).Value_N);
        }

        // one per month of the bills (v_used_periods), named "Сентябрь 2011"
        [Fact]
        public void GetAllBillingPeriodsGivesTheMonthsOfTheBillsNewestFirst()
        {
            var periods = Periods();
            var months = new[] { "Январь", "Февраль", "Март", "Апрель", "Май", "Июнь", "Июль", "Август", "Сентябрь", "Октябрь", "Ноябрь", "Декабрь" };

            // months is indexed by Month - 1; each period is the first day of a month, and its
            // name is the month followed by the year.
            Assert.All(periods, p => Assert.Equal(new object[] { 1, months[p.Date.Month - 1] + " " + p.Date.Year }, new object[] { p.Date.Day, p.Name }));
            // Equality with its own distinct, descending copy shows that there are no duplicates
            // and that the newest period comes first.
            Assert.Equal(periods.Select(p => p.Date).Distinct().OrderByDescending(d => d), periods.Select(p => p.Date));
        }

        // About
        [Fact]
        public void GetDbVersionGivesTheVersionSetting()
        {
            var e = Run<SettingsServiceClient, GetDbVersionCompletedEventArgs>(SettingsServiceClient.ProcessGetDbVersion, c => c.GetDbVersionAsync());
            // The About screen's version comes back as "1.0".
            Assert.Equal("1.0", Ok(e.Error, e.Result));
        }

        // the client's sign-in (ContextPanel → Authentication.AuthenticateAsync); it ends by rebuilding the view
        private static User ClientSignIn(string login, string password)
        {
            // Removing the context for the call lets continuations inside AuthenticateAsync run on
            // pool threads instead of being posted to a context that the blocked test thread would
            // never pump; the old context is restored in any case.
            var old = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try { Authentication.Current.AuthenticateAsync(login, password); }
            finally { SynchronizationContext.SetSynchronizationContext(old); }
            // The callback registered in the static constructor signals the rebuild; after 120
            // seconds the test fails with the message.
            Assert.True(ViewRecreated.WaitOne(TimeSpan.FromSeconds(120)), "the view was not rebuilt after sign-in");
            return Authentication.Current.CurrentUser;
        }

        // an abonent with a login and password, made as the organisation screen makes it (OrgUnitCreate + OrgUnitUpdate)
        private static OrgUnit AbonentWithLogin(int roleId, string password)
        {
            // A new group under the root, with a new abonent in it.
            var abonent = SubscriptionServiceTests.NewAbonent(SubscriptionServiceTests.NewGroup(SubscriptionServiceTests.Root()));
            abonent.Login = Unique("login");
            abonent.Password = password;
            abonent.RoleId = roleId;
            // Update saves the login, password and role, so that the abonent can sign in.
            Assert.True(SubscriptionServiceTests.Update(abonent));
            return abonent;
        }

        private static System.Collections.Generic.List<telmeViaResources.Data.BillingPeriod> Periods()
        {
            var e = Run<SettingsServiceClient, GetAllBillingPeriodsCompletedEventArgs>(SettingsServiceClient.ProcessGetAllBillingPeriods, c => c.GetAllBillingPeriodsAsync());
            return Ok(e.Error, e.Result);
        }

        private static System.Collections.Generic.List<AnalyserSetting> Groups()
        {
            var e = Run<SettingsServiceClient, GetSettingGroupsCompletedEventArgs>(SettingsServiceClient.ProcessGetSettingGroups, c => c.GetSettingGroupsAsync());
            return Ok(e.Error, e.Result);
        }

        private static GetSettingsResult Settings(long parentId)
        {
            var e = Run<SettingsServiceClient, GetSettingsCompletedEventArgs>(SettingsServiceClient.ProcessGetSettings, c => c.GetSettingsAsync(parentId));
            return Ok(e.Error, e.Result);
        }

        private static AnalyserSetting Setting(long parentId, long id) { return Settings(parentId).Settings.Single(s => s.Id == id); }

        /// <summary>
        /// vn carries a number, vv text and vd a date; callers fill whichever ones the setting's
        /// type uses.
        /// </summary>
        private static SetSettingsValueResult SetValue(long id, double? vn, string vv, DateTime? vd)
        {
            var e = Run<SettingsServiceClient, SetValueCompletedEventArgs>(SettingsServiceClient.ProcessSetValue, c => c.SetValueAsync(id, vn, vv, vd));
            return Ok(e.Error, e.Result);
        }
    }
}
