/*
 * Exposes the document name held by a document state.
 */
namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Interfaces
{
	public interface IDocumentState
	{
		string DocumentName { get; }
	}
}
