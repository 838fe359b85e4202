/*
 * User control that shows one compensation unit as a check box with a value and a unit choice
 * (rubles or percent). The constructor fills the controls from the unit. The value is written back
 * to the unit only when the box becomes checked; unchecking just disables the inputs.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using telmeVia.UiUtils;
using telmeVia.ValueConverters;

namespace telmeVia.UserControls
{
  public partial class CompensationPanel : UserControl
  {
    public static List<string> ItemsForSumma = new List<string>() { "Рубли", "%" };

    public CrossCompileSharing.Data.CompensationUnit Unit { get; set; }
    public bool IsChecked {
      get
      {
        return (this.checkBoxCompensationApply.IsChecked.Value);
      }
      set
      {
        this.checkBoxCompensationApply.IsChecked = value;
      }
    }

    public bool IsInitState = false;
    public CompensationPanel(CrossCompileSharing.Data.CompensationUnit unit)
    {
      InitializeComponent();
      this.Unit = unit;
     
      // A unit with a compensation link starts checked and shows Summa if set, otherwise Percent.
      // Index 0 selects rubles and 1 selects percent in ItemsForSumma.
      bool isWasSet = IsInitState = unit.IdLinkToCompensation.HasValue;
      string strWag = "0";
      string nam = unit.Name;
      int uni = 0;
      if (isWasSet)
      {
        strWag = unit.Summa.HasValue ? unit.Summa.Value.ToString() : unit.Percent.Value.ToString();
        uni = unit.Summa.HasValue ? 0 : 1;
      }
      Init(isWasSet, nam, strWag, uni);
    }

    private void Init(bool checkedAgg, string nameAgg, string value, int indexUnit)
    {
      comboBoxUnits.ItemsSource = ItemsForSumma;
      this.checkBoxCompensationApply.Content = nameAgg;
      this.checkBoxCompensationApply.IsChecked = checkedAgg;
      textBoxValue.Text = value;
      textBoxValue.IsEnabled = checkedAgg;
      comboBoxUnits.SelectedIndex = indexUnit;
      comboBoxUnits.IsEnabled = checkedAgg;
      // Handlers are attached after IsChecked is set, so the initial value does not run the
      // Checked handler and write to Unit.
      this.checkBoxCompensationApply.Checked += checkBoxCompensationApply_Checked;
      this.checkBoxCompensationApply.Unchecked += checkBoxCompensationApply_Unchecked;
    }

    private void checkBoxCompensationApply_Unchecked(object sender, RoutedEventArgs e)
    {
      textBoxValue.IsEnabled = checkBoxCompensationApply.IsChecked.Value;
      comboBoxUnits.IsEnabled = checkBoxCompensationApply.IsChecked.Value;
    }

    private void checkBoxCompensationApply_Checked(object sender, RoutedEventArgs e)
    {
      textBoxValue.IsEnabled = checkBoxCompensationApply.IsChecked.Value;
      comboBoxUnits.IsEnabled = checkBoxCompensationApply.IsChecked.Value;

      // Index 0 stores the text as Summa. Otherwise it is stored as Percent, which becomes null
      // when the text is not a whole number in the short range, such as "12.5" or "40000".
      if (comboBoxUnits.SelectedIndex == 0)
      {
        Unit.Summa = TextConverterFunctions.ToDouble(this.textBoxValue.Text);
        Unit.Percent = null;
      }
      else
      {
        Unit.Summa = null;
        short percent;
        Unit.Percent = short.TryParse(this.textBoxValue.Text, out percent) ? percent : (short?)null;
      }

      if (!Unit.IdCompensation.HasValue)
      {
      }

    }
    public bool IsEnable
    {
      set
      {
        checkBoxCompensationApply.IsEnabled = value;
        // The inputs follow the check box's state, not the value passed in.
        textBoxValue.IsEnabled = comboBoxUnits.IsEnabled = checkBoxCompensationApply.IsChecked.Value;
      }
    }
  }
}
