/*
 * Adds an optional CSV line number and column name to a result entry and folds them into the
 * displayed message through formatted resource strings. The unformatted text stays reachable
 * through InternalMessage. LogResult sends a message supplied by the caller to the logger level
 * that matches the entry's Result.
 */
using ch.AlraBex.Lantaria.Configuration.Serialization;
using NLog;
using System;

namespace ch.AlraBex.Lantaria.Configuration;

public class CsvResultInfo:ResultInfo
{
    public int? LineNumber { get;set; }
    public  string ColumnName { get; }

    /// <summary>
    /// A line number takes precedence: if one is set, the line-and-column format is used even when
    /// ColumnName is null. A column alone uses the no-line format, and with neither the bare base
    /// message is returned.
    /// </summary>
    public override string Message
    {
        get
        {
            if (LineNumber.HasValue)
            {
                return string.Format(Properties.Resources.CsvResultInfo_Message, LineNumber.Value, ColumnName, base.Message);
            }
            else if (!string.IsNullOrEmpty(ColumnName))
            {
                return string.Format(Properties.Resources.CsvResultInfo_MessageNoLine, ColumnName, base.Message);
            }
            return base.Message;
        }
    }

    public string InternalMessage
    {
        get => base.Message;
        set => base.Message = value;
    }

    public CsvResultInfo(string message, Result result, string columnName = null, int? lineNumber = null ) : base(message, result)
    {
        LineNumber = lineNumber;
        ColumnName = columnName;
    }
    public void LogResult( string message, Logger logger)
    {

        // Only the three listed severities are handled; any other Result value throws
        // ArgumentOutOfRangeException. The message argument is what gets logged, not the Message
        // property.
        switch (Result)
        {
            case Result.Information:
                logger.Information(message);
                break;
            case Result.Warning:
                logger.Warning(message);
                break;
            case Result.Error:
                logger.Error(message);
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }
}
