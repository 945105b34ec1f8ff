/*
 * Exposes the name of a document.
 */
namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Interfaces
{
	public interface IDocument
	{
		string DocumentName { get; }
	}
}
