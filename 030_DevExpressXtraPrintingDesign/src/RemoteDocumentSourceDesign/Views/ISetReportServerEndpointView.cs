/*
 * Page view for choosing an endpoint from a filled list or setting a flag to generate endpoints;
 * each change raises its event.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.XtraPrinting.Design.RemoteDocumentSourceDesign.Views {
	public interface ISetReportServerEndpointView : IPageView {
		event EventHandler EndpointChanged;
		event EventHandler GenerateEndpointsChanged;
		void FillEndpoints(IEnumerable<string> endpoints);
		string Endpoint { get; set;}
		bool GenerateEndpoints { get; set;}
		
	}
}
