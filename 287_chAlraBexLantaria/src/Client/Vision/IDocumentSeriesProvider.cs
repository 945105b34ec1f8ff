/*
 * Looks up the document that matches a series document model, following the Try pattern: a bool
 * reports success and the document comes back through an out parameter.
 */
namespace ch.AlraBex.Lantaria.Client.Vision
{
	#region Usings

	using ch.AlraBex.Lantaria.Client.Plot;

	#endregion Usings

	public interface IDocumentSeriesProvider
	{
		bool TryGetCorrespondingDocument(SeriesDocumentModel model, out ISeriesDocument document);
	}
}
