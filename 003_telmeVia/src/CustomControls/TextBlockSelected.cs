/*
 * A TextBox styled from the application resource OnlySelectedTextBox.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace telmeVia.CustomControls
{
    public class TextBlockSelected : TextBox
    {
        public TextBlockSelected()
        {
            this.Style = (Style)(Application.Current.Resources["OnlySelectedTextBox"]);
            // Lowest possible value, so it sorts first in tab order.
            this.TabIndex = int.MinValue;
        }
    }
}
