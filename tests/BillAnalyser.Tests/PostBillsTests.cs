/*
 * Drives the bill mailing of the SMTP service end to end against the test server of
 * SmtpServerFixture. Each test gives its abonents fresh addresses and starts PostBills on a
 * background task under a new key. With the server paused so one letter is held, it reads progress
 * through GetPercent or stops the run with TerminatePostBills. The pause is always lifted in a
 * finally before the run's result is read. The returned rows, the final percent and the letters
 * the server captured are then checked.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using telmeVia.AbonentsService;
using telmeVia.SmtpService;
using Xunit;
using static BillAnalyser.Tests.ImportedBillFixture;
using static BillAnalyser.Tests.ServiceCall;
using static BillAnalyser.Tests.SubscriptionServiceTests;
using Subscription = telmeVia.SubscriptionService;

namespace BillAnalyser.Tests
{
    // Bills by e-mail through SmtpService as PostLayout sends them (GetAbonents → PostBills with a new GUID key, GetPercent
    // polled, TerminatePostBills), to the local aiosmtpd. The letter is the imported bill's Phone1 of the fixture's abonent.
    [Collection(ImportCollection.Name)]
    public class PostBillsTests : IClassFixture<SmtpServerFixture>
    {
        private readonly ImportedBillFixture f;
        private readonly SmtpServerFixture smtp;
        public PostBillsTests(ImportedBillFixture fixture, SmtpServerFixture server) { f = fixture; smtp = server; }

        [Fact]
        public void LetterOfTheBillGoesToTheAbonentAndAnEmptyAddressIsRefused()
        {
            var email = Email(f.Abonent);
            var noEmail = NewAbonent(NewGroup(Root()));
            // A fresh key per run keeps this run's percent and termination apart from any other
            // run.
            var key = Guid.NewGuid().ToString();

            // the server holds the second letter: the first abonent is done, the progress is half
            Task<PostBillsCompletedEventArgs> run;
            smtp.Pause(true);
            try
            {
                // The abonent without an address comes first and is finished at once; while the
                // second letter is held, one of two abonents is done, hence 50.
                run = Post(key, noEmail, f.Abonent);
                Until(() => Percent(key) == 50, "50 % while the letter waits");
            }
            finally { smtp.Pause(false); }

            // Reading Result blocks until the run task ends; it comes after the finally, so the
            // held letter has already been released.
            var rows = Ok(run.Result.Error, run.Result.Result);
            Assert.Equal(new[] { Tuple.Create(noEmail.Name, "Почтовый адрес абонента не корректен", false), Tuple.Create(f.Abonent.Name, "Отправлено успешно", false) },
                rows.Select(r => Tuple.Create(r.Abonent, r.OperationResultMessage, r.Terminated)));
            Assert.Equal(100, Percent(key));

            var letter = Body(smtp.Letters(email).Single());
            var services = BillsServiceTests.AggServices(f.Bill.ID, f.Phone1Id);
            // Each fragment is searched ignoring case; the totals of the Phone1 aggregates, with a
            // missing value as 0, go through Total so their format matches the letter's cells.
            foreach (var part in new[] { "сентябрь 2011", f.Abonent.Name, "Телефон " + f.Phone1, "<td>03.09.2011 10:15</td><td>74951112233</td>",
                "<td>Прочее</td><td>5</td>", Total("Итого начислено", services.Sum(s => s.SumAdd ?? 0)),
                Total("Итого компенсировано", services.Sum(s => s.SumComp ?? 0)), Total("Итого удержано", services.Sum(s => s.SumDed ?? 0)) })
                Assert.Contains(part, letter, StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void TerminateStopsTheRunAtTheNextAbonent()
        {
            var email = Email(f.Abonent);
            var group = NewGroup(Root());
            Subscription.OrgUnit next = NewAbonent(group), last = NewAbonent(group);
            Email(next);
            Email(last);
            var key = Guid.NewGuid().ToString();

            Task<PostBillsCompletedEventArgs> run;
            smtp.Pause(true);
            try
            {
                run = Post(key, f.Abonent, next, last);
                // A connection means the first letter has started; the percent is still 0 because
                // no abonent is finished yet.
                Until(smtp.Connected, "the first letter on its way");
                Assert.Equal(0, Percent(key));
                var stop = Run<SmtpServiceClient, TerminatePostBillsCompletedEventArgs>(SmtpServiceClient.TerminatePostBills, c => c.TerminatePostBillsAsync(key));
                Assert.True(Ok(stop.Error, stop.Result));
            }
            finally { smtp.Pause(false); }

            // Only two rows come back: the held letter completes as sent, next carries the
            // user-interruption message with Terminated set, and last gets no row at all.
            var rows = Ok(run.Result.Error, run.Result.Result);
            Assert.Equal(new[] { Tuple.Create(f.Abonent.Name, "Отправлено успешно", false), Tuple.Create(next.Name, "Отправка почты прервана пользователем.", true) },
                rows.Select(r => Tuple.Create(r.Abonent, r.OperationResultMessage, r.Terminated)));
            Assert.Equal(100, Percent(key));
            Assert.Single(smtp.Letters(email));
            Assert.Empty(smtp.Letters(next.Email));
        }

        // a new address of the abonent, saved as SubscriptionLayout saves it
        private static string Email(Subscription.OrgUnit abonent)
        {
            // Spaces of the unique name become dots to form the local part of the address; Update
            // must succeed, and the passed object keeps the new address for the caller.
            abonent.Email = Unique("a").Replace(' ', '.') + "@example.com";
            Assert.True(Update(abonent));
            return abonent.Email;
        }

        // DoPost: the ticked abonents as GetAbonents lists them, the options checked, calls by date, SMTP host/port/user
        private Task<PostBillsCompletedEventArgs> Post(string key, params Subscription.OrgUnit[] units)
        {
            // The abonents are taken from GetAbonents, so the address sent is the one the service
            // stored; Single fails when a passed unit is missing from that list or listed twice.
            var e = Run<AbonentsServiceClient, GetAbonentsCompletedEventArgs>(AbonentsServiceClient.ProcessGetAbonents, c => c.GetAbonentsAsync());
            var listed = Ok(e.Error, e.Result);
            var abonents = new ObservableCollection<telmeVia.SmtpService.Abonent>(units.Select(u => listed.Single(a => a.Id == u.Id))
                .Select(a => new telmeVia.SmtpService.Abonent { Name = a.Name, Id = a.Id, Email = a.Email }));
            var parameters = new SmtpParameters { Host = "127.0.0.1", Port = smtp.Port, User = null };
            // Task.Run keeps the blocking Run call off the test thread, so the test can poll the
            // percent and terminate meanwhile; calls are grouped by date.
            return Task.Run(() => Run<SmtpServiceClient, PostBillsCompletedEventArgs>(SmtpServiceClient.ProcessPostBills,
                c => c.PostBillsAsync(abonents, Period, key, true, true, true, CallsViewModFor.Date, parameters)));
        }

        private static int Percent(string key)
        {
            var e = Run<SmtpServiceClient, GetPercentCompletedEventArgs>(SmtpServiceClient.ProcessGetPercent, c => c.GetPercentAsync(key));
            return Ok(e.Error, e.Result);
        }

        private static void Until(Func<bool> condition, string what)
        {
            // Polls every 100 ms and fails with "no " plus the description once 60 seconds pass
            // without the condition holding.
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(60), "no " + what);
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Two table cells, the name and the sum with two decimals in the current culture; for
        /// example, Total("Итого удержано", 12.5) gives &lt;td&gt;Итого
        /// удержано&lt;/td&gt;&lt;td&gt;12.50&lt;/td&gt; where the decimal mark is a point.
        /// </summary>
        private static string Total(string name, double sum) { return string.Format("<td>{0}</td><td>{1:f2}</td>", name, sum); }

        // the HTML of the letter: the body after the headers, decoded by its Content-Transfer-Encoding
        private static string Body(string letter)
        {
            // Line ends are normalised first so the first blank line, the end of the headers, is
            // found; splitting into at most two parts keeps any blank lines inside the body.
            var parts = letter.Replace("\r\n", "\n").Split(new[] { "\n\n" }, 2, StringSplitOptions.None);
            // The body is decoded as UTF-8 only when the headers name a base64 transfer encoding;
            // otherwise it is returned as it stands.
            if (parts[0].IndexOf("Content-Transfer-Encoding: base64", StringComparison.OrdinalIgnoreCase) >= 0)
                return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(parts[1]));
            return parts[1];
        }
    }
}
