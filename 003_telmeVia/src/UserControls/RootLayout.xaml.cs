/*
 * Hosts the root layout. The constructor registers the workspace border with RootLayoutPoints and
 * the left menu, and the menu handlers put new user controls into that border or open separate
 * windows. Entering the import button records the pointer position, which the click handler uses
 * to place the import-action popup under the button.
 */
using System.Windows;
using System.Windows.Input;
using CrossCompileSharing.Log;
using telmeVia.Auth;
using telmeVia.MainServiceReference;
using telmeVia.UiUtils;
using telmeVia.UserControls.WorkSpaces;

namespace telmeVia.UserControls{
  public partial class RootLayout{
    /// <summary>
    /// One popup instance is kept and shown again on every click.
    /// </summary>
    private ImportActionSelect import = new ImportActionSelect();

    private struct PositionControl{
      public double posGridX;
      public double posGridY;
      public double posButtonX;
      public double posButtonY;
    }

    /// <summary>
    /// ButtonImport_MouseEnter writes this and Button_MouseClick reads it, so a click with no prior
    /// enter uses zeros.
    /// </summary>
    PositionControl _posSelectImportAction = new PositionControl();

    public RootLayout(){
      InitializeComponent();
      RootLayoutPoints.Init(WorkSpacePointBorder);
      LeftMenu.WorkSpaceBorderForInsert = WorkSpacePointBorder;
    }

    private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e){
      UiUtilsCommon.SetRootScrolling(RootScrollViewer, RootGrid);
    }

    private void ButtonImport_MouseEnter(object sender, MouseEventArgs e){
      _posSelectImportAction.posGridX = e.GetPosition(this).X;
      _posSelectImportAction.posGridY = e.GetPosition(this).Y;

      _posSelectImportAction.posButtonX = e.GetPosition(sender as FrameworkElement).X;
      _posSelectImportAction.posButtonY = e.GetPosition(sender as FrameworkElement).Y;
    }

    private void ButtonImport_MouseLeave(object sender, MouseEventArgs e){
    }

    private void Button_MouseClick(object sender, RoutedEventArgs e){
      // Pointer offset in this control minus offset in the button gives the button's corner, and
      // the button height drops the popup below it: pointer (300,120) here and (20,8) in a 30-high
      // button gives (280,142).
      var left = _posSelectImportAction.posGridX;
      var top = _posSelectImportAction.posGridY;
      var height = (sender as FrameworkElement).ActualHeight;
      var posButtonX = _posSelectImportAction.posButtonX;
      var posButtonY = _posSelectImportAction.posButtonY;

      import.Show(left - posButtonX, top + height - posButtonY);
    }

    private void buttonViewFormCompensation_Click(object sender, RoutedEventArgs e){
      var viewFormCompensation = new FormCompensation();
      viewFormCompensation.InitTree();
      viewFormCompensation.Show();
    }

    private void WagesWithholdingHyperlinkButton_Click(object sender, RoutedEventArgs e){
      UiUtilsCommon.InsertElementInWorkSpace(new WagesWithholdingUserControl(),WorkSpacePointBorder);
    }

    private void PostHyperlinkButton_Click(object sender, RoutedEventArgs e){
      UiUtilsCommon.InsertElementInWorkSpace(new PostLayout(), WorkSpacePointBorder);
    }

    private void AboutAnalyserButton_Click(object sender, RoutedEventArgs e){
      Logger.Write("Запуск отображения PopUp окна \"О Программе\".");
      if (Authentication.Current.CurrentUser.IsAdmin){
        MainServiceClient.ProcessTestLog(new ServiceData<MainServiceClient, System.ComponentModel.AsyncCompletedEventArgs>{
          ServiceInvokeAction = mainServiceClient => mainServiceClient.TestLogAsync(),
          BusinessErrorAction = serviceErrorEventArgs => {
            // Server errors from the test write are logged here rather than shown to the user.
            serviceErrorEventArgs.ShowBusinessErrorCanceled = true;
            Logger.Write(serviceErrorEventArgs.ServiceArgs.Error, "Ошибка тестовой записи в лог на сервере.");
          }
        });
      }
      // The dialog opens for every user without waiting for the asynchronous log call.
      new ChildWindowEldaVo{Content = new AboutAnalyser(), OkButtonVisibility = Visibility.Collapsed}.Show();
    }
  }
}
