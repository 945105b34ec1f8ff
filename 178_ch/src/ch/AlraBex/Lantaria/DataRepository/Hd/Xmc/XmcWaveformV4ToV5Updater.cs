/*
 * Converts XMC waveform files from version 4 to version 5 through the inherited updater and
 * supplies the per-entity point counts that updater asks for. The counts are read from the
 * configuration XML stored in the repository archive for the given revision.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;

/// <summary>
/// XMC waveform data file updater from version 4 to version 5
/// </summary>
internal class XmcWaveformV4ToV5Updater : AddWaveformSizeHeaderInformationUpdaterBase
{
    private static readonly System.Version _fromVersion = new System.Version(4, 0);
    private static readonly System.Version _toVersion = new System.Version(5, 0);

    public static readonly int RowSize = 113;

    public override bool RequireVariableSizeFile { get; } = true;

    public XmcWaveformV4ToV5Updater() 
        : base(_fromVersion, _toVersion, XmcWaveformDataFileDefinition.FileDefinition.FileContentIdentifier, RowSize) { }

    protected override Dictionary<int, int> GetNumberOfPointsPerDataEntity(IHdDataRepository dataRepository, int configurationRevision)
    {
        var result = new Dictionary<int, int>();

        // If the configuration file cannot be opened, the empty map is returned.
        if (dataRepository.FilesArchive.TryOpenFile($"configuration/{configurationRevision}.xml", out var stream, out _))
        {
            var doc = new XmlDocument();

            // The archive stream and the reader are both disposed once the document has loaded.
            using (stream)
            using (var sr = new StreamReader(stream, Encoding.UTF8))
            {
                doc.Load(sr);
            }

            var dataEntityTypesElementsToGetCountFor = new List<string>
            {
                "dc",
                "waveforms",
                "speeds"
            };

            // Entities of all three element kinds go into one map keyed by revision id.
            foreach (var dataEntityTypeElementName in dataEntityTypesElementsToGetCountFor)
            {
                var dataEntitiesElements = doc.SelectNodes($"/configuration/{dataEntityTypeElementName}");
                if (dataEntitiesElements != null)
                {
                    foreach (XmlNode element in dataEntitiesElements)
                    {
                        // A missing or non-numeric length leaves numberOfPoints at 0, and 0 is
                        // still stored.
                        int.TryParse(element.SelectSingleNode("pointCount")?.Attributes?["length"]?.Value, out int numberOfPoints);

                        var revisionNode = element.SelectSingleNode("revision");
                        // Elements without a parsable revision id are skipped; a repeated id makes
                        // Add throw.
                        if (revisionNode != null)
                        {
                            if (int.TryParse(revisionNode.Attributes?["id"].Value, out int id))
                            {
                                result.Add(id, numberOfPoints);
                            }
                        }
                    }
                }
            }
        }

        return result;
    }
}
