using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text.RegularExpressions;

using ProtoBuf;

namespace ch.AlraBex.Lantaria;

/// <summary>
/// Supports the new timestamp syntax for filenames:
/// Start/ProgrammSonic_<yyyy-MM-dd></header/>_Copy.psl
/// Change a static filename to reference a static file
/// Support existing filenames
/// <see cref="TryCreateStampedFileName"/>
/// </summary>
[ProtoContract(AsReferenceDefault = true)]
public class StampedFileName
{
    #region Fields

    /// <summary>
    /// Text before the '&lt;'.
    /// </summary>
    [ProtoMember(1)] private readonly string _header;

    /// <summary>
    /// Text between the '&gt;' and the extension dot.
    /// </summary>
    [ProtoMember(2)] private readonly string _trailer;

    /// <summary>
    /// Includes the leading dot, or empty when no dot follows the placeholder.
    /// </summary>
    [ProtoMember(3)] private readonly string _extension;

    #endregion

    #region Public Properties

    [ProtoMember(4)]
    /// example: ProgrammSonic_<yyyy-MM-dd>_Copy.psl
    /// The whole string, including placeholders.
    public string Template
    {
        get;
        private set;
    }

    [ProtoMember(5)]
    /// example: yyyy-MM-dd
    /// The content between <>.
    public string TimeStampPlaceholderPattern
    {
        get;
        private set;
    }

    [ProtoMember(6)]
    /// example ProgrammSonic_2017-03-22_Copy.psl
    /// The actual stamped content.
    public string CurrentStamp
    {
        get;
        private set;
    }

    [ProtoMember(7)]
    /// See SetCurrentTimeStamp to set this.
    public DateTime CurrentTimeStamp
    {
        get;
        private set;
    }

    #endregion

    #region Constructors and Destructors

    public StampedFileName()
    {
    }

    /// <summary>
    /// Computes the current stamp at once, so a new instance always has a file name ready.
    /// </summary>
    private StampedFileName(string template, string placeholder, string header, string trailer, string extension)
    {
        Template = template;
        TimeStampPlaceholderPattern = placeholder;

        _header = header;
        _trailer = trailer;
        _extension = extension;

        SetCurrentTimeStamp(DateTime.Now);
    }

    #endregion

    #region Public Methods and Operators

    public static bool TryCreateStampedFileName(string filename, out StampedFileName stampedFileName, out bool isPlaceholderValid)
    {
        stampedFileName = null;
        isPlaceholderValid = false;

        if(!string.IsNullOrWhiteSpace(filename))
        {
            try
            {
                string timestampPlaceholder = GetPlaceholder(filename, out int indexOfBracketStart, out int indexOfBracketEnd);

                if(!ValidatePlaceholder(timestampPlaceholder))
                {
                    return false;
                }

                isPlaceholderValid = true;

                string header = filename.Substring(0, indexOfBracketStart);

                string trailer;

                string extension;

                // Only the part after the placeholder is searched for the dot, so dots in the
                // header or inside the pattern are never taken as extension.
                int indexOfExtension = filename.LastIndexOf(".", filename.Length - 1, (filename.Length - (indexOfBracketEnd + 1)), StringComparison.Ordinal);

                if(indexOfExtension > indexOfBracketEnd)
                {
                    trailer = filename.Substring(indexOfBracketEnd + 1, indexOfExtension - (indexOfBracketEnd + 1));
                    extension = filename.Substring(indexOfExtension, filename.Length - indexOfExtension);
                }
                else
                {
                    trailer = filename.Substring(indexOfBracketEnd + 1, filename.Length - (indexOfBracketEnd + 1));
                    extension = string.Empty;
                }

                //validate the parts of the filename around the placeholder
                if(!string.IsNullOrWhiteSpace(header) && !ValidateFilename(header))
                {
                    return false;
                }

                if(!string.IsNullOrWhiteSpace(trailer) && !ValidateFilename(trailer))
                {
                    return false;
                }

                if(!string.IsNullOrWhiteSpace(extension) && !ValidateFilename(extension))
                {
                    return false;
                }

                stampedFileName = new StampedFileName(filename, timestampPlaceholder, header, trailer, extension);
            }
            catch
            {
                return false;
            }

            return true;
        }
        return false;
    }

    public static bool IsTimestampPlaceholderValid(string filename)
    {
        // Throws on a null file name, unlike TryCreateStampedFileName.
        string timestampPlaceholder = GetPlaceholder(filename, out int indexOfBracketStart, out int indexOfBracketEnd);
        return ValidatePlaceholder(timestampPlaceholder);
    }

