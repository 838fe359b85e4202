using System;
using System.ComponentModel;
using System.Threading;
using telmeVia;
using Xunit;

namespace BillAnalyser.Tests
{
    // Shared plumbing: runs a client proxy call the way the Silverlight client does (ServiceData + ServiceProcessor)
    // and waits for its Completed event. Returns the event args (Error / Result) whether the call went well or not.
    internal static class ServiceCall
    {
        /// <summary>
        /// Runs once, before the first Run, Wait or Processed, so every proxy built afterwards
        /// resolves against BaseUrl and has a logger to write to.
        /// </summary>
        static ServiceCall()
        {
            ServiceUtils.RootRelativeAppUrl = StartTests.BaseUrl;
            CrossCompileSharing.Log.Logger.InitLogger(new ClientLogProvider()); // as the client's start does; ProcessGetDbVersion logs
        }

        // Through a proxy's Process* method: Run(XClient.ProcessY, client => client.YAsync(..)).
        public static TArgs Run<TClient, TArgs>(Action<ServiceData<TClient, TArgs>> process, Action<TClient> invoke)
            where TArgs : AsyncCompletedEventArgs
        {
            TArgs args = null;
            // Both business actions fill args. A business error therefore comes back for the
            // caller to assert on instead of failing inside Run.
            Wait(done => process(new ServiceData<TClient, TArgs>
            {
                ServiceInvokeAction = invoke,
                BusinessOkAction = e => args = e,
                BusinessErrorAction = e => { args = e.ServiceArgs; e.ShowBusinessErrorCanceled = true; },
                CompletedAction = done
            }), typeof(TArgs).Name);
            return args;
        }

        // Starts client code that calls back when it is done (a Completed event, a view action) and waits for that.
        public static void Wait(Action<Action> start, string what)
        {
            using (var done = new ManualResetEventSlim())
            {
                var old = SynchronizationContext.Current;
                // Completed events are posted to the context captured when a call starts. With
                // none captured, Completed comes on a pool thread, so the blocking done.Wait below
                // cannot starve it.
                SynchronizationContext.SetSynchronizationContext(null); // Completed then comes on a pool thread
                // The previous context is restored even if start throws, so later code on this
                // thread runs as before.
                try { start(done.Set); }
                finally { SynchronizationContext.SetSynchronizationContext(old); }
                // A lost callback fails the test after 120 s with the call's name, instead of
                // hanging the run.
                Assert.True(done.Wait(TimeSpan.FromSeconds(120)), "no answer from " + what);
            }
        }

        // For an operation the client has no Process* method for: the same ServiceProcessor on a client of its own.
        public static Action<ServiceData<TClient, TArgs>> Processed<TClient, TArgs>(TClient client, Action<TClient, EventHandler<TArgs>> attach)
            where TArgs : AsyncCompletedEventArgs
        {
            return data =>
            {
                var processor = new ServiceProcessor<TClient, TArgs>(data, client);
                // The handler is attached before the service is started, so a quick completion is
                // not missed.
                attach(client, processor.ServiceCompletedEventHandler);
                processor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
            };
        }

        // The call went through and the server reports no business error: its data.
        public static T Ok<T>(Exception error, CrossCompileSharing.Data.ServiceResult<T> result)
        {
            Assert.Null(error);
            // The server's ErrorMessage becomes the assertion message when IsDone is false.
            Assert.True(result.IsDone, result.ErrorMessage);
            return result.DataOrNullOrDefValue;
        }

        // Unique per run: the tests share one database.
        public static string Unique(string name) { return name + " " + Guid.NewGuid().ToString("N").Substring(0, 12); }

        private static readonly Random Rnd = new Random();
        /// <summary>
        /// Random is not thread-safe, and callers may run on pool threads. The result is "79" plus
        /// 9 digits, e.g. 79123456789.
        /// </summary>
        public static string UniquePhone() { lock (Rnd) return "79" + Rnd.Next(100000000, 999999999); }
    }
}
