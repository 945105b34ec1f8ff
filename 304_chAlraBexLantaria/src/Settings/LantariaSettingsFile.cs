/*
 * Stores named settings as an XML document on disk, with a second copy saved beside it that is
 * read when the main file cannot be loaded. Setting names use dots for nesting. WriteProperties
 * turns them into nested elements through Write and RetriveChildNode, and ReadProperties follows
 * the same nesting through ReadNode before converting each stored string back to a typed value.
 * Both paths start from SafeLoadProperties, so a write merges into what the file already holds.
 * The path is either built from user and application scope or given directly, and in the second
 * case no backup copy is read or written.
 */
namespace ch.AlraBex.Lantaria.Settings;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Convert;



/// <summary>
/// File storage for settings using XML files as backup storage, with an additional backup copy of each file.
/// </summary>
internal class LantariaSettingsFile
{
    private const string GLOBAL_FILENAME    = @"Global";

    private const string CLIENT_FILENAME    = @"Clients";

    private const string FILE_EXTENSION     = @".xmssettings";

    private const string BACKUP_FILE_EXTENSION     = @".xmssetback";

    private readonly string m_fileName;

    /// <summary>
    /// Null when the object is built from a plain file name. SafeSaveProperties checks for this
    /// before writing the copy, and File.Exists returns false for null, so the backup is never
    /// loaded either.
    /// </summary>
    private readonly string m_backupFileName;

    private readonly string m_applicationName;

    public LantariaSettingsFile(LantariaSettingUserScope userScope, LantariaSettingApplicationScope applicationScope, string applicationName)
    {
        // This must be assigned before the BuildFileName calls below, because the
        // CurrentApplication scope appends this name to the path.
        m_applicationName = string.IsNullOrEmpty(applicationName) ? LantariaSettingsBase.GetApplicationName() : applicationName;
        m_fileName = BuildFileName(userScope, applicationScope, FILE_EXTENSION);
        m_backupFileName = BuildFileName(userScope, applicationScope, BACKUP_FILE_EXTENSION);
    }

    public LantariaSettingsFile(string fileName)
    {
        m_fileName = fileName;
    }

    /// <summary>
    /// Returns one value per name, in the same order. A missing file gives an array of nulls, not
    /// the defaults. A name that is absent from the file, or whose stored text fails to convert,
    /// gets its default instead, and a default that also fails becomes null. Any failure while
    /// reading is logged and rethrown as an ApplicationException naming the file.
    /// </summary>
    public object[] ReadProperties(string[] propertyNames, Type[] types, string[] defaultValues)
    {
        if (propertyNames == null) {
            throw new ArgumentNullException(@"propertyNames");
        }

        if (types == null) {
            throw new ArgumentNullException(@"types");
        }

        if (propertyNames.Length != types.Length) {
            throw new ArgumentOutOfRangeException(@"propertyNames", @"Parameters must have the same length.");
        }

        if (propertyNames.Length == 0) {
            return new object[0];
        }

        if (File.Exists(m_fileName) == false) {
            return new object[propertyNames.Length];
        }

        try {
            var document = SafeLoadProperties();
            // A null document means both the main and backup files failed to load. The exception
            // thrown here is caught below and becomes the ApplicationException.
            if (document?.DocumentElement == null) {
                throw new InvalidOperationException();
            }

            var properties = new object[propertyNames.Length];
            for (int index = 0; index < propertyNames.Length; index++) {
                properties[index] = null;

                string serialized = null;

                var    settingName = propertyNames[index];
                var    type        = types[index];
                var    defaultValue = defaultValues[index];

                // Only direct children of the root are tried here. ReadNode descends further for
                // dotted names, and the first match ends the search.
                foreach (XmlNode childNode in document.DocumentElement.ChildNodes) {
                    if (childNode.NodeType == XmlNodeType.Element) {
                        serialized = ReadNode(childNode, settingName);
                        if (serialized != null) {
                            break;
                        }
                    }
                }

                if (serialized != null) {
                    try {
                        properties[index] = serialized.FromXml(type);
                    } catch {
                        properties[index] = TryLoadDefaultValue(defaultValue, type);
                    }
                }
                else {
                    properties[index] = TryLoadDefaultValue(defaultValue, type);
                }
            }

            return properties;
        } catch (Exception exception) {
            _logger.Error(exception);
            throw new ApplicationException(string.Format(Properties.Resources.LantariaSettingsFileReadError, m_fileName));
        }
    }

