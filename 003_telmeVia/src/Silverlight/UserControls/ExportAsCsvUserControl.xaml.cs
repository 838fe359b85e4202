namespace telmeVia.UserControls {
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using System.ServiceModel;
	using telmeVia.ServiceReportService;


	enum EnWorkerInfoType { newMessage, fileExecuted, import, finished };

	enum enTypeImportFiles { xml, csv };
}
