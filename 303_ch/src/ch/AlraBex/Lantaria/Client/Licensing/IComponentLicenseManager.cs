/*
 * Checks whether the module, a plot type or a document type is licensed.
 */
using System;
namespace ch.AlraBex.Lantaria.Client.Licensing
{
	public interface IComponentLicenseManager
	{
		bool IsLicensedModule();
		bool IsLicensedPlot(Type plotType);
		bool IsLicensedDocument(Type documentType);
	}
}
