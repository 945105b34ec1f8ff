/*
 * Four extractors pull typed values out of one CSV row that has already been split, and each is
 * told at construction which column holds which value. The phasor, scalar and frequency-line
 * variants read the same way: magnitude is the float in one column. The cartesian-pair variant
 * reads two float columns and returns the length of the vector they form. All four parse the
 * timestamp with RowParserHelper and the revision and configuration id with int.Parse.
 */
using System;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement
{
    public class PhasorCsvTransferablePackageDataExtractor : IStaticDataCsvTransferablePackageDataExtractor
    {
        /// <summary>
        /// Zero-based positions into the split row; they are not checked against any row, so a
        /// short row makes the matching Extract call throw IndexOutOfRangeException.
        /// </summary>
        private readonly int m_csvIndexAmplitude;
        private readonly int m_csvIndexTimestamp;
        private readonly int m_csvIndexRevision;
        private readonly int m_csvIndexId;

        /// <summary>
        /// Returns the amplitude column as a float; a cell that RowParserHelper rejects becomes a
        /// FormatException quoting the cell text.
        /// </summary>
        public float ExtractMagnitude(string[] splitLine)
        {
            if (!RowParserHelper.TryParseFloat(splitLine[m_csvIndexAmplitude], out var amplitude))
            {
                throw new FormatException($"Invalid float : {splitLine[m_csvIndexAmplitude]}");
            }

            return amplitude;
        }

        public DateTime ExtractTimestamp(string[] splitLine)
        {
            return RowParserHelper.ParseTimeStamp(splitLine[m_csvIndexTimestamp]);
        }

        public int ExtractConfigurationRevision(string[] splitLine)
        {
            // int.Parse uses the current culture and throws FormatException on non-numeric text
            // and OverflowException outside Int32 range, for example on 3000000000.
            return int.Parse(splitLine[m_csvIndexRevision]);
        }

        public int ExtractConfigurationId(string[] splitLine)
        {
            return int.Parse(splitLine[m_csvIndexId]);
        }

        /// <summary>
        /// Arguments map in order: amplitude, timestamp, revision, id; swapping two still compiles
        /// but reads the wrong columns.
        /// </summary>
        public PhasorCsvTransferablePackageDataExtractor(int csvIndexAmplitude, int csvIndexTimestamp, int csvIndexRevision, int csvIndexId)
        {
            m_csvIndexAmplitude = csvIndexAmplitude;
            m_csvIndexTimestamp = csvIndexTimestamp;
            m_csvIndexRevision = csvIndexRevision;
            m_csvIndexId = csvIndexId;
        }
    }

    /// <summary>
    /// Reads rows exactly as the phasor extractor does.
    /// </summary>
    public class ScalarCsvTransferablePackageDataExtractor : IStaticDataCsvTransferablePackageDataExtractor
    {
        private readonly int m_csvIndexAmplitude;
        private readonly int m_csvIndexTimestamp;
        private readonly int m_csvIndexRevision;
        private readonly int m_csvIndexId;

        public float ExtractMagnitude(string[] splitLine)
        {
            if (!RowParserHelper.TryParseFloat(splitLine[m_csvIndexAmplitude], out var amplitude))
            {
                throw new FormatException($"Invalid float : {splitLine[m_csvIndexAmplitude]}");
            }

            return amplitude;
        }

        public DateTime ExtractTimestamp(string[] splitLine)
        {
            return RowParserHelper.ParseTimeStamp(splitLine[m_csvIndexTimestamp]);
        }

        public int ExtractConfigurationRevision(string[] splitLine)
        {
            return int.Parse(splitLine[m_csvIndexRevision]);
        }

        public int ExtractConfigurationId(string[] splitLine)
        {
            return int.Parse(splitLine[m_csvIndexId]);
        }

        public ScalarCsvTransferablePackageDataExtractor(int csvIndexAmplitude, int csvIndexTimestamp, int csvIndexRevision, int csvIndexId)
        {
            m_csvIndexAmplitude = csvIndexAmplitude;
            m_csvIndexTimestamp = csvIndexTimestamp;
            m_csvIndexRevision = csvIndexRevision;
            m_csvIndexId = csvIndexId;
        }
    }

    /// <summary>
    /// Unlike the others, its magnitude is derived from two columns, X and Y.
    /// </summary>
    public class CartesianPairCsvTransferablePackageDataExtractor : IStaticDataCsvTransferablePackageDataExtractor
    {
        private readonly int m_csvIndexX;
        private readonly int m_csvIndexY;
        private readonly int m_csvIndexTimestamp;
        private readonly int m_csvIndexRevision;
        private readonly int m_csvIndexId;

        public float ExtractMagnitude(string[] splitLine)
        {
            if (!RowParserHelper.TryParseFloat(splitLine[m_csvIndexX], out var x))
            {
                throw new FormatException($"Invalid float : {splitLine[m_csvIndexX]}");
            }

            // Y is parsed only after X succeeded, so the error message names the first bad cell of
            // the two.
            if (!RowParserHelper.TryParseFloat(splitLine[m_csvIndexY], out var y))
            {
                throw new FormatException($"Invalid float : {splitLine[m_csvIndexY]}");
            }

            // Euclidean length of (x, y): with x = 3 and y = 4 the result is sqrt(9 + 16) = 5; the
            // sum is computed in float, widened to double for Math.Sqrt, then narrowed back.
            return (float)Math.Sqrt(x*x + y*y);
        }

        public DateTime ExtractTimestamp(string[] splitLine)
        {
            return RowParserHelper.ParseTimeStamp(splitLine[m_csvIndexTimestamp]);
        }

        public int ExtractConfigurationRevision(string[] splitLine)
        {
            return int.Parse(splitLine[m_csvIndexRevision]);
        }

        public int ExtractConfigurationId(string[] splitLine)
        {
            return int.Parse(splitLine[m_csvIndexId]);
        }

        /// <summary>
        /// Arguments map in order: X, Y, timestamp, revision, id.
        /// </summary>
        public CartesianPairCsvTransferablePackageDataExtractor(int csvIndexX, int csvIndexY, int csvIndexTimestamp, int csvIndexRevision, int csvIndexId)
        {
            m_csvIndexX = csvIndexX;
            m_csvIndexY = csvIndexY;
            m_csvIndexTimestamp = csvIndexTimestamp;
            m_csvIndexRevision = csvIndexRevision;
            m_csvIndexId = csvIndexId;
        }
    }

    /// <summary>
    /// Reads rows exactly as the phasor and scalar extractors do.
    /// </summary>
    public class FrequencyLineCsvTransferablePackageDataExtractor : IStaticDataCsvTransferablePackageDataExtractor
    {
        private readonly int m_csvIndexAmplitude;
        private readonly int m_csvIndexTimestamp;
        private readonly int m_csvIndexRevision;
        private readonly int m_csvIndexId;

        public float ExtractMagnitude(string[] splitLine)
        {
            if (!RowParserHelper.TryParseFloat(splitLine[m_csvIndexAmplitude], out var amplitude))
            {
                throw new FormatException($"Invalid float : {splitLine[m_csvIndexAmplitude]}");
            }

            return amplitude;
        }

        public DateTime ExtractTimestamp(string[] splitLine)
        {
            return RowParserHelper.ParseTimeStamp(splitLine[m_csvIndexTimestamp]);
        }

        public int ExtractConfigurationRevision(string[] splitLine)
        {
            return int.Parse(splitLine[m_csvIndexRevision]);
        }

        public int ExtractConfigurationId(string[] splitLine)
        {
            return int.Parse(splitLine[m_csvIndexId]);
        }

        public FrequencyLineCsvTransferablePackageDataExtractor(int csvIndexAmplitude, int csvIndexTimestamp, int csvIndexRevision, int csvIndexId)
        {
            m_csvIndexAmplitude = csvIndexAmplitude;
            m_csvIndexTimestamp = csvIndexTimestamp;
            m_csvIndexRevision = csvIndexRevision;
            m_csvIndexId = csvIndexId;
        }
    }
}
