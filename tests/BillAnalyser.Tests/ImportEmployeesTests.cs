/*
 * Drives the employee import services end to end and checks the per-row reports and the stored org
 * units, which are read back through SubscriptionServiceTests. Most tests import twice or include
 * a faulty line. They show that a second pass updates the units the first pass created instead of
 * adding new ones, and that one bad line does not stop the rest. Import1c and ImportCsv repeat the
 * client's order of calls, and every test goes through them rather than calling the service
 * clients directly.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using telmeVia.Code;
using telmeVia.ImportEmployees;
using Xunit;
using static BillAnalyser.Tests.ServiceCall;

namespace BillAnalyser.Tests
{
    // Employees from a 1C text file (the client's FileManager uploads it to FileManager.ashx, then ImportFrom1cTxt) and
    // from CSV rows (PrepareImportFromCsv, AddPartToList, ImportFromCsv, as ImportActionSelect sends them). The CSV buffer is
    // static on the server: the classes that use it share one test collection.
    [Collection("ImportEmployees CSV")]
    public class ImportEmployeesTests
    {
        [Fact]
        public void A1cFileWithAGroupAndTwoEmployeesIsImportedAndASecondImportUpdates()
        {
            var g = Unique("G"); var e1 = Unique("E"); var e2 = Unique("E");
            string p1 = UniquePhone(), p2 = UniquePhone(), n1 = Unique("Иванов И.И."), n2 = Unique("Петров П.П.");
            // Each 1C line is semicolon-separated: a flag (1 for a group, 0 for an employee), its
            // code, the parent group code, the name, the appointment and the phone. The first
            // employee's phone ends in a space, and the check on rows[1].Phone expects it without
            // that space.
            var file = "1;" + g + ";;" + Unique("Отдел") + ";;\n" +
                       "0;" + e1 + ";" + g + ";" + n1 + ";Инженер;" + p1 + " \n" +
                       "0;" + e2 + ";" + g + ";" + n2 + ";Бухгалтер;" + p2 + "\n";

            var rows = Import1c(file);
            // The report numbers rows from 1 in file order, so rows[0] is the group, rows[1] the
            // first employee and rows[2] the second.
            Assert.Equal(new[] { 1, 2, 3 }, rows.Select(r => r.N));
            Assert.Equal(new[] { "Группа", "", "" }, rows.Select(r => r.isGroup));
            Assert.Equal(new[] { "Группа добавлена", "Сотрудник добавлен", "Сотрудник добавлен" }, rows.Select(r => r.Dsc));
            Assert.Equal(p1, rows[1].Phone);
            Assert.All(rows, r => Assert.True(long.Parse(r.Id) > 0));

            var data = SubscriptionServiceTests.Data();
            var group = data.OrgUnits.Single(u => u.Id == long.Parse(rows[0].Id));
            Assert.True(group.IsGroup);
            Assert.Equal(g, group.Code1C);
            var first = data.OrgUnits.Single(u => u.Id == long.Parse(rows[1].Id));
            // ParentId links the employee to the group created from the first line, and RoleId is
            // expected to be 1.
            Assert.Equal(new object[] { group.Id, n1, "Инженер", e1, 1 }, new object[] { first.ParentId, first.Name, first.Appointment, first.Code1C, first.RoleId });
            Assert.Equal(p1, first.Phones.Single().PhoneStr);

            // Only the appointment text changes and the codes stay the same, so both reports must
            // say updated and the Ids must equal those from the first import.
            var again = Import1c(file.Replace(";Инженер;", ";Ведущий инженер;"));
            Assert.Equal(new[] { "Группа обновлена", "Сотрудник обновлен", "Сотрудник обновлен" }, again.Select(r => r.Dsc));
            Assert.Equal(rows.Select(r => r.Id), again.Select(r => r.Id));
            data = SubscriptionServiceTests.Data();
            // Exactly one unit with code e1 shows that the second import matched the existing unit
            // rather than adding a duplicate.
            Assert.Single(data.OrgUnits, u => u.Code1C == e1);
            Assert.Equal("Ведущий инженер", data.OrgUnits.Single(u => u.Code1C == e1).Appointment);
        }

        [Fact]
        public void ALineUnderAnUnknownGroupCodeIsReportedAndTheOthersAreImported()
        {
            var missing = Unique("NO");
            // The first line names a parent code that no group has, and the second leaves the
            // parent field empty.
            var rows = Import1c("0;" + Unique("E") + ";" + missing + ";" + Unique("Сидоров") + ";;\n" +
                                "0;" + Unique("E") + ";;" + Unique("Смирнов") + ";;" + UniquePhone() + "\n");

            Assert.Equal("Не найдена группа с кодом " + missing, rows[0].Dsc);
            // A row that failed gets no Id, while the rows after it are still imported.
            Assert.Null(rows[0].Id);
            Assert.Equal("Сотрудник добавлен", rows[1].Dsc);
            // without a parent code the employee goes to the root group
            Assert.Equal(SubscriptionServiceTests.Root().Id, SubscriptionServiceTests.Unit(long.Parse(rows[1].Id)).ParentId);
        }

        [Fact]
        public void CsvRowsAreSentInPartsImportedAndMatchedByLoginOrPhoneOnTheNextImport()
        {
            var login = Unique("csv");
            var phone = UniquePhone();
            // The limit is drawn from 1000..99999, so the limit name checked below changes from
            // run to run.
            var limit = new Random().Next(1000, 100000);
            // Builds the same two people with only the post varied, so two calls give a first
            // import and then an update. The first person carries a login and password; the second
            // carries a phone and a ruble limit.
            Func<string, ImportEmployeesReport[]> csv = post => new[]
            {
                new ImportEmployeesReport { Name = Unique("Кузнецов"), Post = post, Email = "k@example.com", UserLogin = login, UserPassword = "pw1", CostCenter = "CC1" },
                new ImportEmployeesReport { Name = Unique("Попов"), Post = post, Phone = phone, ArbitraryParameter1 = "доп", LimitRuble = limit },
            };

            var rows = ImportCsv(csv("Менеджер"));
            Assert.Equal(new[] { "Сотрудник добавлен", "Сотрудник добавлен" }, rows.Select(r => r.Dsc));
            // Signing in with the imported login and password proves the account was created, and
            // AbonentId ties it to the first reported row.
            var signedIn = SubscriptionServiceTests.SignIn(login, "pw1");
            Assert.True(signedIn.IsAuth);
            Assert.Equal(long.Parse(rows[0].Id), signedIn.AbonentId);
            var popov = SubscriptionServiceTests.Unit(long.Parse(rows[1].Id));
            Assert.Equal(phone, popov.Phones.Single().PhoneStr);
            var limits = SubscriptionServiceTests.Limits(popov.Phones.Single().Id);
            // The limit is named after its ruble value: LimitRuble 5000 gives "Лимит 5000 руб."
            // with Summa 5000.
            Assert.Equal("Лимит " + limit + " руб.", limits.Single().Name);
            Assert.Equal((double)limit, limits.Single().Summa);

            var again = ImportCsv(csv("Старший менеджер"));
            Assert.Equal(new[] { "Сотрудник обновлен", "Сотрудник обновлен" }, again.Select(r => r.Dsc));
            // The Ids are the same on the second pass: the first row was matched by login and the
            // second by phone.
            Assert.Equal(rows.Select(r => r.Id), again.Select(r => r.Id));
            Assert.Equal("Старший менеджер", SubscriptionServiceTests.Unit(long.Parse(rows[1].Id)).Appointment);
        }

        // as the client does it: FileManager.UploadFile (POST to FileManager.ashx) gives the key for ImportFrom1cTxt
        private static ImportEmployeesReport[] Import1c(string text)
        {
            var file = new FileInfo(Path.GetTempFileName());
            File.WriteAllText(file.FullName, text);
            string key = null;
            // Wait blocks until the upload callback calls done, so key is set before
            // ImportFrom1cTxtAsync uses it.
            Wait(done => FileManager.UploadFile(file, k => { key = k; done(); }), "FileManager.UploadFile");
            // The temp file is needed only for the upload and is removed before the import runs.
            file.Delete();
            var e = Run<ImportEmployeesClient, ImportFrom1cTxtCompletedEventArgs>(ImportEmployeesClient.ProcessImportFrom1cTxt, c => c.ImportFrom1cTxtAsync(key));
            return Ok(e.Error, e.Result).ResultData.ToArray();
        }

        // as the client sends them: Prepare with the count, parts (here of one row) until the server says the list is full
        internal static ImportEmployeesReport[] ImportCsv(ImportEmployeesReport[] rows)
        {
            var prepared = Run<ImportEmployeesClient, System.ComponentModel.AsyncCompletedEventArgs>(ImportEmployeesClient.ProcessPrepareImportFromCsv,
                c => c.PrepareImportFromCsvAsync(rows.Length));
            Assert.Null(prepared.Error);
            // Rows are sent one per part. AddPartToList must answer true only for the part that
            // completes the count given to Prepare, so three rows give false, false, true.
            for (var i = 0; i < rows.Length; i++)
            {
                var part = Run<ImportEmployeesClient, AddPartToListCompletedEventArgs>(ImportEmployeesClient.ProcessAddPartToList,
                    c => c.AddPartToListAsync(new ObservableCollection<ImportEmployeesReport> { rows[i] }));
                Assert.Equal(i == rows.Length - 1, Ok(part.Error, part.Result));
            }
            // ImportFromCsv takes no arguments and works on the rows buffered by the calls above.
            var e = Run<ImportEmployeesClient, ImportFromCsvCompletedEventArgs>(ImportEmployeesClient.ProcessImportFromCsv, c => c.ImportFromCsvAsync());
            return Ok(e.Error, e.Result).ResultData.ToArray();
        }
    }
}
