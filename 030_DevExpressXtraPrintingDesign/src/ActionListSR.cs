/*
 * Constant display strings for designer action entries: creating ribbon or standard toolbars,
 * choosing a document source, showing page margins, and docking or undocking.
 */
namespace DevExpress.XtraPrinting.Design
{
	public static class ActionListSR
	{
		public const string CreateRibbonToolbar = "Create Ribbon Toolbar";
		public const string CreateStandardToolbar = "Create Standard Toolbar";
		public const string DocumentSource = "Document Source";
		public const string ShowPageMargins = "Show Page Margins";
		public const string Dock = "Dock in Parent Container";
		public const string Undock = "Undock in Parent Container";
	}
}
