/*
 * Holds the outcome of setting a value: an id, a parent id, a success flag and an error message,
 * each as a plain settable property.
 */
namespace CrossCompileSharing.Data
{
    public class SetSettingsValueResult
    {
        private long _id;
        private long _parentId;
        private bool _result;
        private string _errorMessage;

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public long ParentId
        {
            get { return _parentId; }
            set { _parentId = value; }
        }

        public bool Result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Nothing ties ErrorMessage to Result, so callers set and read the two independently.
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }
    }
}
