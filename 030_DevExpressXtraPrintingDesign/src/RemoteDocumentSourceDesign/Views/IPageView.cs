/*
 * Base contract for wizard page views, giving their header and description text.
 */
namespace DevExpress.XtraPrinting.Design.RemoteDocumentSourceDesign.Views {
	public interface IPageView {
		string HeaderText { get; }
		string DescriptionText { get; }
	}
}
