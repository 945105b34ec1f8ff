/*
 * Page view for a report service address and report name, filled with lists of services and report
 * type names.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.XtraPrinting.Design.RemoteDocumentSourceDesign.Views {
	public interface ISetReportServiceReportNameView : IPageView {
		event EventHandler ReportStorageParametersChanged;
		string ServiceUri { get; set; }
		string ReportName { get; set; }
		void FillServices(IEnumerable<string> services);
		void FillReports(IEnumerable<string> reportTypeNames);
	}
}
