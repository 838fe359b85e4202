using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace telmeVia.Data
{
    /// <summary>
    /// Настройка в дереве и таблице экрана настроек (значения AnalyserSetting).
    /// Значение и признаки, которые меняются при редактировании, сообщают о своем изменении.
    /// </summary>
    public class AnalyserSettingUnit : INotifyPropertyChanged
    {
        /// <summary>
        /// Only these three values raise PropertyChanged. Other properties are auto-properties, so
        /// a bound view does not see their changes after binding.
        /// </summary>
        private string _valueV;
        private bool _isReadOnlyValue;
        private bool _isVisibleCancel;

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
        /// Значение.
        /// </summary>
        public string Value_V
        {
            get { return _valueV; }
            set
            {
                // An equal value returns before raising PropertyChanged. This keeps two-way
                // bindings from raising needless updates or bouncing a value back and forth.
                if (_valueV == value)
                    return;
                _valueV = value;
                RaisePropertyChanged("Value_V");
            }
        }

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
        /// Признак запрета на редактирование.
        /// </summary>
        public bool IsReadOnlyValue
        {
            get { return _isReadOnlyValue; }
            set
            {
                // The same rule applies here: the event is raised only on a real change of the
                // flag.
                if (_isReadOnlyValue == value)
                    return;
                _isReadOnlyValue = value;
                RaisePropertyChanged("IsReadOnlyValue");
            }
        }

        /// <summary>
        /// Признак отображения списка.
        /// </summary>
        public bool IsVisibleList { get; set; }

        /// <summary>
        /// Признак отображения введенного значения.
        /// </summary>
        public bool IsVisibleBox { get; set; }

        /// <summary>
        /// Значения из списка.
        /// </summary>
        public List<string> ListValues { get; set; }

        /// <summary>
        /// Индекс выбранной позиции.
        /// </summary>
        public int SelectedIndex { get; set; }

        /// <summary>
        /// Признак видимости кнопки "Отмена".
        /// </summary>
        public bool IsVisibleCancel
        {
            get { return _isVisibleCancel; }
            set
            {
                if (_isVisibleCancel == value)
                    return;
                _isVisibleCancel = value;
                RaisePropertyChanged("IsVisibleCancel");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local first. If the last subscriber leaves between the null
        /// check and the call, the copy still holds a delegate and does not throw.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null)
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
