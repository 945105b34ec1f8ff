/*
 * Reads the magnitude, timestamp, configuration revision and configuration id from a CSV row that
 * is already split into fields, using column positions fixed at construction. Magnitudes go
 * through the invariant-culture float parser and throw FormatException with the bad text appended;
 * timestamps use the fixed 23-character UTC format.
 */
using ch.AlraBex.Lantaria.DataManagement.Properties;

namespace ch.AlraBex.Lantaria.DataManagement
{
    public class VectorCsvTransferablePackageDataExtractor : IStaticDataCsvTransferablePackageDataExtractor
    {
        private readonly int m_csvIndexAmplitude;
        private readonly int m_csvIndexTimestamp;
        private readonly int m_csvIndexRevision;
        private readonly int m_csvIndexId;

        public float ExtractMagnitude(string[] splitLine)
        {
            if (RowParserHelper.TryParseFloat(splitLine[m_csvIndexAmplitude], out var magnitude))
            {
                return magnitude;
            }

            throw new FormatException(Properties.Resources.ExceptionMessageInvalidMagnitudeFormat + splitLine[m_csvIndexAmplitude]);
        }

        public DateTime ExtractTimestamp(string[] splitLine)
        {
            return RowParserHelper.ParseTimeStamp(splitLine[m_csvIndexTimestamp]);
        }

        public int ExtractConfigurationRevision(string[] splitLine)
        {
            // int.Parse uses the current culture and throws on an empty or non-numeric field; an
            // index past the end of the row throws IndexOutOfRangeException.
            return int.Parse(splitLine[m_csvIndexRevision]);
        }

        public int ExtractConfigurationId(string[] splitLine)
        {
            return int.Parse(splitLine[m_csvIndexId]);
        }

        public VectorCsvTransferablePackageDataExtractor(
            int csvIndexAmplitude, int csvIndexTimestamp, int csvIndexRevision, int csvIndexId)
        {
            m_csvIndexAmplitude = csvIndexAmplitude;
            m_csvIndexTimestamp = csvIndexTimestamp;
            m_csvIndexRevision = csvIndexRevision;
            m_csvIndexId = csvIndexId;
        }
    }
}
