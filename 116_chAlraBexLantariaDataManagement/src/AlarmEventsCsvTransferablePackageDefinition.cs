/*
 * Gives the zero-based column positions of the fields in an alarm event CSV line, so code that
 * splits such a line can index its fields by name instead of by literal number.
 */
namespace ch.AlraBex.Lantaria.DataManagement
{
    public static class AlarmEventsCsvTransferablePackageDefinition
{
    public const int CONFIGURATIONNODEID_INDEX = 0;
    public const int CONFIGURATIONNODEREVISION_INDEX = 1;
    public const int DEFINITIONID_INDEX = 2;
    public const int TIMESTAMP_INDEX = 3;
    public const int PARAMETERS_INDEX = 4;
    public const int USERCOMMENT_INDEX = 5;
    public const int ACKNOWLEDGMENTTIMESTAMP_INDEX = 6;
    public const int ACKNOWLEDGMENTUSER_INDEX = 7;
    public const int ACKNOWLEDGMENTCOMMENT_INDEX = 8;
    /// <summary>
    /// Columns 9 and 10 follow the acknowledgment fields; the last-update column comes after them
    /// at 11.
    /// </summary>
    public const int SEVERITYFROM_INDEX = 9;
    public const int SEVERITYTO_INDEX = 10;
    public const int LASTUPDATE_INDEX = 11;
}
}
