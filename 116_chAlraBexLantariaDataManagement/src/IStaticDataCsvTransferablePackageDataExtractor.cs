/*
 * Declares how the magnitude, timestamp, configuration revision and configuration id are pulled
 * out of an already split CSV line.
 */
using System;

namespace ch.AlraBex.Lantaria.DataManagement
{
    public interface IStaticDataCsvTransferablePackageDataExtractor
    {
    #region " methods "
        float ExtractMagnitude(string[] splitLine);

        DateTime ExtractTimestamp(string[] splitLine);

        int ExtractConfigurationRevision(string[] splitLine);

        int ExtractConfigurationId(string[] splitLine);
        #endregion
    }
}
