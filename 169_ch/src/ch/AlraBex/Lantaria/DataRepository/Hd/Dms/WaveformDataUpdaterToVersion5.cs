/*
 * Supplies the base updater with a map from data entity id to waveform size for one configuration
 * revision. The map is read from that revision's XML configuration file in the repository's file
 * archive. Each virtual channel under measurement data nodes of four transducer categories adds
 * its number of points multiplied by 2.56, keyed by its data entity id.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Dms.SensorConfiguration;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
    /// <summary>
    /// This class implement the updater to version 5
    /// </summary>
    internal class WaveformDataUpdaterToVersion5 : AddWaveformSizeHeaderInformationUpdaterBase
    {
        private static readonly Version _fromVersion = new Version(4, 0);
        private static readonly Version _toVersion = new Version(5, 0);

        /// <summary>
        /// Get row size for v4
        /// </summary>
        public static readonly int RowSize = 113;

        /// <inheritdoc/>
        public override bool RequireVariableSizeFile { get; } = true;

        /// <summary>
        /// Initialize a new instance of <see cref="WaveformDataUpdaterToVersion5"/>
        /// </summary>
        public WaveformDataUpdaterToVersion5()
            : base(_fromVersion, _toVersion, DmsDataRepositoryContentIdentifierProvider.DmsWaveformDataRepositoryContentIdentifier, RowSize)
        {
        }

        /// <inheritdoc/>
        protected override Dictionary<int, int> GetNumberOfPointsPerDataEntity(IHdDataRepository dataRepository, int configurationRevision)
        {
            var data = new Dictionary<int, int>();

            var filesArchive = dataRepository.FilesArchive;

            // The relative archive path is the configuration folder, then the revision number as a
            // subfolder, then the file name, joined with backslashes.
            var dataFilePath = @$"{HdPath.ConfigurationDataRelativePath}\{configurationRevision}\{HdPath.ConfigurationFileName}";

            // If the file cannot be opened, an empty dictionary is returned and no entity gets a
            // size.
            if (filesArchive.TryOpenFile(dataFilePath, out var configurationFileStream, out var openMode, true, FileArchiveStreamMode.ReadOnlyExclusive))
            {
                var doc = new XmlDocument();

                // The using blocks dispose the archive stream once the document has been loaded.
                using (configurationFileStream)
                using (var reader = new StreamReader(configurationFileStream, Encoding.UTF8))
                {
                    doc.Load(reader);
                }

                // Only these four categories are queried; virtual channels under measurement data
                // nodes of any other type are ignored.
                List<string> transducerTypes = new() { nameof(DmDataTransducerCategory.MachinerySpeed), nameof(DmDataTransducerCategory.Receiver), nameof(DmDataTransducerCategory.Oscillatory), nameof(DmDataTransducerCategory.Concentric) };

                foreach (var transducerType in transducerTypes)
                {
                    var virtualChannelNodes = doc.SelectNodes($"//{HdHelper.DmConfigurationFileMeasurementDataNodeName}[@type='{transducerType}']/{HdHelper.DmXmlConfigurationFileVirtualChannelNodeName}");

                    if (virtualChannelNodes != null)
                    {
                        foreach (XmlNode virtualChannelNode in virtualChannelNodes)
                        {
                            var numberOfPointsString = virtualChannelNode.SelectSingleNode(HdHelper.HdDmXmlConfigurationFileYAxisNodeName)?.Attributes?[HdHelper.HdDmXmlConfigurationFileNumberOfPointsAttributeName]?.Value;

                            // A missing or non-numeric value leaves numberOfPoints at 0, which
                            // gives a size of 0.
                            int.TryParse(numberOfPointsString, out int numberOfPoints);

                            // For example, 400 points gives 400 * 2.56 = 1024, and 100 points
                            // gives 256.
                            int oldSize = (int)Math.Round(numberOfPoints * 2.56f);

                            var dataEntityIdNode = virtualChannelNode.SelectSingleNode(HdHelper.HdDmXmlConfigurationFileDataEntityIdNodeName);
                            if (dataEntityIdNode != null)
                            {
                                var dataEntityIdString = dataEntityIdNode.Attributes?[HdHelper.HdDmXmlConfigurationFileValueAttributeName].Value;
                                // Channels without a parsable id are skipped; Dictionary.Add
                                // throws if two channels carry the same id.
                                if (int.TryParse(dataEntityIdString, out int dataEntityId))
                                {
                                    data.Add(dataEntityId, oldSize);
                                }
                            }
                        }
                    }
                }
            }

            return data;
        }
    }
}
