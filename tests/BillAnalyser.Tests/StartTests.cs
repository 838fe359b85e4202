/*
 * Runs against a live site at BaseUrl. One test fetches the start page and checks its markup.
 * Another calls TestLog and polls the server's log folder for a new copy of a known line. The
 * third sends UpdateSumDed an id that cannot exist and checks that the server's refusal reaches
 * BusinessErrorAction and not BusinessOkAction. ServiceCall's static constructor copies BaseUrl
 * into ServiceUtils.RootRelativeAppUrl, so every proxy call goes to the same site.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using CrossCompileSharing.Log;
using telmeVia;
using telmeVia.BillsService;
using telmeVia.MainServiceReference;
using Xunit;

// The tests share one database and the server's static import buffers: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BillAnalyser.Tests
{
    // Against the running site (./start.sh): the start page and the log check of About.
    public class StartTests
    {
        /// <summary>
        /// The environment variable wins; when it is unset, the tests expect the site on local port
        /// 8080.
        /// </summary>
        public static readonly string BaseUrl = Environment.GetEnvironmentVariable("BILLANALYSER_URL") ?? "http://127.0.0.1:8080/";

        [Fact]
        public async Task StartPageShowsAspNetConfiguredBlock()
        {
            using (var http = new HttpClient())
            {
                var response = await http.GetAsync(BaseUrl);
                var page = await response.Content.ReadAsStringAsync();

                Assert.True(response.IsSuccessStatusCode, page);
                Assert.Matches("<div id=\"AspNetConfiguredBlock\" style=\"display:block;", page);
                Assert.Contains("ClientBin/telmeVia.xap", page);
            }
        }

        [Fact]
        public async Task TestLogWritesTheServerLog()
        {
            const string line = "Тестовая запись в лог.";
            // AspNetLogProvider writes to Path.GetTempPath()/SaveFolderName of the server process (same TMPDIR as here).
            var folder = Path.Combine(Path.GetTempPath(), LogProviderConfig.SaveFolderName);
            var before = CountInLogs(folder, line);

            // Run is given the base AsyncCompletedEventArgs to match ProcessTestLog's parameter,
            // and the cast back to TestLogCompletedEventArgs reaches Result.
            var args = (TestLogCompletedEventArgs)ServiceCall.Run<MainServiceClient, System.ComponentModel.AsyncCompletedEventArgs>(MainServiceClient.ProcessTestLog, client => client.TestLogAsync());

            Assert.True(ServiceCall.Ok(args.Error, args.Result));
            // Polls up to 50 times, 100 ms apart (about 5 s), so a line written shortly after the
            // reply still counts; comparing with `before` ignores lines left in the logs by
            // earlier runs.
            for (var i = 0; i < 50 && CountInLogs(folder, line) <= before; i++) await Task.Delay(100);
            Assert.True(CountInLogs(folder, line) > before, "no new \"" + line + "\" in " + folder);
        }

        [Fact]
        public void BusinessErrorOfTheServerArrivesInBusinessErrorAction()
        {
            string text = null;
            var okRun = false;
            // Wait is used directly instead of Run so that both actions can be seen: okRun stays
            // false only if the refusal went to BusinessErrorAction.
            ServiceCall.Wait(done => BillsServiceClient.ProcessUpdateSumDed(new ServiceData<BillsServiceClient, UpdateSumDedCompletedEventArgs>
            {
                ServiceInvokeAction = client => client.UpdateSumDedAsync(-1, 1),
                BusinessOkAction = e => okRun = true,
                BusinessErrorAction = e => { text = e.ServiceArgs.Result.ErrorMessage; e.ShowBusinessErrorCanceled = true; },
                CompletedAction = done
            }), "UpdateSumDed");

            Assert.False(okRun);
            Assert.Contains("Начисление -1 не найдено", text);
        }

        private static int CountInLogs(string folder, string text)
        {
            if (!Directory.Exists(folder)) return 0;
            // Splitting a file's text on the line gives one more piece than there are occurrences.
            // For example, two occurrences give three pieces, so Length - 1 is 2.
            return Directory.GetFiles(folder, "*.log")
                .Sum(file => File.ReadAllText(file).Split(new[] { text }, StringSplitOptions.None).Length - 1);
        }
    }
}