    public void SetCurrentTimeStamp(DateTime timeStamp)
    {
        CurrentTimeStamp = timeStamp;
        // The placeholder is checked after the time stamp is stored, so a failing call still
        // changes CurrentTimeStamp.
        if (!ValidatePlaceholder(TimeStampPlaceholderPattern))
        {
            throw new ApplicationException("SetCurrentTimeStamp failed due to Placeholder ["+ TimeStampPlaceholderPattern + "] is invalid");
        }
        CurrentStamp = timeStamp.ToString(TimeStampPlaceholderPattern);
    }

    public string GetMainStampedFileName()
    {
        return _header + CurrentStamp + _trailer + _extension;
    }

    public string GetAlternateStampedFileName(string alternateExtension)
    {
        return _header + CurrentStamp + _trailer + alternateExtension;
    }

    /// <summary>
    /// Determines the minimum precision of the datetime place holder
    /// </summary>
    /// <returns></returns>
    public StampedFileNamePrecision GetTimestampPlaceHolderPrecision()
    {
        if (!ValidatePlaceholder(TimeStampPlaceholderPattern))
        {
            return StampedFileNamePrecision.None;
        }

        // Apply a date time format containing all the variables with a meaningful unique value.
        DateTime date = new DateTime(12,12,12,12,12,12,12);
        string dateText = date.ToString(TimeStampPlaceholderPattern, LantariaCultureInfo.CurrentCulture);

        DateTime parsedDate;
        try
        {
            // Try to parse the formatted timestamp. This will work if the format string contains all the necessary elements.
            // Otherwise it will fail.
            parsedDate = DateTime.ParseExact(dateText, TimeStampPlaceholderPattern, LantariaCultureInfo.CurrentCulture);
        }
        catch
        {
            return StampedFileNamePrecision.None;
        }

        // Analyze the parsed date from year to millisecond to find the first element not used in the timestamp placeholder.
        // An element not used in the placeholder gets a default value when parsing, which differs from 12.
        // An weekday is not available in the date members list.
        if (parsedDate.Year % 100 != 12)
        {
            return StampedFileNamePrecision.None;
        }
        if (parsedDate.Month != 12)
        {
            return StampedFileNamePrecision.Year;
        }
        if (parsedDate.Day != 12)
        {
            return StampedFileNamePrecision.Month;
        }
        if (parsedDate.Hour != 12)
        {
            return StampedFileNamePrecision.Day;
        }
        if (parsedDate.Minute != 12)
        {
            return StampedFileNamePrecision.Hour;
        }
        if (parsedDate.Second != 12)
        {
            return StampedFileNamePrecision.Minute;
        }
        if (parsedDate.Millisecond != 12)
        {
            return StampedFileNamePrecision.Second;
        }
        return StampedFileNamePrecision.Millisecond;
    }

    #endregion

    #region Methods

    private static bool ValidatePlaceholder(string placeholder)
    {
        if (string.IsNullOrWhiteSpace(placeholder))
        {
            return false;
        }

        // Test if the specified placeholder is valid
        string stampedTimestamp;
        try
        {
            var now = DateTime.Now;
            // Formatting with the current culture and time; a pattern that throws, or whose output
            // holds a character not allowed in file names, is rejected.
            stampedTimestamp = now.ToString(placeholder);
        }
        catch
        {
            return false;
        }

        // Scan the formatted time stamp to detect some illegal char strings
        foreach (char c in Path.GetInvalidFileNameChars())
        {
            if (stampedTimestamp.Contains(c))
            {
                return false;
            }
        }

        return true;
    }

    private static bool ValidateFilename(string filename)
    {
        // Matches any single invalid file name character.
        var reg = new Regex("[" + Regex.Escape(new string(Path.GetInvalidFileNameChars())) + "]");
        if (string.IsNullOrWhiteSpace(filename) || reg.IsMatch(filename))
        {
            return false;
        }

        try
        {
            // Called only to detect a path that is too long.
            Path.GetDirectoryName(filename);
        }
        catch (PathTooLongException)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Extracts the timestamp placeholder.
    /// </summary>
    /// <param name="filename"></param>
    /// <param name="indexOfBracketStart"></param>
    /// <param name="indexOfBracketEnd"></param>
    /// <returns>Null if placeholder <> was not found. The content between the <> otherwise.</returns>
    private static string GetPlaceholder(string filename, out int indexOfBracketStart, out int indexOfBracketEnd)
    {
        indexOfBracketStart = filename.IndexOf('<');
        if (indexOfBracketStart < 0)
        {
            indexOfBracketEnd = -1;
            return null;
        }

        // Searches for the closing bracket only after the opening one.
        indexOfBracketEnd = filename.IndexOf('>', indexOfBracketStart);
        if (indexOfBracketEnd < 0)
        {
            // The second bracket was not found.
            return null;
        }

        return filename.Substring(indexOfBracketStart + 1, indexOfBracketEnd - indexOfBracketStart - 1);
    }

    #endregion
}
