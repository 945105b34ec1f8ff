/*
 * Page view for picking a report from a server catalog: it is filled with categories and reports,
 * exposes both selections, raises change events for each, and toggles a wait panel.
 */
using System;
using System.Collections.Generic;
using DevExpress.ReportServer.ServiceModel.DataContracts;

namespace DevExpress.XtraPrinting.Design.RemoteDocumentSourceDesign.Views {
	interface IChooseRemoteReportView : IPageView {
		void FillCategories(IEnumerable<CategoryDto> categories);
		void FillReports(IEnumerable<ReportCatalogItemDto> reports);
		CategoryDto SelectedCategory { get; set; }
		ReportCatalogItemDto SelectedReport { get; set; }
		event EventHandler SelectedCategoryChanged;
		event EventHandler SelectedReportChanged;
		void EnableWaitPanel(bool enable);

	}
}
