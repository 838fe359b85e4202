using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Data;
using CrossCompileSharing.Log;
using telmeVia.UiUtils;

namespace telmeVia.Data
{
    /// <summary>
    /// Класс содержит методы, вызывемые для заполнения колонок DataGrid из DataSource, и метаданные для создания/пересоздания колонок
    /// </summary>
    public class BindObjectManager
    {
        /// <summary>
        /// Инициализировать объект
        /// </summary>
        /// <param name="dataGrid"></param>
        public BindObjectManager(DataGrid dataGrid)
        {
            // Only a List<BindObject>, or a PagedCollectionView over one, is recognised. For any
            // other source _itemsSource stays null.
            _itemsSource = dataGrid.ItemsSource as List<BindObject>;
            if (_itemsSource == null)
            {
                var collection = dataGrid.ItemsSource as PagedCollectionView;

                if (collection != null)
                {
                    _itemsSource = collection.SourceCollection as List<BindObject>;
                }
            }
        }

        /// <summary>
        /// Получить признак того, что данные для грида были получены
        /// </summary>
        public bool IsHaveData
        {
            get { return _itemsSource != null && 0 < _itemsSource.Count; }
        }

        /// <summary>
        /// Получить список BindObject из DataSource DataGrid
        /// </summary>
        private List<BindObject> _itemsSource;

        /// <summary>
        /// Проинициализировать колонку указанного ДатаГрида спецефическими для грида свойствами.
        /// Вычислять сОписание колонки из кэширующего их объекта. 
        /// </summary>
        /// <param name="e"></param>
        internal void InitDataGridColumt(DataGridAutoGeneratingColumnEventArgs e)
        {
            // With no rows, there is no first row to read column metadata from. The column is then
            // kept as generated, not cancelled.
            if (!IsHaveData)
            {
                return;
            }

            if (e.PropertyName.Equals("detailList"))
            {
                e.Cancel = true;
                return;
            }

            //Получить номер свойства для создания колонки
            int propertyNumber = BindObject.GetPropertyNumberByPropertyName(e.PropertyName);

            // Column header and value type come from row 0 only. All rows are expected to share
            // its column set.
            var columnDescription = _itemsSource[0].GetColumnNameByPropertyNumber(propertyNumber);
            var bindObject = _itemsSource[0].GetPropertyDataByPropertyNumber(propertyNumber);

            if (columnDescription != null && bindObject != null)
            {
                e.Column.Header = columnDescription;

                // Если поле колонки отражено в метаданных с сылкой на базовый тип, то требуется соритровка 
                //и фильтрация колонки в соответствии со значением и типом поля, на которое идет ссылка.
                if (bindObject.IsString)
                {
                    // SortMemberPath points to the typed value, so sorting goes by the wrapped
                    // value and not by the wrapper object. A type not listed here keeps the
                    // default sort path.
                    e.Column.SortMemberPath = e.PropertyName + ".StringValue";
                }
                else if (bindObject.IsInt32)
                {
                    e.Column.SortMemberPath = e.PropertyName + ".Int32Value";
                }
                else if (bindObject.IsDateTime)
                {
                    e.Column.SortMemberPath = e.PropertyName + ".DateTimeValue";
                }
                else if (bindObject.IsDecimal)
                {
                    e.Column.SortMemberPath = e.PropertyName + ".DecimalValue";
                }
                else if (bindObject.IsDouble)
                {
                    e.Column.SortMemberPath = e.PropertyName + ".DoubleValue";
                }

            }

            else //если нет соответствующих метаданных, колонка не является стандартной и ее создавать не следует
            {
                // A property with no description or data in the first row gets no column.
                e.Cancel = true;
                return;
            }
        }
    }
}
