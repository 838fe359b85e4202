/*
 * Holds the outcome of one database request: the DataTable or DataSet that was read, the exception
 * raised if any, and a BusinessError derived from that exception. IsDone depends only on whether
 * that BusinessError has errors, not on whether a table was set.
 */
using CrossCompileSharing.Data;
using System;
using System.Data;
using System.Web;

namespace BillAnalyserWebApp.Code.EldaVo.DB
{
    /// <summary>
    /// Класс в котором храниться результат выполнения запроса к бд
    /// Сохраняет таблицу данных и ошибку подключения(может быть пустой если ошибки не было)
    /// </summary>
    public class DbResult
    {
        private Exception _dataException;
        private BusinessError _businessError = new BusinessError();

        public  BusinessError BusinessError
        {
            get
            {
                return _businessError;
            }
        }

        public  Exception DataException
        {
            get
            {
                return _dataException;
            }
        }

        public DataTable DataTable { get; set; }
        public DataSet DataSet { get; set; }

        public bool IsDone
        {
            get
            {
                return !BusinessError.HasErrors;
            }
        }

        /// <summary>
        /// Stores the exception and replaces the business error with one built from it by
        /// BusinessErrorManager. It then adds that same object to the service result, so both
        /// report the same error.
        /// </summary>
        public void SetDataExceptionAndBusinessError<TResultType>(
            Exception dataException,
            ServiceResult<TResultType> serviceResult
            )
        {
            _dataException = dataException;
            _businessError = Oracle.BusinessErrorManager.ExtractIfExistOrMakeAsDefaultDbError(dataException);
            serviceResult.BusinessErrorNotNulled.Add(_businessError);
        }
    }
}
