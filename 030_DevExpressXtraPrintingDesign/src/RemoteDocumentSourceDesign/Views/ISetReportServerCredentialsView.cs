/*
 * Page view for a report server address, authentication type, user name and password; it lists
 * servers, signals credential edits and link clicks, and toggles a wait panel and the link.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.XtraPrinting.Design.RemoteDocumentSourceDesign.Views {
	using DevExpress.ReportServer.Printing;
	interface ISetReportServerCredentialsView : IPageView {
		event EventHandler CredentialsChanged;
		event EventHandler NavigateLinkClicked;
		string ServerUri { get; set; }
		AuthenticationType AuthenticationType { get; set; }
		string UserName { get; set; }
		string Password { get; set; }
		void FillServers(IEnumerable<string> servers);
		void ShowWaitPanel(bool visible);
		void EnableLink(bool enable);
	}
}
