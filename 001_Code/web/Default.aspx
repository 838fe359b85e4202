<%@ Page Language="C#" AutoEventWireup="true" Inherits="BillAnalyserWebApp.DefaultPage" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>telmeVia</title>
    <style type="text/css">
        html, body { height: 100%; overflow: auto; }
        body { padding: 0; margin: 0; }
        #silverlightControlHost { height: 100%; text-align: center; }
    </style>
    <script type="text/javascript">
        function onSilverlightError(sender, args) {
            var errorType = args.ErrorType;
            var errMsg = "Ошибка приложения Silverlight: " + args.ErrorCode + " (" + errorType + ")\n" + args.ErrorMessage;
            throw new Error(errMsg);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server" style="height: 100%">
    <div id="AspNetConfiguredBlock" runat="server" style="display: none; height: 100%">
        <div id="silverlightControlHost">
            <object data="data:application/x-silverlight-2," type="application/x-silverlight-2" width="100%" height="100%">
                <param name="source" value="ClientBin/telmeVia.xap" />
                <param name="onError" value="onSilverlightError" />
                <param name="background" value="white" />
                <param name="minRuntimeVersion" value="5.0.61118.0" />
                <param name="autoUpgrade" value="true" />
                <a id="A1" runat="server" href="http://go.microsoft.com/fwlink/?LinkID=149156&amp;v=5.0.61118.0" style="text-decoration: none">
                    <img id="Img1" runat="server" src="http://go.microsoft.com/fwlink/?LinkId=161376" alt="Установить Microsoft Silverlight" style="border-style: none" />
                </a>
            </object>
            <iframe id="_sl_historyFrame" style="visibility: hidden; height: 0px; width: 0px; border: 0px"></iframe>
        </div>
    </div>
    <asp:Panel ID="AspNetConfigurationError" runat="server" Visible="false">
        Сервер ASP.NET не настроен: страница отдана без обработки.
    </asp:Panel>
    </form>
</body>
</html>
