namespace ch.AlraBex.Lantaria.Controls;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using static StringTable;

/// <summary>
/// Class that extends an simple ButtonEdit in order to browser for a file or set of files.
/// </summary>
public class FileBrowserButtonEdit : ButtonEdit
{
    #region Public Events

    /// <summary>
    /// Generated when the filename entered belongs NOT to a existing file.
    /// </summary>
    public event EventHandler<EventArgs<string>> InvalidFileName;

    /// <summary>
    /// Generated after a filename has been successfully enter reaching a valid file .
    /// </summary>
    public event EventHandler ValidFileName;

    #endregion Public Events

    #region Public Properties

    /// <summary>
    /// Determine if openfile dialog allow select only one file or multiple one.
    /// </summary>
    public bool Multiselect
    {
        get => m_fileDialog.Multiselect;
        set => m_fileDialog.Multiselect = value;
    }

    /// <summary>
    /// Type filename filters available for selection file dialog
    /// </summary>
    public string Filter
    {
        get => m_fileDialog.Filter;
        set => m_fileDialog.Filter = value;
    }

    /// <summary>
    /// Determine if the file dialog accepts only valid file names.
    /// </summary>
    public bool ValidateNames
    {
        get => m_fileDialog.ValidateNames;
        set => m_fileDialog.ValidateNames = value;
    }

    /// <summary>
    /// Returns filename selected if the Multiselect property is set to false.
    /// </summary>
    public string SelectedFilename
    {
        // Always null while Multiselect is on, whatever the text holds.
        get
        {
            if (!Multiselect)
                // SingleSelect
                foreach (var filename in GetSplittedFilenames())
                    return Path.GetFileName(filename);

            return null;
        }
    }

    /// <summary>
    /// Returns location folder where the filename selection has been taken place
    /// </summary>
    public string SelectedLocation
    {
        get
        {
            if (!Multiselect)
                // SingleSelect
                foreach (var filename in GetSplittedFilenames())
                    return Path.GetDirectoryName(filename);

            return null;
        }
    }

    #endregion Public Properties

    #region Constructors

    /// <summary>
    /// Initalizes a new instance of <see cref="FileBrowserButtonEdit"/>
    /// </summary>
    public FileBrowserButtonEdit()
    {
        this.m_fileDialog = new OpenFileDialog
        {
            InitialDirectory = LantariaEnvironment.Instance.GetFolderPath(
                LantariaEnvironment.SpecialFolder.FilterOptions,
                Get(21737)
            )
        };

        ButtonClick +=
            this.OnButtonEditSelectButtonClick;
        DoubleClick +=
            this.OnButtonEditSelectDoubleClick;
    }

    #endregion Constructors

    #region Public Methods

    /// <summary>
    /// Validates if string property has canceled any validation in case to have any invalid value typed
    /// in text edit.
    /// </summary>
    /// <returns>true if currently content is valid filename </returns>
    public bool OnValidated()
    {
        FileErrorType fileErrorType;
        var validationFileNames = new List<Tuple<string, FileErrorType>>();
        // With Multiselect every parsed name is checked; otherwise the whole text is taken as one
        // path.
        if (Multiselect)
        {
            foreach (var fileName in GetSplittedFilenames())
                if (!IsValidFile(fileName, out fileErrorType))
                    validationFileNames.Add(
                        new Tuple<string, FileErrorType>(
                            fileName,
                            fileErrorType
                        )
                    );
        }
        else if (!IsValidFile(Text, out fileErrorType))
        {
            validationFileNames.Add(
                new Tuple<string, FileErrorType>(Text, fileErrorType)
            );
        }

        // Any single failing name makes the whole content invalid and suppresses ValidFileName.
        if (validationFileNames.Any())
        {
            this.NotifyFileValidationError(validationFileNames);
            return false;
        }
        else
        {
            this.NotifyFileValidation();
            return true;
        }
    }

    /// <summary>
    /// Returns Enumeration of filenames typed
    /// </summary>
    public string[] GetFileNameStringList()
    {
        // Unlike GetSplittedFilenames, this trims surrounding quotes once and splits on a fixed
        // separator, dropping empty entries.
        var listString = Text.Trim();
        listString = PathEx.SanitizeFolderPath(listString, Multiselect);
        if (listString.StartsWith(Get(21707)) && listString.EndsWith(Get(21707)))
            listString = listString.Trim('"');
        return listString.Split(
            new[] { Get(21709) },
            StringSplitOptions.RemoveEmptyEntries
        );
    }

    #endregion Public Methods

    #region Private Fields

    private readonly OpenFileDialog m_fileDialog;

    #endregion Private Fields

    #region Private Methods

    private void ShowOpenFileDialog()
    {
        if (!string.IsNullOrWhiteSpace(Text))
        {
            // The dialog opens in the folder of the first typed file when that folder exists,
            // otherwise in the last used directory.
            var filename = GetSplittedFilenames().FirstOrDefault();
            if (filename != null && Directory.Exists(Path.GetDirectoryName(filename)))
                this.m_fileDialog.InitialDirectory = Path.GetDirectoryName(filename);
        }

        if (this.m_fileDialog.ShowDialog() == DialogResult.OK)
            Text = Multiselect
                ? ConvertFileNameListToString(this.m_fileDialog.FileNames)
                : this.m_fileDialog.FileName;
    }

