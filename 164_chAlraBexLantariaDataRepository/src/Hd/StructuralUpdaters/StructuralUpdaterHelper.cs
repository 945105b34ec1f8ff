/*
 * Builds the path of the variable-size companion of a data file, an events file or an analysis
 * parameter file by splitting the file name and placing a marker in it, then asks the repository's
 * file archive whether that path exists. The three methods differ in separator and marker
 * placement. Each sets the out path even when the archive lacks the file.
 */
using System;
using System.IO;
using System.Text;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;

public static class StructuralUpdaterHelper
{
    #region Methods that were moved from Persistence executable (LANTARIA Data Access object, Date 04.11.2013) to hd solution executable (Hd solution, Date 04.28.2015) 

    /// <summary>
    /// Example: "A_B_C_D_E" in directory "Dir" gives "Dir/A_B_C_" + DataVariableSizeFilePart +
    /// "_D_E"; the marker is inserted after the third part.
    /// </summary>
    public static bool TryFindDataFileVariableSizePart(IHdDataRepository dataRepository, string directory, string fileName, out string variableSizeFilePath)
    {
        // Empty entries are dropped, so "A__B" splits like "A_B"; a name with fewer than three
        // parts makes the indexing below throw IndexOutOfRangeException.
        var fileNameParts = fileName.Split(new string[]{"_"}, StringSplitOptions.RemoveEmptyEntries);

        var variableSizePathStringBuilder = new StringBuilder();

        variableSizePathStringBuilder.Append(directory);
        variableSizePathStringBuilder.Append("/");

        variableSizePathStringBuilder.Append(fileNameParts[0]);
        variableSizePathStringBuilder.Append("_");
        variableSizePathStringBuilder.Append(fileNameParts[1]);
        variableSizePathStringBuilder.Append("_");
        variableSizePathStringBuilder.Append(fileNameParts[2]);
        variableSizePathStringBuilder.Append("_");
        variableSizePathStringBuilder.Append(HdConstants.DataVariableSizeFilePart);
        variableSizePathStringBuilder.Append("_");
            
        // Parts from the fourth on are rejoined with underscores and no trailing separator; with
        // exactly three parts the path ends in the marker followed by an underscore.
        for (int i = 3; i < fileNameParts.Length; i++)
        {
            variableSizePathStringBuilder.Append(fileNameParts[i]);

            if (i < fileNameParts.Length - 1)
            {
                variableSizePathStringBuilder.Append("_");
            }
        }
            
        variableSizeFilePath = variableSizePathStringBuilder.ToString();

        return dataRepository.FilesArchive.ContainsFile(variableSizeFilePath);
    }

    /// <summary>
    /// Example: "X.Y.Z.bin" in "Dir" gives "Dir/X.Y." + EventsVariableSizeFilePart + ".bin"; at
    /// least three dot-separated parts are needed, since the loop starts after the third.
    /// </summary>
    public static bool TryFindEventFileVariableSizePart(IHdDataRepository dataRepository, string directory, string fileName, out string variableSizeFilePath)
    {          

        var fileNameParts = fileName.Split(new string[]{"."}, StringSplitOptions.RemoveEmptyEntries);

        var variableSizePathStringBuilder = new StringBuilder();

        variableSizePathStringBuilder.Append(directory);
        variableSizePathStringBuilder.Append("/");

        variableSizePathStringBuilder.Append(fileNameParts[0]);
        variableSizePathStringBuilder.Append(".");
        variableSizePathStringBuilder.Append(fileNameParts[1]);
        variableSizePathStringBuilder.Append(".");
        variableSizePathStringBuilder.Append(HdConstants.EventsVariableSizeFilePart);
        variableSizePathStringBuilder.Append(".");
            
        // Starting at index 3 skips the third part, so the marker replaces it rather than being
        // inserted before it.
        for (int i = 3; i < fileNameParts.Length; i++)
        {
            variableSizePathStringBuilder.Append(fileNameParts[i]);

            if (i < fileNameParts.Length - 1)
            {
                variableSizePathStringBuilder.Append(".");
            }
        }
            
        variableSizeFilePath = variableSizePathStringBuilder.ToString();

        return dataRepository.FilesArchive.ContainsFile(variableSizeFilePath);
    }

    /// <summary>
    /// Example: "P-Q-R.xml" in "Dir" gives "Dir/P-Q_ANALYSIS_PARAMETER_SET.bin"; the extension and
    /// any parts after the second are dropped, and fewer than two parts throw
    /// IndexOutOfRangeException.
    /// </summary>
    public static bool TryFindAnalysisParameterFileVariableSizePart(IHdDataRepository dataRepository, string directory, string fileName, out string variableSizeFilePath)
    {
        var fileNameParts = Path.GetFileNameWithoutExtension(fileName)?.Split(new string[]{"-"}, StringSplitOptions.RemoveEmptyEntries);
            
        // Path.GetFileNameWithoutExtension returns null only for a null name, so a null fileName
        // ends here with InvalidOperationException.
        if (fileNameParts is null)
            throw new InvalidOperationException();

        var variableSizePathStringBuilder = new StringBuilder();

        variableSizePathStringBuilder.Append(directory);
        variableSizePathStringBuilder.Append("/");

        variableSizePathStringBuilder.Append(fileNameParts[0]);
        variableSizePathStringBuilder.Append("-");
        variableSizePathStringBuilder.Append(fileNameParts[1]);
        variableSizePathStringBuilder.Append("_ANALYSIS_PARAMETER_SET.bin");
            
        variableSizeFilePath = variableSizePathStringBuilder.ToString();

        return dataRepository.FilesArchive.ContainsFile(variableSizeFilePath);
    }

    #endregion
}
