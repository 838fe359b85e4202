/*
 * Wraps one value of unknown type so binding code can ask whether it holds a string, int, decimal,
 * double or DateTime and read it typed. Each typed getter returns null when the stored value is
 * null or of another type.
 */
using System;

namespace telmeVia.Data
{
    public class BindObjectData
    {
        private object value = null;

        public BindObjectData(object value)
        {
            this.value = value;
        }

        public Boolean IsString
        {
            get { return this.value is string; }
        }
        public string StringValue
        {
            get { return this.value as string; }
        }

        public Boolean IsInt32
        {
            get { return this.value is int; }
        }
        /// <summary>
        /// The value is unboxed through as, so a stored int gives that number here, but a stored
        /// long or decimal gives null because no numeric conversion happens.
        /// </summary>
        public System.Nullable<Int32> Int32Value
        {
            get { return this.value as System.Nullable<Int32>; }
        }
        
        public Boolean IsDecimal
        {
            get { return this.value is decimal; }
        }
        public System.Nullable<decimal> DecimalValue
        {
            get { return this.value as System.Nullable<decimal>; }
        }
        
        public Boolean IsDouble
        {
            get { return this.value is double; }
        }
        public System.Nullable<double> DoubleValue
        {
            get { return this.value as System.Nullable<double>; }
        }
        
        public Boolean IsDateTime
        {
            get { return this.value is DateTime; }
        }
        public System.Nullable<System.DateTime> DateTimeValue
        {
            get { return this.value as System.Nullable<System.DateTime>; }
        } 

        public override string ToString()
        {
            // A null value prints as an empty string instead of throwing.
            return this.value != null ? this.value.ToString() : "";
        }
    }
}
