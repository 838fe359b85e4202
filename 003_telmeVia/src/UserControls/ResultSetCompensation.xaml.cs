/*
 * Dialog window that lists compensation results in a grid. It can copy them to the clipboard or
 * save them to a text file, both using the same tab-separated text built by ResultToString.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using telmeVia.UiUtils;

namespace telmeVia.UserControls
{
  public partial class ResultSetCompensation : ChildWindow
  {

    public ResultSetCompensation()
    {
      InitializeComponent();
    }

    private void CloseButton_Click(object sender, RoutedEventArgs e)
    {
      this.DialogResult = true;
    }

    private string ResultToString()
    {
      string stringFileFormat = "";
      foreach (CrossCompileSharing.Data.ServiceResult<CompensationService.CompensationOfAbonentResult> data in this.dataGridResult.ItemsSource)
      {
        // The header row is written once, before the first item, and with no items the result is
        // empty. Columns A, B, C give "A\tB\tC\r\n".
        if (stringFileFormat== "")
        {
          for (int i = 0; i < this.dataGridResult.Columns.Count; i++)
          {
            if (i == this.dataGridResult.Columns.Count - 1)
            {
              stringFileFormat += this.dataGridResult.Columns[i].Header;
            }
            else
            {
              stringFileFormat += this.dataGridResult.Columns[i].Header+"\t";
            }
          }
          stringFileFormat += "\r\n";
        }
        // Each row holds abonent, phone and the message, tab-separated, however many grid columns
        // exist.
        stringFileFormat +=data.DataOrNullOrDefValue.abonent+"\t"+data.DataOrNullOrDefValue.phone + "\t" + data.ErrorMessageOrMessageFromServer + "\r\n";
      }
      return (stringFileFormat);
    }

    private void CopyButton_Click(object sender, RoutedEventArgs e)
    {
      string stringFileFormat = ResultToString();
      UiUtilsCommon.CopyToCliboard(stringFileFormat);
    }

    private void SaveToFile_Click(object sender, RoutedEventArgs e)
    {
      SaveFileDialog dlg = new SaveFileDialog();
      dlg.DefaultExt = ".txt";
      dlg.Filter = "Текстовые Файлы (*.txt)|*.txt|CSV Файлы (*.csv)|*.csv|Все файлы (*.*)|*.*";
      // FilterIndex is 1-based, so the text-file filter is preselected.
      dlg.FilterIndex = 1;
      bool? res = dlg.ShowDialog();
      if (res == true)
      {
        Stream stream = dlg.OpenFile();
        StreamWriter sw = new StreamWriter(stream);
        string stringFileFormat = ResultToString();
        sw.Write(stringFileFormat);
        // Closing the writer flushes the text and closes the underlying stream.
        sw.Close();
      }
    }
  }
}
