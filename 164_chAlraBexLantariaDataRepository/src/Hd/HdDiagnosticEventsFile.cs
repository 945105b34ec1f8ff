/*
 * Binds the diagnostic events file format to its content identifier, the row reader's file version
 * and row size, and the DiagnosticEvents name stem.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal static class HdDiagnosticEventsFile
{
    public static readonly IHdEventsFileDefinition FileDefinition = new HdEventsFileDefinition(
        StandardDataRepositoryContentIdentifierProvider.DataDiagnosticEventsDataRepositoryContentIdentifier,
        HdDiagnosticEventsFileRowReader.FileVersion,
        HdDiagnosticEventsFileRowReader.RowSize,
        "DiagnosticEvents");
}
