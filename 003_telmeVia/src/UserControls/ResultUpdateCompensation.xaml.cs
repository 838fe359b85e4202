/*
 * A dialog that shows per-row results of a compensation update in dataGridResult and lets the user
 * copy them to the clipboard or save them to a file. Both actions use ResultToString, which builds
 * tab-separated text: a header line from the grid's column headers, then one name-and-message line
 * per row.
 */
using System.Windows;
using System.Windows.Controls;
using CrossCompileSharing.Data;
using telmeVia.UiUtils;

namespace telmeVia.UserControls
{
    public partial class ResultUpdateCompensation : ChildWindow
    {
        public ResultUpdateCompensation()
        {
            InitializeComponent();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        /// <summary>
        /// The header is written only when the first row is reached, so an empty ItemsSource gives
        /// an empty string. With columns A and B and one row, the result is
        /// "A\tB\r\nname\tmessage\r\n". Each row adds only two fields, whatever the number of
        /// columns.
        /// </summary>
        private string ResultToString()
        {
            string strForClipboard = "";
            foreach (ServiceResult<CompensationUnit> row in dataGridResult.ItemsSource)
            {
                if (strForClipboard == "")
                {
                    for (int i = 0; i < dataGridResult.Columns.Count; i++)
                    {
                        if (i == dataGridResult.Columns.Count - 1)
                            strForClipboard += dataGridResult.Columns[i].Header;
                        else
                            strForClipboard += dataGridResult.Columns[i].Header + "\t";
                    }
                    strForClipboard += "\r\n";
                }
                strForClipboard += row.DataOrNullOrDefValue.Name + "\t" +
                                    row.MessageFromServer + "\r\n";
            }
            return strForClipboard;   
        }

        private void CopyButton_Click(object sender, RoutedEventArgs e)
        {
            string s = ResultToString();
            UiUtilsCommon.CopyToCliboard(s);
        }

        private void SaveToFile_Click(object sender, RoutedEventArgs e)
        {

            SaveFileDialog sFD = new SaveFileDialog();
            sFD.DefaultExt = ".txt";
            sFD.Filter = "Текстовые Файлы (*.txt)|*.txt|CSV Файлы (*.csv)|*.csv|Все файлы (*.*)|*.*";
            sFD.FilterIndex = 1;

            // The file is written only if the user confirms. The text format is the same whichever
            // filter is chosen, including .csv.
            if (sFD.ShowDialog() == true)
            {
                System.IO.Stream fs = sFD.OpenFile();
                System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
                string s = ResultToString();
                sw.Write(s);                
                // Closing the StreamWriter also closes the stream returned by OpenFile.
                sw.Close();
            }
        }
    }
}
