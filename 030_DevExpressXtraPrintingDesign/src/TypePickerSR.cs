/*
 * Constant group captions for a type picker: project reports and standard sources.
 */
namespace DevExpress.XtraPrinting.Design {
	static class TypePickerSR {
		public const string ProjectReports = "Project Reports";
		public const string StandardSources = "Standard Sources";
	}
}
