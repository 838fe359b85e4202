/*
 * Wraps one row of values and its column headers so that bindings can reach each cell by position
 * through the fixed properties Pr1 to Pr20. Each PrN getter turns its number into a one-based
 * lookup in the value list. GetPropertyNumberByPropertyName turns a property name back into that
 * number, so callers can fetch the matching header with GetColumnNameByPropertyNumber. A list of
 * detail records can be carried along with the row.
 */
using System;
using System.Collections.ObjectModel;
using telmeVia.eldaVoImportFilesService;

namespace telmeVia.Data
{
    public class BindObject
    {
        /// <summary>
        /// Row values in column order: position N-1 holds the value exposed as PrN.
        /// </summary>
        private ObservableCollection<BindObjectData> innerDataList;
        /// <summary>
        /// Column headers, aligned by position with innerDataList and read with the same one-based
        /// number.
        /// </summary>
        private ObservableCollection<string> columnNameList;
        private ObservableCollection<ReportByDetail> innerDetailList;
        /// <summary>
        /// Leaves detailList null; only the three-argument constructor fills it.
        /// </summary>
        public BindObject(ObservableCollection<BindObjectData> innerDataList, ObservableCollection<string> columnNameList)
        {
            this.innerDataList = innerDataList;
            this.columnNameList = columnNameList;
        }
        public BindObject(ObservableCollection<BindObjectData> innerDataList, ObservableCollection<string> columnNameList, ObservableCollection<ReportByDetail> detailList)
        {
            this.innerDataList = innerDataList;
            this.columnNameList = columnNameList;
            this.detailList = detailList;
        }

        public ObservableCollection<ReportByDetail> detailList
        {
            get { return innerDetailList; }
            set { innerDetailList = value; }
        }

        /// <summary>
        /// Turns a one-based number into a zero-based index. A number above Count gives null
        /// instead of throwing, so a row shorter than 20 columns binds its unused PrN properties to
        /// null. Example: with 3 values, Pr3 reads index 2 and Pr4 returns null.
        /// </summary>
        public BindObjectData GetPropertyDataByPropertyNumber(int propertyNumber)
        {
            if (innerDataList.Count < propertyNumber)
            {
                return null;
            }
            else
                return innerDataList[propertyNumber - 1];
        }

        /// <summary>
        /// Applies the same one-based rule to the header list, so a number valid for the values is
        /// valid here only if both lists have the same length.
        /// </summary>
        public string GetColumnNameByPropertyNumber(int propertyNumber)
        {
            if (columnNameList.Count < propertyNumber)
            {
                return null;
            }
            else
                return columnNameList[propertyNumber - 1];
        }

        /// <summary>
        /// Takes the text after the "Pr" marker as the number: "Pr12" splits into "" and "12" and
        /// returns 12. A name without "Pr" gives a single part and indexing parts[1] throws;
        /// non-numeric text after the marker makes int.Parse throw.
        /// </summary>
        public static int GetPropertyNumberByPropertyName(string propertyName)
        {
            string[] parts = propertyName.Split(new string[] { "Pr" }, StringSplitOptions.None);
            return int.Parse(parts[1]);
        }

        /// <summary>
        /// There are exactly 20 positional properties, so at most 20 columns of a row can be
        /// reached this way.
        /// </summary>
        public BindObjectData Pr1 { get { return GetPropertyDataByPropertyNumber(1); } }
        public BindObjectData Pr2 { get { return GetPropertyDataByPropertyNumber(2); } }
        public BindObjectData Pr3 { get { return GetPropertyDataByPropertyNumber(3); } }
        public BindObjectData Pr4 { get { return GetPropertyDataByPropertyNumber(4); } }
        public BindObjectData Pr5 { get { return GetPropertyDataByPropertyNumber(5); } }
        public BindObjectData Pr6 { get { return GetPropertyDataByPropertyNumber(6); } }
        public BindObjectData Pr7 { get { return GetPropertyDataByPropertyNumber(7); } }
        public BindObjectData Pr8 { get { return GetPropertyDataByPropertyNumber(8); } }
        public BindObjectData Pr9 { get { return GetPropertyDataByPropertyNumber(9); } }
        public BindObjectData Pr10 { get { return GetPropertyDataByPropertyNumber(10); } }
        public BindObjectData Pr11 { get { return GetPropertyDataByPropertyNumber(11); } }
        public BindObjectData Pr12 { get { return GetPropertyDataByPropertyNumber(12); } }
        public BindObjectData Pr13 { get { return GetPropertyDataByPropertyNumber(13); } }
        public BindObjectData Pr14 { get { return GetPropertyDataByPropertyNumber(14); } }
        public BindObjectData Pr15 { get { return GetPropertyDataByPropertyNumber(15); } }
        public BindObjectData Pr16 { get { return GetPropertyDataByPropertyNumber(16); } }
        public BindObjectData Pr17 { get { return GetPropertyDataByPropertyNumber(17); } }
        public BindObjectData Pr18 { get { return GetPropertyDataByPropertyNumber(18); } }
        public BindObjectData Pr19 { get { return GetPropertyDataByPropertyNumber(19); } }
        public BindObjectData Pr20 { get { return GetPropertyDataByPropertyNumber(20); } }
    }
}
