/*
 * Gives the zero-based column positions in an orbit CSV line: ids and timestamp, speed value, unit
 * and rectifier, synchronization, X and Y value lists with a shared size, unit and rectifier, then
 * initial X values, sampling mode, rate and bandwidth.
 */
namespace ch.AlraBex.Lantaria.DataManagement
{
    public static class OrbitAnalysisParametersCsvTransferablePackageDefinition
{
    public const int CONFIGURATIONNODEID_INDEX = 0;
    public const int DEFINITIONID_INDEX = 1;
    public const int TIME_STAMP = 2;
    public const int SPEEDVALUE_INDEX = 3;
    public const int SPEEDUNIT_INDEX = 4;
    public const int SPEEDRECTIFIER_INDEX = 5;
    public const int SYNCHRONIZATION_INDEX = 6;
    public const int XVALUES_INDEX = 7;
    public const int YVALUES_INDEX = 8;
    /// <summary>
    /// A single size column covers both the X and the Y value lists.
    /// </summary>
    public const int XYVALUESSIZE_INDEX = 9;
    public const int XYUNIT_INDEX = 10;
    /// <summary>
    /// Column 11 is named without the _INDEX suffix.
    /// </summary>
    public const int XYRECTIFIER = 11;
    public const int INITIALORDERTRACKEDWAVEFORMXVALUE_INDEX = 12;
    public const int INITIALFIXEDFREQUENCYWAVEFORMXVALUE_INDEX = 13;
    public const int SAMPLINGMODE_INDEX = 14;
    public const int RATE_INDEX = 15;
    public const int BANDWIDTH_INDEX = 16;
}
}