    /// <summary>
    /// Returns a string that represents the filenames received.
    /// </summary>
    /// <param name="fileNames"></param>
    /// <returns></returns>
    private static string ConvertFileNameListToString(IEnumerable<string> fileNames)
    {
        // Zero or one file is returned unquoted; null for an empty list.
        if (fileNames.Count() <= 1)
            return fileNames.FirstOrDefault();

        return Get(21681)
+ string.Join(
                Get(21683),
          fileNames
            ) +
         Get(21681);
    }

    /// <summary>
    /// Single-selection callers take only the first element, so SelectedFilename and
    /// SelectedLocation see the first parsed name even if several are typed.
    /// </summary>
    private IEnumerable<string> GetSplittedFilenames()
    {
        // Trailing and ending white spaces are not relevant to parse filename string
        var listString = Regex.Replace(Text, Get(21687), "");

        // ending quotes " generates a empty filename
        listString = Regex.Replace(listString, Get(21695), "");

        var regexSplitWhiteSpaces = new Regex(Get(21671
));
        return regexSplitWhiteSpaces.Split(listString);
    }

    /// <summary>
    /// Returns an empty string for a null or empty list.
    /// </summary>
    private static string GetFlatListString(
        ICollection<string> listString,
        bool hasEscape = false
    )
    {
        if (listString == null || listString.Count == 0)
            return string.Empty;
        var result = string.Empty;

        foreach (var s in listString)
            if (hasEscape)
                result += Get(21677)
+ s + Get(21678);
            else
                result += s + Get(21648);
        return result.TrimEnd(Get(21648));
    }

    /// <summary>
    /// Whitespace-only names are reported as empty before any disk access; existence is checked
    /// with File.Exists, so a directory path fails.
    /// </summary>
    private static bool IsValidFile(string filename, out FileErrorType fileErrorType)
    {
        fileErrorType = FileErrorType.None;
        if (string.IsNullOrWhiteSpace(filename))
        {
            fileErrorType = FileErrorType.EmptyFileName;
            return false;
        }

        if (!File.Exists(filename))
        {
            fileErrorType = FileErrorType.FileNotExists;
            return false;
        }

        return true;
    }

    private void NotifyFileValidation() =>
        this.ValidFileName?.Invoke(this, EventArgs.Empty);

    private void NotifyFileValidationError(List<Tuple<string, FileErrorType>> fileNameErrorList)
    {
        if (fileNameErrorList == null) throw new ArgumentNullException(Get(22142)
);

        // Errors are grouped so one InvalidFileName event is raised per error type, in enum order,
        // listing all names of that type.
        foreach (FileErrorType errorType in Enum.GetValues(typeof(FileErrorType)))
        {
            var listFilenameByErrorType = fileNameErrorList
                .Where(s => s.Item2 == errorType)
                .Select(d => d.Item1)
                .ToList();

            if (listFilenameByErrorType.Any())
                this.NotifyFileError(listFilenameByErrorType, errorType);
        }
    }

    private void NotifyFileError(ICollection<string> listFileNotExists, FileErrorType fileErrorType)
    {
        if (listFileNotExists == null || listFileNotExists.Count == 0)
            return;

        // None marks a valid file and never produces a message.
        if (fileErrorType == FileErrorType.None)
            return;

        var errorMsg = string.Empty;
        // The singular message is used only when exactly one name was typed; otherwise the failing
        // names are appended to the plural message.
        var fileNameCount = GetSplittedFilenames().Count();
        switch (fileErrorType)
        {
            case FileErrorType.InvalidFileName:
                errorMsg =
                    fileNameCount == 1
                        ? Winform.Properties.Resources.Error_InvalidFileName
                        : Winform.Properties.Resources.Error_InvalidFileNames +
                          Get(16476)
+ GetFlatListString(listFileNotExists, true);
                break;

            case FileErrorType.FileNotExists:
                errorMsg =
                    fileNameCount == 1
                        ? Winform.Properties.Resources.Error_FileNotExists
                        : Winform.Properties.Resources.Error_FilesNotExist +
                          Get(16476)
+ GetFlatListString(listFileNotExists, true);
                break;

            // Empty names reuse the invalid names text when several names are present.
            case FileErrorType.EmptyFileName:
                errorMsg =
                    fileNameCount == 1
                        ? Winform.Properties.Resources.Error_EmptyFileName
                        : Winform.Properties.Resources.Error_InvalidFileNames +
                          Get(16476)
+ GetFlatListString(listFileNotExists, true);
                break;

            default:
                throw new ArgumentOutOfRangeException(
                    Get(17405)
                );
        }

        this.InvalidFileName?.Invoke(
            this,
            new EventArgs<string>(errorMsg)
        );
    }

    private void OnButtonEditSelectButtonClick(
        object sender,
        ButtonPressedEventArgs e
    ) =>
        this.ShowOpenFileDialog();

    private void OnButtonEditSelectDoubleClick(object sender, EventArgs e) =>
        this.ShowOpenFileDialog();

    #endregion Private Methods
}
