/*
 * Imports employees into the database along two paths. The first path reads an uploaded
 * semicolon-separated file, turns each line into an Employee, deletes the file and saves the list.
 * The second path gathers ImportEmployeesReport rows in batches: PrepareInsert sets up the static
 * buffer and expected total, AddPartToList appends rows and reports when the total is reached, and
 * SaveToDbFromStaticList converts and saves the rows and then drops the buffer. Both paths end in
 * SaveEmpListToDB, which sends every column as an array in one stored-procedure call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Oracle.DataAccess.Client;
using Oracle.DataAccess.Types;

using CrossCompileSharing.Data;
using BillAnalyserWebApp.Code.Data;
using BillAnalyserWebApp.Code.EldaVo.DB;

namespace BillAnalyserWebApp.Code.Interop1C
{
    /// <summary>
    /// Класс для работы импортом файла Эмп
    /// </summary>
    public class ImportEmp
    {
        /// <summary>
        /// Guards _listForInserting and _numberItems, and each method that reads or writes them
        /// locks on this object.
        /// </summary>
        private static readonly object _syncRoot = new object();
        /// <summary>
        /// Starts as an empty list, is replaced by PrepareInsert and is set to null by
        /// SaveToDbFromStaticList. While it is null, AddPartToList returns false and
        /// SaveToDbFromStaticList returns null.
        /// </summary>
        private static List<ImportEmployeesReport> _listForInserting = new List<ImportEmployeesReport>();
        /// <summary>
        /// The row total that AddPartToList waits for. It is set by PrepareInsert and stays 0 until
        /// then.
        /// </summary>
        private static long _numberItems;

        /// <summary>
        /// Сохранение сотрудников из загруженного файла. Сохранение файлов Emp.
        /// </summary>
        /// <param name="fileUniqueKey">Ключ загружаемого файла</param>
        /// <returns>Результат REST веб-сервиса</returns>
        public static ServiceResult<List<Employee>> ProcessEmployeesFromUploadedFile(String fileUniqueKey)
        {
            // Order matters here: the file is parsed completely before it is deleted, so the
            // upload is gone even if the save then fails. If parsing throws, the deletion is never
            // reached and the exception propagates to the caller.
            var fileInfo = FileManager.GetFileInfo(fileUniqueKey);
            var empList = ParseEmployeesFromFile(fileInfo);
            FileManager.DeleteFile(fileUniqueKey);
            return SaveEmpListToDB(empList);
        }

        /// <summary>
        /// Разбор файла Emp
        /// </summary>
        /// <param name="fileInfo">Загруженный файл</param>
        /// <returns>Список объектов Employee</returns>
        private static List<Employee> ParseEmployeesFromFile(FileInfo fileInfo)
        {
            var empList = new List<Employee>();
            // Disposing the reader closes the file before the caller deletes it.
            using (var streamReader = new StreamReader(fileInfo.OpenRead()))
            {
                string rawStr;
                while ((rawStr = streamReader.ReadLine()) != null)
                {
                    // Each line must split into at least six fields, in this order: IsGroup, Code,
                    // ParentCode, Name, Post, Phone. A shorter or empty line throws
                    // IndexOutOfRangeException, extra fields are ignored, and there is no quoting,
                    // so a ';' inside a value shifts the fields. Example: '1;A01;;Sales;;' gives a
                    // group with code A01, an empty parent and the name Sales.
                    var tokens = rawStr.Split(';');

                    // Int32.Parse throws FormatException when the first field is not an integer.
                    // An empty Name field is replaced by a fixed placeholder name. Email, login,
                    // cost centre and limits are not set on this path.
                    empList.Add(new Employee()
                    {
                        IsGroup = Int32.Parse(tokens[0]),
                        Code = tokens[1],
                        ParentCode = tokens[2],
                        Name = String.IsNullOrEmpty(tokens[3]) ? "Без имени" : tokens[3],
                        Post = tokens[4],
                        Phone = tokens[5]
                    });
                }
            }

            return empList;
        }

        /// <summary>
        /// Converts the buffered rows to employees and saves them in one stored-procedure call. It
        /// does not compare the row count with _numberItems, so it saves whatever has been added so
        /// far.
        /// </summary>
        public static ServiceResult<List<Employee>> SaveToDbFromStaticList() 
        {
            lock (_syncRoot)
            {
            // Returns null, not a failed ServiceResult, when PrepareInsert has not run since the
            // last save.
            if (_listForInserting == null) { return null; }

            try
            {
                var listEmp = new List<Employee>();
                Employee item;

                foreach (var row in _listForInserting)
                {
                    // Rows from the batch path are saved as non-group employees with empty Code
                    // and ParentCode. Every other field is copied from the row.
                    item = new Employee()
                    {
                        IsGroup = 0,
                        Code = "",
                        ParentCode = "",
                        Name = row.Name,
                        Post = row.Post,
                        Phone = row.Phone,
                        Email = row.Email,
                        UserLogin = row.UserLogin,
                        UserPassword = row.UserPassword,
                        CostCenter = row.CostCenter,
                        ArbitraryParameter1 = row.ArbitraryParameter1,
                        ArbitraryParameter2 = row.ArbitraryParameter2,
                        ArbitraryParameter3 = row.ArbitraryParameter3,
                        ArbitraryParameter4 = row.ArbitraryParameter4,
                        LimitRuble = row.LimitRuble,
                        LimitPercent = row.LimitPercent
                    };

                    listEmp.Add(item);
                }

                return SaveEmpListToDB(listEmp);
            }
            catch (Exception)
            {
                // Any exception, whether from the conversion or from SaveEmpListToDB, ends up as a
                // null result, just like the not-prepared case.
                return null;
            }
            finally
            {
                // Runs on every exit from the try, whether it succeeded or failed, so a prepared
                // batch is saved at most once. A new PrepareInsert is needed before the next
                // upload.
                _listForInserting = null;
            }
            }
        }

        /// <summary>
        /// Starts a new batch by discarding any rows already buffered and recording how many rows
        /// the client will send. It always returns true.
        /// </summary>
        public static ServiceResult<bool> PrepareInsert(long numberItems)
        {
            lock (_syncRoot)
            {
            _listForInserting = new List<ImportEmployeesReport>();
            _numberItems = numberItems;

            return new ServiceResult<bool>() { DataOrNullOrDefValue = true };
            }
        }

        /// <summary>
        /// Appends a batch and returns true only when the buffer holds exactly _numberItems rows.
        /// Example: after PrepareInsert(250), parts of 100, 100 and 50 rows return false, false,
        /// true. If the parts overshoot, for instance 100, 100, 100, the count of 300 never equals
        /// 250, so that call and every later call return false.
        /// </summary>
        public static ServiceResult<bool> AddPartToList(List<ImportEmployeesReport> partList) 
        {
            lock (_syncRoot)
            {
            // A null buffer (no PrepareInsert since the last save) or a null part returns false
            // and changes nothing.
            if (_listForInserting == null || partList == null)
            {
                return new ServiceResult<bool>() { DataOrNullOrDefValue = false };
            }

            _listForInserting.AddRange(partList);

            if (_listForInserting.Count == _numberItems)
            {
                return new ServiceResult<bool>() { DataOrNullOrDefValue = true };
            }

            return new ServiceResult<bool>() { DataOrNullOrDefValue = false };
            }
        }



        /// <summary>
        /// Запись списка сотрудников в БД
        /// </summary>
        /// <param name="empList">Список сотрудников</param>
        /// <returns>Результат REST веб-сервиса</returns>
        private static ServiceResult<List<Employee>> SaveEmpListToDB(List<Employee> empList)
        {
            #region Пример процедурного вызова (Пакетная вставка)
            // Builds one call to BA_ABONENTS_IMP_IAPI.ImportAbonents that carries all employees at
            // once. Each Employee property becomes its own array, and element i of every array
            // belongs to empList[i].
            OracleCommand command = new OracleCommand();
            command.CommandType = System.Data.CommandType.StoredProcedure;
            // Parameters are matched by name, so the order of the Add calls below does not have to
            // follow the procedure's parameter order. For example, the parent list is added after
            // the name list.
            command.BindByName = true;
            command.CommandText = "BA_ABONENTS_IMP_IAPI.ImportAbonents";

            // Sixteen parallel lists, one per column. They are filled in a single loop so they
            // keep the same length and order, and the output arrays are read back by that same
            // index.
            List<int> isGroup_list = new List<int>();
            List<string> code_list = new List<string>();
            List<string> parent_list = new List<string>();
            List<string> name_list = new List<string>();
            List<string> post_list = new List<string>();
            List<string> phone_list = new List<string>();
            List<string> email_list = new List<string>();
            List<string> login_list = new List<string>();
            List<string> password_list = new List<string>();
            List<string> cost_center_list = new List<string>();
            List<string> add_field1_list = new List<string>();
            List<string> add_field2_list = new List<string>();
            List<string> add_field3_list = new List<string>();
            List<string> add_field4_list = new List<string>();
            // The limits are nullable, so an employee without a limit contributes a null element
            // rather than 0.
            List<Nullable<int>> limit_rub_list = new List<Nullable<int>>();
            List<Nullable<int>> limit_per_list = new List<Nullable<int>>();

            foreach (Employee emp in empList)
            {
                isGroup_list.Add(emp.IsGroup);
                code_list.Add(emp.Code);
                parent_list.Add(emp.ParentCode);
                name_list.Add(emp.Name);
                post_list.Add(emp.Post);
                phone_list.Add(emp.Phone);
                email_list.Add(emp.Email);
                login_list.Add(emp.UserLogin);
                password_list.Add(emp.UserPassword);
                cost_center_list.Add(emp.CostCenter);
                add_field1_list.Add(emp.ArbitraryParameter1);
                add_field2_list.Add(emp.ArbitraryParameter2);
                add_field3_list.Add(emp.ArbitraryParameter3);
                add_field4_list.Add(emp.ArbitraryParameter4);
                limit_rub_list.Add(emp.LimitRuble);
                limit_per_list.Add(emp.LimitPercent);
            }

            // Each input is bound as a PL/SQL associative array whose Size is its element count,
            // which equals empList.Count for every column.
            command.Parameters.Add(new OracleParameter()
            {
                ParameterName = "i_isGroupList",
                OracleDbType = OracleDbType.Int32,
                Direction = System.Data.ParameterDirection.Input,
                CollectionType = OracleCollectionType.PLSQLAssociativeArray,
                Value = isGroup_list.ToArray(),
                Size = isGroup_list.Count
            });

            command.Parameters.Add(new OracleParameter()
            {
                ParameterName = "i_CodeList",
                OracleDbType = OracleDbType.Varchar2,
                Direction = System.Data.ParameterDirection.Input,
                CollectionType = OracleCollectionType.PLSQLAssociativeArray,
                Value = code_list.ToArray(),
                Size = code_list.Count
            });

            command.Parameters.Add(new OracleParameter()
            {
                ParameterName = "i_NameList",
                OracleDbType = OracleDbType.Varchar2,
                Direction = System.Data.ParameterDirection.Input,
                CollectionType = OracleCollectionType.PLSQLAssociativeArray,
                Value = name_list.ToArray(),
                Size = name_list.Count
            });

            command.Parameters.Add(new OracleParameter()
            {
                ParameterName = "i_ParentList",
                OracleDbType = OracleDbType.Varchar2,
                Direction = System.Data.ParameterDirection.Input,
                CollectionType = OracleCollectionType.PLSQLAssociativeArray,
                Value = parent_list.ToArray(),
                Size = parent_list.Count
            });

            command.Parameters.Add(new OracleParameter()
            {
                ParameterName = "i_PostList",
                OracleDbType = OracleDbType.Varchar2,
                Direction = System.Data.ParameterDirection.Input,
                CollectionType = OracleCollectionType.PLSQLAssociativeArray,
                Value = post_list.ToArray(),
                Size = post_list.Count
            });

            command.Parameters.Add(new OracleParameter()
            {
                ParameterName = "i_PhoneList",
                OracleDbType = OracleDbType.Varchar2,
                Direction = System.Data.ParameterDirection.Input,
                CollectionType = OracleCollectionType.PLSQLAssociativeArray,
                Value = phone_list.ToArray(),
                Size = phone_list.Count
            });

            command.Parameters.Add(new OracleParameter()
            {
                ParameterName = "i_EmailList",
                OracleDbType = OracleDbType.Varchar2,
                Direction = System.Data.ParameterDirection.Input,
                CollectionType = OracleCollectionType.PLSQLAssociativeArray,
                Value = email_list.ToArray(),
                Size = email_list.Count
            });

            command.Parameters.Add(new OracleParameter()
            {
                ParameterName = "i_login",
                OracleDbType = OracleDbType.Varchar2,
                Direction = System.Data.ParameterDirection.Input,
                CollectionType = OracleCollectionType.PLSQLAssociativeArray,
                Value = login_list.ToArray(),
                Size = login_list.Count
            });

            command.Parameters.Add(new OracleParameter()
            {
                ParameterName = "i_password",
                OracleDbType = OracleDbType.Varchar2,
                Direction = System.Data.ParameterDirection.Input,
                CollectionType = OracleCollectionType.PLSQLAssociativeArray,
                Value = password_list.ToArray(),
                Size = password_list.Count
            });

            // CostCenter is sent as i_virtual_group, and the four ArbitraryParameter values are
            // sent as i_add_field1 to i_add_field4.
            command.Parameters.Add(new OracleParameter()
            {
                ParameterName = "i_virtual_group",
                OracleDbType = OracleDbType.Varchar2,
                Direction = System.Data.ParameterDirection.Input,
                CollectionType = OracleCollectionType.PLSQLAssociativeArray,
                Value = cost_center_list.ToArray(),
                Size = cost_center_list.Count
            });

            command.Parameters.Add(new OracleParameter()
            {
                ParameterName = "i_add_field1",
                OracleDbType = OracleDbType.Varchar2,
                Direction = System.Data.ParameterDirection.Input,
                CollectionType = OracleCollectionType.PLSQLAssociativeArray,
                Value = add_field1_list.ToArray(),
                Size = add_field1_list.Count
            });

            command.Parameters.Add(new OracleParameter()
            {
                ParameterName = "i_add_field2",
                OracleDbType = OracleDbType.Varchar2,
                Direction = System.Data.ParameterDirection.Input,
                CollectionType = OracleCollectionType.PLSQLAssociativeArray,
                Value = add_field2_list.ToArray(),
                Size = add_field2_list.Count
            });

            command.Parameters.Add(new OracleParameter()
            {
                ParameterName = "i_add_field3",
                OracleDbType = OracleDbType.Varchar2,
                Direction = System.Data.ParameterDirection.Input,
                CollectionType = OracleCollectionType.PLSQLAssociativeArray,
                Value = add_field3_list.ToArray(),
                Size = add_field3_list.Count
            });

            command.Parameters.Add(new OracleParameter()
            {
                ParameterName = "i_add_field4",
                OracleDbType = OracleDbType.Varchar2,
                Direction = System.Data.ParameterDirection.Input,
                CollectionType = OracleCollectionType.PLSQLAssociativeArray,
                Value = add_field4_list.ToArray(),
                Size = add_field4_list.Count
            });

            command.Parameters.Add(new OracleParameter()
            {
                ParameterName = "i_limit_rub",
                OracleDbType = OracleDbType.Int32,
                Direction = System.Data.ParameterDirection.Input,
                CollectionType = OracleCollectionType.PLSQLAssociativeArray,
                Value = limit_rub_list.ToArray(),
                Size = limit_rub_list.Count
            });

            command.Parameters.Add(new OracleParameter()
            {
                ParameterName = "i_limit_per",
                OracleDbType = OracleDbType.Int32,
                Direction = System.Data.ParameterDirection.Input,
                CollectionType = OracleCollectionType.PLSQLAssociativeArray,
                Value = limit_per_list.ToArray(),
                Size = limit_per_list.Count
            });

            // An output array with one message slot per employee. Size caps the element count at
            // empList.Count, and ArrayBindSize allows up to 2000 characters per slot.
            OracleParameter o_ResList = command.Parameters.Add("o_ResList", OracleDbType.Varchar2, System.Data.ParameterDirection.Output);
            o_ResList.CollectionType = OracleCollectionType.PLSQLAssociativeArray;
            o_ResList.Size = empList.Count;
            o_ResList.ArrayBindSize = new int[empList.Count];
            o_ResList.ArrayBindStatus = new OracleParameterStatus[empList.Count];
            for (int i = 0; i < empList.Count; i++)
            {
                o_ResList.ArrayBindSize[i] = 2000;
                // Each element status is set to Success before execution.
                o_ResList.ArrayBindStatus[i] = OracleParameterStatus.Success;
            }

            // A second output array with one identifier per employee, returned as text of at most
            // 32 characters each.
            OracleParameter o_IdList = command.Parameters.Add("o_IdList", OracleDbType.Varchar2, System.Data.ParameterDirection.Output);
            o_IdList.CollectionType = OracleCollectionType.PLSQLAssociativeArray;
            o_IdList.Size = empList.Count;
            o_IdList.ArrayBindSize = new int[empList.Count];
            o_IdList.ArrayBindStatus = new OracleParameterStatus[empList.Count];
            for (int i = 0; i < empList.Count; i++)
            {
                o_IdList.ArrayBindSize[i] = 32;
                o_IdList.ArrayBindStatus[i] = OracleParameterStatus.Success;
            }
            #endregion

            // ExecuteNonQuery gets two callbacks. The first fills the result from the output
            // arrays. The second receives errorResult and sets its data to a one-element list
            // whose only Employee carries all error text in Name, so errors reach the caller
            // through the Name field.
            var queryResult = OracleDbPull.ExecuteNonQuery<List<Employee>>(command,
                curSerRes =>
                {
                    // The result holds the caller's own empList instance, so the updates below
                    // also change the caller's Employee objects.
                    curSerRes.DataOrNullOrDefValue = empList;

                    // The loop runs over the length of o_ResList and uses the same index into
                    // o_IdList and the list. A value is copied only when it is non-null and
                    // non-empty, so a blank leaves Dsc or Id unchanged. Example: results ['',
                    // 'error text'] with ids ['17', ''] set Id of employee 0 to '17' and Dsc of
                    // employee 1 to 'error text'.
                    for (int i = 0; i <= ((OracleString[])o_ResList.Value).Length - 1; i++)
                    {
                        if (!((OracleString[])o_ResList.Value)[i].IsNull && ((OracleString[])o_ResList.Value)[i].Length > 0
                            && ((OracleString[])o_ResList.Value)[i] != (OracleString)"")
                        {
                            curSerRes.DataOrNullOrDefValue[i].Dsc = ((OracleString[])o_ResList.Value)[i].Value;
                        }

                        if (!((OracleString[])o_IdList.Value)[i].IsNull && ((OracleString[])o_IdList.Value)[i].Length > 0
                            && ((OracleString[])o_IdList.Value)[i] != (OracleString)"")
                        {
                            curSerRes.DataOrNullOrDefValue[i].Id = ((OracleString[])o_IdList.Value)[i].Value;
                        }
                    }
                }, errorResult => errorResult.DataOrNullOrDefValue = new List<Employee> { new Employee() { Name = errorResult.BusinessErrorNotNulled.GetAllErrorsText() } });

            return queryResult;
        }
    }
}
