/*
 * Contract for listing endpoint names per remote source type and deriving a unique name from a
 * base name.
 */
using System.Collections.Generic;
using DevExpress.XtraPrinting.Design.RemoteDocumentSourceDesign;

namespace DevExpress.XtraPrinting.Design {
	public interface IAppConfigHelper {
		IList<string> GetEndpointNames(RemoteDocumentSourceType documentSourceType);		
		string GetUniqueEndpointName(string baseName);
	}
}