    /// <summary>
    /// Merges the given values into the existing file, and names sharing leading dot segments end
    /// up under one element. An empty list writes nothing. A name listed twice makes Dictionary.Add
    /// throw ArgumentException before anything is saved.
    /// </summary>
    public void WriteProperties(string[] settingNames, object[] propertyValues)
    {
        if (settingNames == null) {
            throw new ArgumentNullException(@"settingNames");
        }

        if (propertyValues == null) {
            throw new ArgumentNullException(@"propertyValues");
        }

        if (settingNames.Length != propertyValues.Length) {
            throw new ArgumentOutOfRangeException(@"propertyNames", @"Parameters must have the same length.");
        }

        if (settingNames.Length == 0) {
            return;
        }

        // Loading first keeps settings that are not part of this call. If both copies are
        // unreadable, a fresh document replaces them.
        var document = SafeLoadProperties();
        if (document == null) {
            document = new XmlDocument();
        }

        if (document.DocumentElement == null) {
            document.AppendChild(document.CreateElement(@"LantariaSettings"));
        }

        var values = new Dictionary<string, string>();
        for (int index = 0; index < settingNames.Length; index++) {
            values.Add(settingNames[index], propertyValues[index].ToXml());
        }

        Write(values, document.DocumentElement!, document);

        // Ensure the directory exists before saving the file
        DirectoryEx.CreateIfNotExists(Path.GetDirectoryName(m_fileName)!);

        SafeSaveProperties(document);
    }

    /// <summary>
    /// Falls back to the backup only when the main file exists but fails to load. Returns null only
    /// when both files exist and both fail. If the main file fails and there is no backup, the
    /// document is returned as Load left it, which is why callers check DocumentElement.
    /// </summary>
    private XmlDocument SafeLoadProperties()
    {
        var document = new XmlDocument();
        if (File.Exists(m_fileName)) {
            try {
                document.Load(m_fileName);
            }
            catch {
                if (File.Exists(m_backupFileName)) {
                    try {
                        document.Load(m_backupFileName);
                    }
                    catch {
                        return null;
                    }
                }
            }
        }

        return document;
    }

    /// <summary>
    /// Save errors are logged, not thrown, so the caller is not told about a failed write. The
    /// backup is saved from the same document even when the main save failed.
    /// </summary>
    private void SafeSaveProperties(XmlDocument document)
    {
        try {
            document.Save(m_fileName);
        } catch (Exception exception) {
            _logger.Error(exception, @"Error saving settings file");
        }

        if (m_backupFileName != null) {
            try {
                document.Save(m_backupFileName);
            } catch (Exception exception) {
                _logger.Error(exception, @"Error saving settings file");
            }
        }
    }

