/*
 * Declares two enums with no access modifier, so they are internal to this assembly.
 */
namespace telmeVia.UserControls {
	using System.ServiceModel;
	using telmeVia.ServiceReportService;


	/// <summary>
	/// Values are implicitly ints numbered 0 to 3 in declaration order.
	/// </summary>
	enum EnWorkerInfoType { newMessage, fileExecuted, import, finished };

	enum enTypeImportFiles { xml, csv };
}
