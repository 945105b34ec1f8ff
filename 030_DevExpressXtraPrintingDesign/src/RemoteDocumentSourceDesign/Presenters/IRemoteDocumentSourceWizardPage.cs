/*
 * Wizard page over the remote source model whose validation receives an action for the valid case.
 */
using System;
using DevExpress.Data.WizardFramework;

namespace DevExpress.XtraPrinting.Design.RemoteDocumentSourceDesign.Presenters {
	public interface IRemoteDocumentSourceWizardPage : IWizardPage<RemoteDocumentSourceModel> {
		void ValidatePage(Action ifValidAction);
	}
}