    /// <summary>
    /// The path is scope folder, a backslash, a scope name, then the extension. For example,
    /// CurrentUser with CurrentApplication and an application named Foo gives the user application
    /// data folder followed by \Foo.xmssettings. An unknown enum value throws
    /// NotSupportedException.
    /// </summary>
    private string BuildFileName(
        LantariaSettingUserScope        userScope,
        LantariaSettingApplicationScope applicationScope,
        string                     fileExtension)
    {
        var fileName = new StringBuilder();
        switch (userScope) {
            case LantariaSettingUserScope.AllUsers:
                fileName.Append(LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.CommonApplicationData));
                break;
            case LantariaSettingUserScope.CurrentUser:
                fileName.Append(LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.UserApplicationData));
                break;
            default:
                throw new NotSupportedException();
        }

        fileName.Append(@"\");
        switch (applicationScope) {
            case LantariaSettingApplicationScope.AllApplications:
                fileName.Append(GLOBAL_FILENAME);
                break;
            case LantariaSettingApplicationScope.ClientApplications:
                fileName.Append(CLIENT_FILENAME);
                break;
            case LantariaSettingApplicationScope.CurrentApplication:
                fileName.Append(m_applicationName);
                break;
            default:
                throw new NotSupportedException();
        }

        fileName.Append(fileExtension);

        return fileName.ToString();
    }

    /// <summary>
    /// Returns the stored text for a possibly dotted name, or null. For the name Window.Size.Width
    /// on a node named Window, the first segment is stripped and the children are searched for
    /// Size.Width, then for Width. The node name is compared with every segment, but a match always
    /// strips the leading segment before descending.
    /// </summary>
    private string ReadNode(XmlNode node, string propertyName)
    {
        if (node.NodeType == XmlNodeType.Element) {
            var nodeName = node.Name;
            // A dot at index 0 does not count, so a name starting with a dot is compared whole.
            if (propertyName.IndexOf('.') > 0) {
                var splitProperties = propertyName.Split('.');
                foreach (var settingName in splitProperties) {
                    if (string.Equals(nodeName, settingName)) {
                        propertyName = propertyName.Substring(propertyName.IndexOf('.') + 1);

                        foreach (XmlNode childNode in node.ChildNodes) {
                            string serialized = ReadNode(childNode, propertyName);
                            if (serialized != null) {
                                return serialized;
                            }
                        }
                    }
                }
            }
            else if (string.Equals(nodeName, propertyName)) {
                var value = node.FirstChild;
                if (value != null) {
                    // A text child gives its value. An element child has a null Value, so the
                    // whole inner XML of the setting node is returned, which matches what
                    // RetriveChildNode stores for XML values.
                    return value.Value ?? value.ParentNode!.InnerXml;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Any conversion failure becomes null here instead of propagating to ReadProperties.
    /// </summary>
    private object TryLoadDefaultValue(string defaultValue, Type type)
    {
        try {
            return defaultValue.FromXml(type);
        } catch {
            return null;
        }
    }

    /// <summary>
    /// Groups keys by their first segment, finds or creates one child element per group, and
    /// recurses with that segment removed. For example, Window.Width=800 and Window.Height=600
    /// share a Window element, then Width and Height each recurse with an empty key, where the text
    /// is stored. Child elements not named in the values are left as they are.
    /// </summary>
    private static void Write(IEnumerable<KeyValuePair<string, string>> values, XmlElement parent, XmlDocument document)
    {
        foreach (var group in values.GroupBy(kvp => kvp.Key.Split('.')[0])) {
            // An empty key means the name ended at this level, so the value belongs directly in
            // parent.
            if (group.Key == string.Empty) {
                if (group.Count() == 1) {
                    // XmlElement.RemoveAll drops the old value, including any attributes, before
                    // the new one is appended. An empty value therefore leaves the element empty.
                    parent.RemoveAll();
                    var childNode = RetriveChildNode(document, group.First().Value);
                    if (childNode != null) {
                        parent.AppendChild(childNode);
                    }
                }
                else {
                    // Reached when two keys reduce to an empty remainder in the same group, for
                    // example A and A., since A. also loses two characters.
                    throw new ArgumentException(@"Node and Leaf cannot be mixed within the same group");
                }
            }
            else {
                XmlElement element = null;
                foreach (XmlNode childNode in parent.ChildNodes) {
                    if (childNode.NodeType == XmlNodeType.Element && childNode.Name == group.Key) {
                        element = childNode as XmlElement;
                        break;
                    }
                }

                if (element == null) {
                    element = document.CreateElement(group.Key);
                    parent.AppendChild(element);
                }

                // Math.Min covers a key that equals its group name. For example, Size has length 4
                // but would need 5 characters removed, so Remove takes 4 and leaves an empty key.
                Write(group.Select(kvp => new KeyValuePair<string, string>(kvp.Key.Remove(0, Math.Min(group.Key.Length + 1, kvp.Key.Length)), kvp.Value)), element,
                    document);
            }
        }
    }

    /// <summary>
    /// Builds the node for one stored value, or returns null for a null or empty string.
    /// </summary>
    private static XmlNode RetriveChildNode(XmlDocument document, string groupValue)
    {
        XmlNode child = null;
        if (string.IsNullOrEmpty(groupValue) == false) {
            // Remove all leading white space
            var trimmed = groupValue.TrimStart();

            // A whitespace-only value ends up as an empty text node, because the else branch below
            // creates it again.
            if (string.IsNullOrEmpty(trimmed)) {
                child = document.CreateTextNode(trimmed);
            }

            try {
                // Text that starts with a tag is parsed on its own, and its root element is
                // imported with all descendants. An XML declaration before that root is not kept.
                if (trimmed.Length > 0 && trimmed[0] == '<') {
                    var childDocument = new XmlDocument();
                    childDocument.LoadXml(groupValue);

                    var childElement = childDocument.DocumentElement;
                    if (childElement != null) {
                        child = document.ImportNode(childElement, true);
                    }
                }
                else {
                    child = document.CreateTextNode(trimmed);
                }
            } catch (XmlException) {
                // Text that looks like XML but does not parse is stored as plain text, with
                // leading whitespace removed.
                child = document.CreateTextNode(trimmed);
            }
        }

        return child;
    }

    /// <summary>
    /// Shared by every instance. Read errors and save errors are both reported here.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(@"SettingsBase");
}
