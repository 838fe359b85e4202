/*
 * Carries insert counts for one phone number: calls inserted, calls that failed and calls already
 * present. The properties only wrap private fields, with no checks.
 */
using System.Reflection;

namespace BillAnalyserWebApp.Code.Data
{
    [Obfuscation(Exclude = true)]
    public class ResultInsertCalls
    {
        private string _numberPhone;
        /// <summary>
        /// Counters start at 0 and are set whole through the setters. Nothing here increments them
        /// or keeps them consistent with each other.
        /// </summary>
        private int _countSuccefulInsertedCalls;
        private int _countUnsuccefulInsertedCalls;
        private int _countAlreadyInserted;

        public string NumberPhone
        {
            get { return _numberPhone; }
            set { _numberPhone = value; }
        }

        public int CountSucceffulInsertedCalls
        {
            get { return _countSuccefulInsertedCalls; }
            set { _countSuccefulInsertedCalls = value; }
        }

        public int CountUnsucceffulInsertedCalls
        {
            get { return _countUnsuccefulInsertedCalls; }
            set { _countUnsuccefulInsertedCalls = value; }
        }

        public int CountAlreadyInserted
        {
            get { return _countAlreadyInserted; }
            set { _countAlreadyInserted = value; }
        }
    }
}
