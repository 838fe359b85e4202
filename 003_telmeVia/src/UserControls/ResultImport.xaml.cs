/*
 * Shows import results in a child window and exports the result grid's rows as tab-separated text,
 * either to the clipboard or to a file the user picks. Both export buttons build their text
 * through ResultToString, so they produce identical output.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using telmeVia.ImportEmployees;
using telmeVia.UiUtils;

namespace telmeVia.UserControls
{
    public partial class ResultImport : ChildWindow
    {
        public ResultImport()
        {
            InitializeComponent();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the child window and reports true to whoever opened it.
            this.DialogResult = true;
        }
        private String ResultToString()
        {
            String str = "";
            int i;
            foreach (ImportEmployeesReport value in dataGridResult.ItemsSource)
            {
                // The header row is added only while str is still empty, that is before the first
                // item; with no items the result stays empty, with no header either.
                if (str == "")//Формируем первую строку из заголовков
                {
                    for (i = 0; i < dataGridResult.Columns.Count; i++)
                    {
                         // The last header gets no trailing tab, so columns A, B, C give
                         // "A\tB\tC".
                         if (i == dataGridResult.Columns.Count - 1)
                         {
                             str = str + dataGridResult.Columns[i].Header;
                         }
                         else
                         {
                             str = str + dataGridResult.Columns[i].Header + "\t";
                         }
                    }
                    str = str + Environment.NewLine;
                }
                // Row fields come from fixed report properties, not from the grid's columns, so
                // reordering columns changes the header but not these rows.
                str = str + value.N + "\t" + value.isGroup + "\t" + value.Name + "\t" + value.Post + "\t" + value.Phone + "\t" + value.Email + "\t" + value.Code + "\t" + value.ParentCode + "\t" + value.Dsc + Environment.NewLine;
            }
            return str;
        }

        private void CopyButton_Click(object sender, RoutedEventArgs e)
        {
            String str;
            str = ResultToString();
            UiUtilsCommon.CopyToCliboard(str);
        }

        private void SaveToFile_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.DefaultExt = ".txt";
            saveFileDialog.Filter = "Текстовые Файлы (*.txt)|*.txt|CSV Файлы (*.csv)|*.csv|Все файлы (*.*)|*.*";
            // FilterIndex is 1-based, so the text-file filter is preselected.
            saveFileDialog.FilterIndex = 1;
            bool? dialogResult = saveFileDialog.ShowDialog();
            if (dialogResult == true )
            {
                Stream stream = saveFileDialog.OpenFile();

                StreamWriter streamWriter = new StreamWriter(stream);
                String strResult = ResultToString();
                streamWriter.Write(strResult);
                // Closing the writer flushes buffered text and also closes the underlying file
                // stream.
                streamWriter.Close();

            }

        }
    }
}
