/*
 * Builds one imported bill shared by the tests in ImportCollection, and exposes the service
 * wrappers that the import tests also call on their own. The constructor follows a fixed order:
 * the bill must exist before phones, calls and services refer to it, and CloseProtocol comes last
 * so the protocol file can then be found by the bill's success line. Each wrapper runs one
 * ImportFilesService call through Run. R asserts that there was no transport error before it
 * returns the ServiceResult, and Done then takes its value. The public fields keep the generated
 * numbers, ids and results so the tests can compare them.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using CrossCompileSharing.Data;
using telmeVia.ImportFilesService;
using telmeVia.SubscriptionService;
using Xunit;
using static BillAnalyser.Tests.ServiceCall;

namespace BillAnalyser.Tests
{
    // The server keeps one import at a time in static buffers (DetailCalls, UploadServices, Protocols): every test class
    // that imports joins this collection, so imports never overlap.
    [CollectionDefinition(Name)]
    public class ImportCollection : ICollectionFixture<ImportedBillFixture> { public const string Name = "Import"; }

    // One bill of September 2011 imported the way the client's ImportFiles does it, for the tests of import, bills,
    // charges and calls (and the limits/reports/mail ones): bill → two phones of an account → calls of Phone1 (sent twice)
    // → tariff services (with "Анализатор счета", which the client's licence gate wants in a bill from 01.07.2010)
    // → a correction → CSV calls of Phone2 → CloseProtocol. Phone1 then belongs to Abonent.
    public class ImportedBillFixture
    {
        public static readonly DateTime Period = new DateTime(2011, 9, 1);
        public const string Tariff = "Корпоративный";
        /// <summary>
        /// These fields are set once in the constructor from UniquePhone and Unique, and Account
        /// and RegPan are built from those values.
        /// </summary>
        public readonly string Account, BillNumber, Phone1, Phone2, RegPan;
        public readonly BillInfoAttributes Bill;
        public readonly long Phone1Id, Phone2Id, CorrectionPhoneId;
        public readonly ResultInsertCalls FirstCalls, SecondCalls;
        public readonly string ProtocolFile, Protocol;
        public readonly OrgUnit Abonent;
        // with VAT: Анализатор счета 59 + Абонентская плата 590 - скидка 59 + Роуминг 11.80; Phone2: 118
        public const double Phone1Charge = 601.8, Phone2Charge = 118;

        public ImportedBillFixture()
        {
            Phone1 = UniquePhone();
            Phone2 = UniquePhone();
            // The account is named after Phone1, and both phones are registered under it.
            Account = "ЛС-" + Phone1;
            RegPan = "Р" + UniquePhone();
            BillNumber = Unique("Т");
            // ID 0 as the client's new BillInfoAttributes has: the protocol is protocol_annnonim_<n>.log
            Bill = Done(InsertBill(new BillInfoAttributes { ReportBSd = Period, ReportBEd = Period.AddMonths(1).AddDays(-1), ReportBBn = BillNumber, ReportBAn = Account }));
            // Real phones are registered with isUpdate true and no abonent; the correction phone
            // further down uses false and abonent "100".
            Phone1Id = Done(PhoneId(Account, Phone1, Tariff, true, null));
            Phone2Id = Done(PhoneId(Account, Phone2, Tariff, true, null));

            // Three calls of Phone1: one dated the last day of August, before the period, and one
            // with an empty B-number, which the import counts as an error. The cost strings mix
            // comma and dot decimals.
            var calls = new[] { Call("03.09.2011", "10:15:00", "74951112233", "120", "2,00", "2,36"),
                Call("31.08.2011", "23:50:00", "79161234567", "60", "1.00", "1.18"), Call("04.09.2011", "09:00:00", "", "30", "0.50", "0.59") };
            // The same calls are sent twice with different part sizes. Size 2 gives parts of 2 and
            // 1, and size 3 gives one part.
            FirstCalls = Calls(Phone1, Bill, 2, calls);
            SecondCalls = Calls(Phone1, Bill, 3, calls);

            // Phone1 gets the licence service and a fee with a discount of -59 / -50 as periodical
            // services, plus one-off roaming of "5 мин". Phone2 gets only a fee.
            Assert.True(Done(Services(Bill, false,
                Tp(Phone1, new[] { Service("Анализатор счета", "59.00", "50.00"), Service("Абонентская плата", "590.00", "500.00", "-59.00", "-50.00") },
                    OneOff("Роуминг", "11.80", "10.00", "5 мин")),
                Tp(Phone2, new[] { Service("Абонентская плата", "118.00", "100.00") }))));

            CorrectionPhoneId = Done(PhoneId(RegPan, "Корр.лс-" + RegPan, null, false, "100"));
            // The correction uses the bill's own import key.
            Done(Correction(Bill, CorrectionPhoneId, "Корректировка", "118", Bill.ImportKey));

            // The CSV load is asserted to answer -1, and the calls tests expect both CSV calls to
            // be stored for Phone2.
            Assert.Equal(-1, Done(Csv(Phone2, CsvCall(Phone2, new DateTime(2011, 9, 5, 12, 0, 0), "74950001122", "30", "0.50"),
                CsvCall(Phone2, new DateTime(2011, 9, 6, 8, 30, 0), "74950001133", "45", "1.00"))));
            Assert.True(Done(CloseProtocol()));

            var mark = string.Format("Счет {0} успешно импортирован", Bill.ID);
            // Searches the temp directory for the protocol that names this bill and Phone1. Single
            // fails the fixture if no file or more than one file matches.
            ProtocolFile = Directory.GetFiles(Path.GetTempPath(), "protocol_*.log").Single(f => { var t = File.ReadAllText(f); return t.Contains(mark) && t.Contains(Phone1); });
            Protocol = File.ReadAllText(ProtocolFile);

            // Creates a new abonent in a new group under the root and links Phone1 to it.
            Abonent = SubscriptionServiceTests.NewAbonent(SubscriptionServiceTests.NewGroup(SubscriptionServiceTests.Root()));
            Assert.True(SubscriptionServiceTests.Link(new Phone { Id = Phone1Id, PhoneStr = Phone1, Tarif = Tariff }, Abonent));
        }

        // The client's calls, one per operation (ImportFiles.xaml.cs Db*/DB* methods).
        public static ServiceResult<BillInfoAttributes> InsertBill(BillInfoAttributes bill)
        {
            return R(Run<ImportFilesServiceClient, InsertBillCompletedEventArgs>(ImportFilesServiceClient.ProcessInsertBill, c => c.InsertBillAsync(bill)), e => e.Result);
        }

        public static ServiceResult<long> PhoneId(string account, string phone, string tariff, bool isUpdate, string abonentId)
        {
            return R(Run<ImportFilesServiceClient, getPhoneIdPublicCompletedEventArgs>(ImportFilesServiceClient.ProcessGetPhoneIdPublic,
                c => c.getPhoneIdPublicAsync(account, phone, tariff, isUpdate, abonentId)), e => e.Result);
        }

        // PrepareInsertCalls, AddCallsToListForInsert in parts (the last part answers true), InsertCallsMass
        public static ResultInsertCalls Calls(string phone, BillInfoAttributes bill, int part, params DetailCallAttributes[] calls)
        {
            // Prepare must succeed with the number of calls before any part is added.
            Assert.True(Done(R(Run<ImportFilesServiceClient, PrepareInsertCallsCompletedEventArgs>(ImportFilesServiceClient.ProcessPrepareInsertCalls,
                c => c.PrepareInsertCallsAsync(phone, Tariff, bill.ReportBAn, calls.Length)), e => e.Result)));
            for (var i = 0; i < calls.Length; i += part)
            {
                // Each call gets the bill's start date as its period. The objects themselves are
                // changed, so the caller's array keeps that date.
                var list = calls.Skip(i).Take(part).Select(x => { x.period_start_date = bill.ReportBSd; return x; }).ToList();
                // Only the part that reaches the end of the array should answer true: for 3 calls
                // in parts of 2, i=0 expects false and i=2 expects true.
                Assert.Equal(i + part >= calls.Length, Done(R(Run<ImportFilesServiceClient, AddCallsToListForInsertCompletedEventArgs>(
                    ImportFilesServiceClient.ProcessAddCallsToListForInsert, c => c.AddCallsToListForInsertAsync(list)), e => e.Result)));
            }
            // InsertCallsMass inserts what the parts buffered and returns the loaded, failed and
            // already-there counts.
            return Done(R(Run<ImportFilesServiceClient, InsertCallsMassCompletedEventArgs>(ImportFilesServiceClient.ProcessInsertCallsMass,
                c => c.InsertCallsMassAsync()), e => e.Result));
        }

        // UploadListServices, then InsertServices with the bill's import key
        public static ServiceResult<bool> Services(BillInfoAttributes bill, bool replace, params ListServicesInfo[] phones)
        {
            // Each phone entry is given the bill's start date as its period before upload.
            foreach (var p in phones) p._period = bill.ReportBSd;
            Assert.True(Done(R(Run<ImportFilesServiceClient, UploadListServicesCompletedEventArgs>(ImportFilesServiceClient.ProcessUploadListServices,
                c => c.UploadListServicesAsync(bill, phones.ToList(), replace)), e => e.Result)));
            // InsertServices is selected by the bill's import key, not its ID.
            return R(Run<ImportFilesServiceClient, InsertServicesCompletedEventArgs>(ImportFilesServiceClient.ProcessInsertServices,
                c => c.InsertServicesAsync(bill.ImportKey)), e => e.Result);
        }

        // a correction of the bill (@u with VAT) on the fictive phone of abonent 100, as type 2 and cost u/1.18
        public static ServiceResult<object> Correction(BillInfoAttributes bill, long phoneId, string name, string u, long importKey)
        {
            return R(Run<ImportFilesServiceClient, insertServicePublicCompletedEventArgs>(ImportFilesServiceClient.ProcessInsertServicePublic,
                c => c.insertServicePublicAsync(bill.ID, name, 2, phoneId, "1 факт", u, (Convert.ToDouble(u) / 1.18).ToString(), importKey, bill.ReportBSd)), e => e.Result);
        }

        public static ServiceResult<int> Csv(string phone, params DetailCallAttributesCsv[] calls)
        {
            return R(Run<ImportFilesServiceClient, InsertCallsCsvCompletedEventArgs>(ImportFilesServiceClient.ProcessInsertCallsCsv,
                c => c.InsertCallsCsvAsync(calls.ToList(), Tariff, "ЛС-" + phone)), e => e.Result);
        }

        public static ServiceResult<bool> CloseProtocol()
        {
            // Run is typed with plain AsyncCompletedEventArgs, and the result is read by casting
            // to CloseProtocolCompletedEventArgs.
            return R(Run<ImportFilesServiceClient, AsyncCompletedEventArgs>(ImportFilesServiceClient.ProcessCloseProtocol, c => c.CloseProtocolAsync()),
                e => ((CloseProtocolCompletedEventArgs)e).Result);
        }

        public static DetailCallAttributes Call(string d, string t, string n, string dup, string c, string f)
        {
            // Direction, zone and the VAT factor of 1.18 are the same for every call; date, time,
            // B-number, duration and the two cost strings come from the arguments.
            return new DetailCallAttributes { report_ds_i_d = d, report_ds_i_t = t, report_ds_i_n = n, report_ds_i_s = "Исходящий звонок",
                report_ds_i_zp = "Москва", report_ds_i_dup = dup, report_ds_i_с = c, report_ds_i_f = f, factor_nds = 1.18 };
        }

        public static DetailCallAttributesCsv CsvCall(string a, DateTime date, string b, string dur, string cost)
        {
            // Every CSV call is outgoing, with empty roaming and international zones and the 1.18
            // VAT factor.
            return new DetailCallAttributesCsv { number_a = a, date_call = date, number_b = b, dur = dur, type_call = "исх", rouming_zone = "",
                international_zone = "", service_name = "Исходящий звонок", cost = cost, factor_nds = 1.18 };
        }

        public static ListServicesInfo Tp(string phone, ServiceAttributes[] periodical, params ServiceAttributes[] oneOff)
        {
            return new ListServicesInfo { _numberPhone = phone, _nameTarif = Tariff, _listPeriodicalServices = periodical.ToList(), _listNotPeriodicalServices = oneOff.ToList() };
        }

        public static ServiceAttributes Service(string n, string a, string awt, string odA = null, string odAwt = null)
        {
            return new ServiceAttributes { report_tp_n = n, report_tp_a = a, report_tp_awt = awt, report_tp_od_a = odA, report_tp_od_awt = odAwt };
        }

        /// <summary>
        /// report_tp_c carries the quantity text, such as "5 мин" or "10 шт".
        /// </summary>
        public static ServiceAttributes OneOff(string n, string a, string awt, string c) { var s = Service(n, a, awt); s.report_tp_c = c; return s; }

        private static ServiceResult<T> R<TArgs, T>(TArgs e, Func<TArgs, ServiceResult<T>> result) where TArgs : AsyncCompletedEventArgs
        {
            // A transport error fails the test here; the ServiceResult's own outcome is left to
            // Done or to the caller.
            Assert.Null(e.Error);
            return result(e);
        }

        /// <summary>
        /// Ok is given no error here because R has already asserted that there is none.
        /// </summary>
        public static T Done<T>(ServiceResult<T> result) { return Ok(null, result); }
    }
}
