/*
 * Exposes the employee import as a WCF service. ImportFrom1cTxt imports from a file identified by
 * a key, and ImportFromCsv calls ImportEmp.SaveToDbFromStaticList. Both operations turn the
 * returned Employee list into numbered ImportEmployeesReport rows and copy ImportEmp's errors into
 * their own result. PrepareImportFromCsv and AddPartToList pass straight through to ImportEmp.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Reflection;
using CrossCompileSharing.Data;
using BillAnalyserWebApp.Code.Interop1C;
using BillAnalyserWebApp.Code.Data;
using CrossCompileSharing;

namespace BillAnalyserWebApp
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceContract(Namespace = "")]
    public class ImportEmployees
    {
        /// <summary>
        /// A single static flag covers the whole process. A second ImportFromCsv that arrives while
        /// one is running returns at once with an empty ResultImportEmployees and no error.
        /// </summary>
        private static bool _isStarted = false;
        [Obfuscation(Exclude = true)]
        public class ResultImportEmployees
        {
            public bool IsDone { get; set; }

            public List<ImportEmployeesReport> ResultData { get; set; }

            public bool Result { get; set; }
        }


        [OperationContract]
        public ServiceResult<ResultImportEmployees> ImportFrom1cTxt(string fileUniqueKey)
        {
            var serviceResult = ImportEmp.ProcessEmployeesFromUploadedFile(fileUniqueKey);


            var res = new ServiceResult<ResultImportEmployees>()
            {
                DataOrNullOrDefValue = GetResultImportEmployees(serviceResult.DataOrNullOrDefValue)
            };

            // The result data is built from whatever ImportEmp returned even when errors occurred,
            // so data and errors can arrive together.
            if (serviceResult.HasErrors)
            {
                //добавляем ошибки к результату
                res.AddBusinessError(serviceResult.BusinessErrorNotNulled);
            }

            return res;
        }


        [OperationContract]
        public ServiceResult<ResultImportEmployees> ImportFromCsv()
        {
            var result = new ServiceResult<ResultImportEmployees>() { DataOrNullOrDefValue = new ResultImportEmployees() };

            if (_isStarted)
            {
                return result;
            }

            // The finally block clears the flag even if saving throws, so a failed run does not
            // block later imports.
            try
            {
                _isStarted = true;

                var serviceResult = ImportEmp.SaveToDbFromStaticList();

                if (serviceResult.HasErrors)
                {
                    //добавляем ошибки к результату
                    result.AddBusinessError(serviceResult.BusinessErrorNotNulled);
                }

                // This runs after the errors are copied, so a failed save can still return a
                // result with errors and data alongside.
                result.DataOrNullOrDefValue = GetResultImportEmployees(serviceResult.DataOrNullOrDefValue);
            }
            finally
            {
                //в любом случае вернутся в исходное состояние
                _isStarted = false;
            }
            return result;
        }


        /// <summary>
        /// Result tells whether a list came back. A null list gives Result false and no ResultData;
        /// any list, even an empty one, gives true. IsDone is set true on both paths.
        /// </summary>
        private ResultImportEmployees GetResultImportEmployees(List<Employee> listResultImport)
        {
            var result = new ResultImportEmployees() { IsDone = true, Result = false };

            if (listResultImport == null)
            {
                result.Result = false;
                result.IsDone = true;
                result.ResultData = null;
            }
            else
            {
                result.Result = true;
                result.IsDone = true;
                result.ResultData = GetListEmployeesReport(listResultImport);
            }
            return result;
        }


        private List<ImportEmployeesReport> GetListEmployeesReport(List<Employee> listResultImport)
        {
            var listEmployeesReport = new List<ImportEmployeesReport>();

            foreach (var q in listResultImport)
            {
                var result = new ImportEmployeesReport();

                // N is a one-based running number: the first employee gets 1 and the third gets 3.
                result.N = listEmployeesReport.Count + 1;
                // Only an IsGroup value of exactly 1 is marked as a group; any other value gives
                // an empty string.
                result.isGroup = q.IsGroup == 1 ? "Группа" : "";
                result.Name = q.Name;
                result.Post = q.Post;
                // Surrounding whitespace is trimmed from the phone, and a null phone stays null.
                result.Phone = q.Phone == null ? null : q.Phone.Trim();
                result.Email = q.Email;
                result.Code = q.Code;
                result.ParentCode = q.ParentCode;
                result.Dsc = q.Dsc;
                result.Id = q.Id;

                listEmployeesReport.Add(result);
            }

            return listEmployeesReport;
        }

        /// <summary>
        /// These two operations only forward to ImportEmp; any state they build is kept there, not
        /// in this service.
        /// </summary>
        [OperationContract]
        public ServiceResult<bool> PrepareImportFromCsv(int numberItems)
        {
            return ImportEmp.PrepareInsert(numberItems);
        }

        [OperationContract]
        public ServiceResult<bool> AddPartToList(List<ImportEmployeesReport> listEmployees)
        {
            return ImportEmp.AddPartToList(listEmployees);
        }

    }
}
