using System.Text;
using ch.AlraBex.Lantaria.DataManagement.Properties;

namespace ch.AlraBex.Lantaria.DataManagement;

/// <summary>
/// Buffers the copy-job log and writes it to a file in one go when disposed.
/// </summary>
public class DataRepositoryJobLog : IDisposable
{
    /// <summary>
    /// The logger is named after DataTypeIdentifier, not this class.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(DataTypeIdentifier).Name);
    private readonly string m_fileName;
    private readonly bool m_appendToFileIfFileExists;
    
    /// <summary>
    ///     All text is stored in memory until the entire job is finished (successfully or not)
    /// </summary>
    private readonly StringBuilder m_stringBuilder = new();

    public DataRepositoryJobLog(string fileName, bool appendToFileIfFileExists = false)
    {
        m_fileName = fileName;
        m_appendToFileIfFileExists = appendToFileIfFileExists;
        
        if (!m_appendToFileIfFileExists)
        {
            // Without append, the old file is deleted up front so the final write starts a fresh
            // file.
            FileEx.SafeDelete(m_fileName, 10000);
        }
    }

    public void AppendLine(string text, bool displayDateAndProgressionPercentage = false, int progressionPercentage = 0)
    {
        //We want the log info to be identical at machine-level and at professional-level
        //for that reason we need to round down to the wanted DateTime precision (10000000 = seconds)
        var date = LantariaEnvironment.Instance.Now;
        // Truncates to whole seconds, e.g. 12:00:05.734 becomes 12:00:05, so timestamps match
        // across levels.
        date = date.AddTicks(-(date.Ticks % TimeSpan.TicksPerSecond));
        m_stringBuilder.AppendLine(displayDateAndProgressionPercentage
            ? string.Format(Properties.Resources.CopyJobFile_Date_Percentage_Log, date.ToLocalTime().TimeOfDay, progressionPercentage, text)
            : text);
    }

    //This is to be called when the job gets disposed, so we can dump the buffer in one go
    public void Dispose()
    {
        try
        {
            // Any I/O failure is logged and swallowed, so disposing never throws and the buffered
            // text is lost.
            using var stream = new StreamWriter(m_fileName, m_appendToFileIfFileExists, Encoding.UTF8);
            stream.Write(m_stringBuilder.ToString());
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Could not write Job File! Output: {0}", Array.Empty<object>());
        }
    }
}
