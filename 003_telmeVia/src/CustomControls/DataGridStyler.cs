using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

/// <summary>
/// Used for dynamically changing DataGrid's style WITHOUT making it explicit
/// TextBlock.Foreground colour changed to selected colour depending on DataGrid.SelectedItems
/// Usage:
///	<code>
///		<Border Style="{StaticResource MultiSelectDataGridCell}">
///			<local:Dgcs/>
///			<TextBlock Text="SurName" Style="{StaticResource MultiSelectDataGridTextBlock}"/>
///		</Border>
///	</code>
/// </summary>
namespace telmeVia.CustomControls
{
    /// <summary>
    /// Placed inside a DataGrid template, this element recolours TextBlock and ListBox cell
    /// content: white while the row's item is selected, the grid's own foreground otherwise. Any
    /// other kind of cell content is left as it is.
    /// </summary>
    public class DataGridStyler : FrameworkElement
    {
        // hosting DataGrid
        private DataGrid hostedDataGrid = null;

        // selected item(s) row's foreground brush
        private readonly SolidColorBrush selectedBrush = new SolidColorBrush(Colors.White);

        public DataGridStyler()
        {
            // The host is looked up on Loaded because this element only has its place in the
            // template then. Each Loaded adds another pair of handlers.
            Loaded += DataGridCellStyler_Loaded;
        }

        // since the hosting object is known loaded handler is used
        private void DataGridCellStyler_Loaded(object sender, RoutedEventArgs e)
        {
            // it's not important what is to be styled - TextBlock or CheckBox
            // the thing that is important that it is templated inside DataGrid

            // calculate hosting DataGrid
            hostedDataGrid = UiUtils.UiUtilsCommon.GetTemplatedParent(this) as DataGrid;
            // When the templated parent isn't a DataGrid, no handler is attached and this element
            // does nothing.
            if (hostedDataGrid == null) return;

            // selected item(s) row change has to be tried
            hostedDataGrid.SelectionChanged += hostedDataGrid_SelectionChanged;

            // VIRTUALIZATION PROBLEM
            // the cells (except selected ones) for d-g-rows outside the view usually do not exist
            // that's why VisualTreeHelper doesn't find the cell for undefined row
            // so styles are NOT applied
            // the trick is to style by DataContext, not by DataGridRow
            hostedDataGrid.UnloadingRow += hostedDataGrid_UnloadingRow;
        }

        // restyle visual element when the DataGrid row is unloaded i.e. style it as not selected
        void hostedDataGrid_UnloadingRow(object sender, DataGridRowEventArgs e)
        {
            // check all columns for a row - columns are damn stupid and not aware of their rows
            foreach (DataGridColumn column in hostedDataGrid.Columns)
            {
                // get cell for a column for a row
                var cellContent = column.GetCellContent(e.Row);

                // set off selected view style
                setOffSelectedView(cellContent, column);
            }
        }

        // restyling cells after a datagrid tablet has been built
        void hostedDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // in case items are selected by mouse or keyboard and added to d-g 's selected items
            foreach (object item in e.AddedItems)
            {
                // iterate all the columns for selected row of the DataGrid, damn columns - they are damn stupid and don't know their rows
                foreach (DataGridColumn column in hostedDataGrid.Columns)
                {
                    // get cell for a column
                    var cellContent = column.GetCellContent(item);

                    // set 'on' selected view style
                    setOnSelecteView(cellContent, column);
                }
            }

            // iterate and restyle the removed items
            foreach (object item in e.RemovedItems)
            {
                // iterate all the columns of the DataGrid for removed row, damn columns - they are damn stupid and don't know their rows
                foreach (DataGridColumn column in hostedDataGrid.Columns)
                {
                    // get cell for a column
                    var cellContent = column.GetCellContent(item);

                    // set off selected view style
                    setOffSelectedView(cellContent, column);
                }
            }
        }
        
        // set style for element as its row isn't selected
        private void setOffSelectedView(FrameworkElement contentElement, DataGridColumn column)
        {
            // set this way only for specified controls
            var textBlock = contentElement as TextBlock;
            // For rows that aren't generated, cell content can be null. The as-cast then gives
            // null and the cell is skipped.
            if (textBlock != null)
            {
                // off selected style for TextBlock within cell - rows can be selected only when rule is Extended (around row)
                textBlock.Foreground = hostedDataGrid.Foreground;
            }
            else if (contentElement is ListBox)
            {
                var listBox = contentElement as ListBox;
                // This resets the colour to the grid's foreground brush, not to a saved per-cell
                // value, so any foreground the template set on this element is replaced.
                listBox.Foreground = hostedDataGrid.Foreground;
            }
        }

        // set style for element as its row is selected
        private void setOnSelecteView(FrameworkElement contentElement, DataGridColumn column)
        {
            var textBlock = contentElement as TextBlock;
            // Null content for rows outside the view falls through both branches, so no colour is
            // set here.
            if (textBlock != null)
            {
                // is TextBlock is present in DataGrid cell
                textBlock.Foreground = selectedBrush;
            }
            else if (contentElement is ListBox)
            {
                var listBox = contentElement as ListBox;
                // Every selected cell shares the one white brush owned by this styler.
                listBox.Foreground = selectedBrush;
            }
        }
    }
}
