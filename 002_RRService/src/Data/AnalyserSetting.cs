using System;

using System.Collections.Generic;


namespace CrossCompileSharing.Data
{
    /// <summary>
    /// Класс описывает настройку.
    /// </summary>
    public sealed class AnalyserSetting
    {
        /// <summary>
        /// Признак заприта на редактирование.
        /// </summary>
        private bool isReadOnlyValue;

        /// <summary>
        /// Признак отображения списка.
        /// </summary>
        private bool isVisibleList;

        /// <summary>
        /// Признак отображения веденного значения.
        /// </summary>
        private bool isVisibleBox;

        /// <summary>
        /// Значения из списка.
        /// </summary>
        private List<string> listValues;

        /// <summary>
        /// Индекс выбранной позиции.
        /// </summary>
        private int selectedIndex;

        /// <summary>
        /// Признак видимости кнопки "Отмены".
        /// </summary>
        private bool isVisibleCancel;

        /// <summary>
        /// Ид.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Ид родителя.
        /// </summary>
        public long? ParentId { get; set; }

        /// <summary>
        /// Наименование настройки.
        /// </summary>
        public string SettingName { get; set; }

        /// <summary>
        /// Зачение.
        /// </summary>
        public string Value_V { get; set; }

        /// <summary>
        /// Числовое значение.
        /// </summary>
        public double? Value_N { get; set; }

        /// <summary>
        /// Дата.
        /// </summary>
        public DateTime? Value_D { get; set; }

        /// <summary>
        /// Типизация значения.
        /// </summary>
        public string Value_type { get; set; }

        /// <summary>
        /// Описание списка значений для выбора.
        /// </summary>
        public string Values { get; set; }

        /// <summary>
        /// Описание настройки.
        /// </summary>
        public string Dsc { get; set; }

        /// <summary>
        /// Признак заприта на редактирование.
        /// </summary>
        public bool IsReadOnlyValue
        {
            // Every flag here defaults to false until set, so a new setting is editable, and its
            // list, box and cancel button are hidden.
            get
            {
                return isReadOnlyValue;
            }

            set
            {
                isReadOnlyValue = value;
            }
        }

        /// <summary>
        /// Признак отображения списка.
        /// </summary>
        public bool IsVisibleList
        {
            get
            {
                return isVisibleList;
            }

            set
            {
                isVisibleList = value;
            }
        }

        /// <summary>
        /// Признак отображения веденного значения.
        /// </summary>
        public bool IsVisibleBox
        {
            get
            {
                return isVisibleBox;
            }

            set
            {
                isVisibleBox = value;
            }
        }

        /// <summary>
        /// Значения из списка.
        /// </summary>
        public List<string> ListValues
        {
            // Null until assigned, so callers reading it must handle a null list.
            get
            {
                return listValues;
            }

            set
            {
                // Stores the caller's list itself, not a copy, so later edits to that list show
                // through this setting.
                listValues = value;
            }
        }

        /// <summary>
        /// Индекс выбранной позиции.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }

            // Stored as given, with no check against ListValues. The default is zero, which points
            // at the first item only when the list is non-empty.
            set
            {
                selectedIndex = value;
            }
        }

        /// <summary>
        /// Признак видимости кнопки "Отмены".
        /// </summary>
        public bool IsVisibleCancel
        {
            get
            {
                return isVisibleCancel;
            }

            // Only records the flag; nothing in this class acts on it.
            set
            {
                isVisibleCancel = value;
            }
        }
    }
}
