using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Aethon.IO;
using ch.AlraBex.Lantaria.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010;
using Rebex.IO.Compression;

namespace ch.AlraBex.Lantaria.Client.Winform;

using Resources = ch.AlraBex.Lantaria.Client.Winform.Properties.Resources;

public class UIProjectManager
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(UIProjectManager));

    private DocumentManager? _documentManager;
    private readonly BarManager? _barManger;
    private readonly Dictionary<Guid, object> _guiObjects;
    private readonly ProjectManager? _projectManager;

    private const string LAYOUTS_DOCUMENT_PROJECT_FILENAME = @"\Content\documentLayoutsProject.xml";
    private const string LAYOUTS_BAR_PROJECT_FILENAME = @"\Content\barLayoutsProject.xml";
    private const string ADDITIONAL_DOCUMENT_MANAGER_LAYOUTS_FILENAME_FINAL = @"\Content\documentManagerLayout_{0}.xml";

    private const string GUI_PROJECT_FILENAME = @"\Content\guiProject.xml";

    private const string XML_ELEMENT_GUI_OBJECTS = "Objects";

    private const string XML_ELEMENT_GUI_OBJECTS_ITEM = "Item";

    private const string XML_ATTRIBUTE_GUI_OBJECT_KEY = "Key";

    private const string XML_ATTRIBUTE_GUI_OBJECT_TYPE = "Type";

    private const string CORE_PROJECT_BACKUP_FILENAME_SUFFIX = " (backup)";

    private const string DOCUMENT_EXTENSION = "vmz";

    /// <summary>
    ///     Constructor
    /// </summary>
    public UIProjectManager(DocumentManager documentManager, BarManager barManager, ProjectManager projectManager)
    {
        _guiObjects = new Dictionary<Guid, object>();
        _projectManager = projectManager ?? throw new ArgumentNullException(nameof(projectManager));
        _documentManager = documentManager ?? throw new ArgumentNullException(nameof(documentManager));
        _barManger = barManager ?? throw new ArgumentNullException(nameof(barManager));
    }

    /// <summary>
    ///     Constructor used by unittest
    /// </summary>
    public UIProjectManager(ProjectManager projectManager)
    {
        _guiObjects = new Dictionary<Guid, object>();
        _projectManager = projectManager;
    }

    #region Fields(Properties)

    /// <summary>
    ///     Get current filename
    /// </summary>
    public string? FileName => _projectManager.FileName;

    /// <summary>
    ///     Gets if project has opened
    /// </summary>
    public bool ProjectOpened => _projectManager.ProjectOpened;

    /// <summary>
    ///     Gets if project has opened Readonly stas
    /// </summary>
    public bool ReadOnly => _projectManager.ReadOnly;

    /// <summary>
    ///     Gets if project file saved not
    /// </summary>
    public bool Saved => _projectManager.Saved;

    #endregion

    /// <summary>
    ///     Update additional ui managers
    /// </summary>
    /// <param name="newDocumentManager"></param>
    public void SwitchView(DocumentManager newDocumentManager)
    {
        _documentManager = newDocumentManager;
    }

    /// <summary>
    ///     Saves additional UI layouts objects of the project.
    /// </summary>
    public void SaveUI()
    {
        //save UI related layouts and guiObjects
        _projectManager.SaveStreamToPackage(SaveBarLayouts, LAYOUTS_BAR_PROJECT_FILENAME);
        _projectManager.SaveStreamToPackage(SaveDocumentLayouts, LAYOUTS_DOCUMENT_PROJECT_FILENAME);
        _projectManager.SaveStreamToPackage(SaveGuiObjects, GUI_PROJECT_FILENAME);
    }

    public void SaveAdditionalDocumentManagerLayout(Guid id, DocumentManager documentManager)
    {
        using (SmallBlockMemoryStream memoryStream = new SmallBlockMemoryStream())
        {
            documentManager.View.SaveLayoutToStream(memoryStream, false);
            memoryStream.Position = 0;

            //copy from memory stream to Package archive
            _projectManager.Archive.AddFile(memoryStream, string.Format(ADDITIONAL_DOCUMENT_MANAGER_LAYOUTS_FILENAME_FINAL, id));
        }
    }

    /// <summary>
    ///     Loads additional UI layouts objects of the project.
    /// </summary>
    public void LoadAdditionalDocumentManagerLayout(Guid id, DocumentManager documentManager)
    {
        StringBuilder nonCriticalError = new StringBuilder();
        RestoreLayoutGeneric(_projectManager.Archive, nonCriticalError, string.Format(ADDITIONAL_DOCUMENT_MANAGER_LAYOUTS_FILENAME_FINAL, id), s => documentManager.View.RestoreLayoutFromStream(s, false), false,
            "Opening additional document layout failed");

        if (nonCriticalError.Length > 0)
        {
            _logger.Error(nonCriticalError.ToString());
        }
    }

    /// <summary>
    ///     Tries to get a GUI object
    /// </summary>
    /// <typeparam name="T">type of the object</typeparam>
    /// <param name="key">key of the desired gui object</param>
    /// <param name="guiObject">the requested gui object</param>
    /// <returns><code>true</code> if gui object found and type ok / <code>false</code> otherwise</returns>
    public bool TryGetGuiObject<T>(Guid key, out T guiObject)
    {
        if (_guiObjects.TryGetValue(key, out var value))
        {
            try
            {
                guiObject = (T)value;
                return true;
            }
            catch (InvalidCastException)
            {
                guiObject = default;
                return false;
            }
        }

        guiObject = default;
        return false;
    }

    /// <summary>
    ///     Set a GUI object
    /// </summary>
    /// <param name="key">to store with</param>
    /// <param name="obj">object</param>
    public void SetGuiObject(Guid key, object obj)
    {
        _guiObjects[key] = obj;
    }

    public void Close()
    {
        _projectManager.Close();
    }

    public void CreateNew()
    {
        _projectManager.CreateNew();
    }

    public string CreateReadOnlyCopy(string fileName)
    {
        return _projectManager.CreateReadOnlyCopy(fileName);
    }

    /// <summary>
    ///     Releases the resources of the project manager.
    /// </summary>
    public void Dispose()
    {
        _projectManager.Dispose();
    }

    /// <summary>
    ///     Saves the project under the specified file name.
    /// </summary>
    public void SaveAs(string saveFileName)
    {
        _projectManager.SaveAs(saveFileName);
        SaveUI();
    }

    public void Save()
    {
        _projectManager.Save();
        SaveUI();
    }

    public static bool IsReadOnly(string fileName)
    {
        return ProjectManager.IsReadOnly(fileName);
    }

    public void CreateNew(string projectName)
    {
        _projectManager.CreateNew(projectName);
    }

    #region Implementation

    private static bool CreateProjectBackup(string fileName)
    {
        return TryCreateBackupFile(fileName, Resources.DIALOG_FILTER_VMZ, DOCUMENT_EXTENSION);
    }

    /// <summary>
    ///     Tries to create a backup of the file.
    /// </summary>
    private static bool TryCreateBackupFile(string fileName, string dialogFilter, string dialogDefaultExt, string dialogInitialDirectory = null)
    {
        if (!string.IsNullOrEmpty(fileName))
        {
            string displayFileName = Path.GetFileName(fileName);
            string extension = Path.GetExtension(fileName);

            if (!string.IsNullOrEmpty(displayFileName) && !string.IsNullOrEmpty(extension))
            {
                try
                {
                    //Add " (backup)" as prefix to original file name, before original file extension. Then open save dialog with new file name, where user can change this file name  and target directory.
                    string displayBackupFileName = displayFileName.Insert(displayFileName.IndexOf(extension, StringComparison.Ordinal), CORE_PROJECT_BACKUP_FILENAME_SUFFIX);

                    if (!string.IsNullOrEmpty(displayBackupFileName))
                    {
                        using (SaveFileDialog dialog = new SaveFileDialog
                               {
                                   Filter = dialogFilter,
                                   AddExtension = true,
                                   DefaultExt = dialogDefaultExt,
                                   FileName = displayBackupFileName
                               })
                        {
                            if (!string.IsNullOrWhiteSpace(dialogInitialDirectory))
                            {
                                dialog.InitialDirectory = dialogInitialDirectory;
                            }

                            if (dialog.ShowDialog() != DialogResult.OK)
                            {
                                return false;
                            }

                            ProjectManager.CreateBackupFile(fileName, dialog.FileName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, $"{Resources.ERROR_BACKUP_FAILED} '{displayFileName}'. {Resources.MBOX_APP_CONTINUE}");
                }
            }
        }

        return true;
    }

    /// <summary>
    ///     Updates the version of the file.
    /// </summary>
    public bool UpdateVersion(string fileName, string originalFileName = null)
    {
        try
        {
            if (_projectManager.ZipFileVersionManager != null)
            {
                bool isExpectedVersion;

                using (ZipArchive zipArchive = new ZipArchive(fileName, ArchiveOpenMode.Open))
                {
                    isExpectedVersion = _projectManager.ZipFileVersionManager.IsExpectedVersion(zipArchive, ProjectManager.VERSIONS_FILENAME);
                }

                //check if the project is not the same version as this client
                if (isExpectedVersion == false)
                {
                    DialogResult answer = LantariaMessageBox.ShowQuestionYesNoCancel(Properties.Resources.UpdateProjectVersion);

                    if (answer == DialogResult.Cancel)
                    {
                        return false;
                    }

                    if (answer == DialogResult.Yes)
                    {
                        //create backup here as now we are sure version differ
                        if (CreateProjectBackup(originalFileName ?? fileName) == false)
                        {
                            return false;
                        }

                        _projectManager.ConvertProject(fileName);
                    }
                    else if (answer == DialogResult.No)
                    {
                        _projectManager.ConvertProject(fileName);
                    }
                }
            }
        }
        catch (IOException)
        {
            throw;
        }
        catch (FileFormatException)
        {
            throw;
        }
        catch (InvalidVersionException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw new FileFormatException(Resources.ERROR_CANNOT_CHECK_PROJECT_VERSION, ex);
        }

        return true;
    }

    /// <summary>
    ///     Tries to open a project.
    /// </summary>
    public bool TryOpen(string fileName, StringBuilder nonCriticalError)
    {
        if (_projectManager.TryOpen(fileName, nonCriticalError))
        {
            if (_barManger != null)
            {
                RestoreLayoutGeneric(_projectManager.Archive, nonCriticalError, LAYOUTS_BAR_PROJECT_FILENAME, s => _barManger.RestoreLayoutFromStream(s), false, Resources.ERROR_READ_PROJECT_LAYOUT);
            }

            try
            {
                if (ArchiveHelper.TryExtractFile(_projectManager.Archive, GUI_PROJECT_FILENAME, out Stream stream))
                {
                    RestoreGuiObjects(stream);
                    stream.Dispose();
                }
                else
                {
                    _logger.Error(Resources.ERROR_READ_PROJECT_GUI_OBJECTS);
                }
            }
            catch (Exception ex)
            {
                nonCriticalError.AppendLine(ex.Message);
            }

            if (_documentManager != null)
            {
                RestoreLayoutGeneric(_projectManager.Archive, nonCriticalError, LAYOUTS_DOCUMENT_PROJECT_FILENAME, s => _documentManager.View.RestoreLayoutFromStream(s, false), false, Resources.ERROR_READ_PROJECT_DOCUMENT_LAYOUT);
            }

            return true;
        }

        return false;
    }

    /// <summary>
    ///     Saves the bar layouts.
    /// </summary>
    /// <param name="stream">The stream to save the bar layout to.</param>
    private void SaveBarLayouts(Stream stream)
    {
        _barManger?.SaveLayoutToStream(stream);
    }

    /// <summary>
    ///     Saves the document layouts.
    /// </summary>
    /// <param name="stream"></param>
    private void SaveDocumentLayouts(Stream stream)
    {
        _documentManager?.View.SaveLayoutToStream(stream, false);
    }

    /// <summary>
    ///     Restores the layout generic.
    /// </summary>
    /// <param name="package">The package.</param>
    /// <param name="nonCriticalError">The non critical error.</param>
    /// <param name="zipFileName">Name of layout file in the zip archive</param>
    /// <param name="restoreMethod">The restore method.</param>
    /// <param name="mustRestore">if set to <c>true</c> then raise an exception if the layout could not be restored</param>
    public static void RestoreLayoutGeneric(ZipArchive package, StringBuilder nonCriticalError, string zipFileName, Action<Stream> restoreMethod, bool mustRestore, string errorMessage)
    {
        // Create sequential buffered stream and restore the layout from the stream.
        try
        {
            if (ArchiveHelper.TryExtractFile(package, zipFileName, out Stream stream))
            {
                stream.Seek(0, SeekOrigin.Begin);
                restoreMethod(stream); //read and restore layout

                stream.Dispose();
            }
            else if (mustRestore)
            {
                throw new FileFormatException(errorMessage);
            }
        }
        catch (Exception ex)
        {
            nonCriticalError.AppendLine(ex.Message);
        }
    }

    /// <summary>
    ///     Save GUI object for the project.
    /// </summary>
    private void SaveGuiObjects(Stream stream)
    {
        XmlWriterSettings xmlWriterSettings = new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true };
        using XmlWriter xmlWriter = XmlWriter.Create(stream, xmlWriterSettings);
        xmlWriter.WriteStartDocument();
        xmlWriter.WriteStartElement(XML_ELEMENT_GUI_OBJECTS);

        foreach (KeyValuePair<Guid, object> guiObject in _guiObjects)
        {
            xmlWriter.WriteStartElement(XML_ELEMENT_GUI_OBJECTS_ITEM);
            xmlWriter.WriteAttributeString(XML_ATTRIBUTE_GUI_OBJECT_KEY, guiObject.Key.ToString());
            xmlWriter.WriteAttributeString(XML_ATTRIBUTE_GUI_OBJECT_TYPE, guiObject.Value.GetType().GetAssemblyQualifiedNameWithoutVersionAndCulture());

            System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(guiObject.Value.GetType());
            xmlSerializer.Serialize(xmlWriter, guiObject.Value);
            xmlWriter.WriteEndElement();
        }

        xmlWriter.WriteEndElement();
        xmlWriter.WriteEndDocument();
        xmlWriter.Close();
    }

    /// <summary>
    ///     Restores the GUI objects.
    /// </summary>
    private void RestoreGuiObjects(Stream stream)
    {
        using (XmlReader xmlReader = XmlReader.Create(stream))
        {
            while (xmlReader.Read())
            {
                if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == XML_ELEMENT_GUI_OBJECTS)
                {
                    using (XmlReader subtree = xmlReader.ReadSubtree())
                    {
                        while (subtree.Read())
                        {
                            if (subtree.NodeType == XmlNodeType.Element && subtree.LocalName.Equals(XML_ELEMENT_GUI_OBJECTS_ITEM))
                            {
                                try
                                {
                                    DeserializeGuiObject(subtree);
                                }
                                catch (Exception ex)
                                {
                                    _logger.Error(ex, Resources.ERROR_READ_PROJECT_GUI_OBJECTS);
                                }
                            }
                        }
                    }
                }
            }

            xmlReader.Close();
        }
    }

    /// <summary>
    ///     Attempts to desrialize a GUI object.
    /// </summary>
    /// <param name="reader"></param>
    private void DeserializeGuiObject(XmlReader reader)
    {
        string keyText = reader.GetAttribute(XML_ATTRIBUTE_GUI_OBJECT_KEY);

        if (string.IsNullOrEmpty(keyText))
        {
            _logger.Warning(Resources.ERROR_READ_PROJECT_GUI_OBJECT_KEY);
            return;
        }

        Guid key = new Guid(keyText);

        string typeInfo = reader.GetAttribute(XML_ATTRIBUTE_GUI_OBJECT_TYPE);

        if (string.IsNullOrEmpty(typeInfo))
        {
            _logger.Warning(Resources.ERROR_READ_PROJECT_GUI_OBJECT_TYPE);
            return;
        }

        Type type = null;

        try
        {
            type = Type.GetType(typeInfo);
        }
        catch (Exception)
        {
            //split type info into string array and match the version
            string[] typeInfos = typeInfo.Split(',');

            if (typeInfos.Length >= 2)
            {
                //now find the type in our own assembly
                type = AppDomain.CurrentDomain.GetAssemblies()
                    .FirstOrDefault(a => a.IsDynamic == false && a.GetName().Name == typeInfos[1].Trim())?.GetType(typeInfos[0].Trim());
            }

            //replace exception not found if above fails
            if (type == null)
            {
                throw;
            }
        }

        // Only the programs' own GUI state types and plain values are read back.
        if (type == null || !(type.IsPrimitive || type.FullName.StartsWith("ch.AlraBex.Lantaria.", StringComparison.Ordinal)))
        {
            _logger.Warning(Resources.ERROR_READ_PROJECT_GUI_OBJECT_TYPE_COULD_NOT_BE_FOUND, typeInfo);
            return;
        }

        using (XmlReader subtree = reader.ReadSubtree())
        {
            while (subtree.Read())
            {
                if (subtree.NodeType.Equals(XmlNodeType.Element) && subtree.LocalName.Equals(XML_ELEMENT_GUI_OBJECTS_ITEM) == false)
                {
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(type);

                    var o = serializer.Deserialize(subtree);

                    _guiObjects.Add(key, o);
                    return;
                }
            }
        }
    }

    #endregion
}
