/*
 * The two kinds of remote document source: report service or report server.
 */
namespace DevExpress.XtraPrinting.Design.RemoteDocumentSourceDesign {
	public enum RemoteDocumentSourceType {
		ReportService,
		ReportServer
	}
}
