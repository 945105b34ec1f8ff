/*
 * Page view that exposes the chosen remote source type and raises an event when it changes.
 */
using System;

namespace DevExpress.XtraPrinting.Design.RemoteDocumentSourceDesign.Views {
	interface IChooseDocumentSourceTypeView : IPageView {
		event EventHandler DocumentSourceTypeChanged;
		RemoteDocumentSourceType DocumentSourceType { get; set; }
	}
}
