/*
 * Identifies an Hda data source by its file path. That path alone decides equality, hashing, the
 * unique name and the string form. The absolute path and an optional path relative to a project
 * folder are serialized as protobuf members. On construction, if the given file does not exist and
 * both a relative path and a project folder are known, the file is looked for under that folder
 * and FilePath is replaced when it is found there. SetProjectPath later recomputes the relative
 * path from the current absolute one.
 */
using System;
using System.Drawing;
using System.IO;

using ch.AlraBex.Lantaria.Client.DataInterfaces.Hda.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;

using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Hda
{
    [ProtoContract(AsReferenceDefault = true)]
    public class HdaDataInterfaceIdentifier : IDataInterfaceIdentifier, IEquatable<HdaDataInterfaceIdentifier>
    {
        #region Fields

        /// <summary>
        /// Persists only FilePath and creates instances through the private parameterless
        /// constructor; RelativeFilePath travels only through protobuf.
        /// </summary>
        public static readonly PersistedElementDefinition<HdaDataInterfaceIdentifier> PersistanceDefinition = new(nameof(HdaDataInterfaceIdentifier),
            new ObjectDefinition<HdaDataInterfaceIdentifier, string>(nameof(FilePath), t => t.FilePath, (t, v) => t.FilePath = v), () => new(), null);

        public static readonly DataInterfaceType DataInterfaceType = new(new Guid("{25217133-A273-4151-B421-D1E3BD5CEDA0}"), "int-hd", false);

        public const string XmlTag = "Hda";

        public const string XmlNamespace = "ch.AlraBex.Lantaria.Client.DataInterfaces.Hda.Serialization";

        #endregion

        #region Properties

        IElementDefinition IDefinitionCapableObject.ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Matches Equals and GetHashCode, which also use only FilePath.
        /// </summary>
        string IDataInterfaceIdentifier.UniqueName => FilePath;
        /// <summary>
        /// Not serialized: an instance built by the private constructor keeps it null until
        /// SetProjectPath is called.
        /// </summary>
        [ProtoIgnore]
        private string ProjectFolder { get; set; }

        [ProtoMember(1)]
        public string FilePath { get; private set; }
        [ProtoMember(2)]
        public string RelativeFilePath { get; private set; }
        public Image Icon => Properties.Resources.HdaFile;

        #endregion

        #region Contructor

        public HdaDataInterfaceIdentifier(string filePath, string relativeFilePath = null, string projectPath = null)
        {
            // Null is rejected here; an empty or malformed path reaches FileInfo below and
            // surfaces as ArgumentException instead.
            if (filePath == null)
            {
                throw new ArgumentNullException(nameof(filePath));
            }
            FilePath = filePath;
            RelativeFilePath = relativeFilePath;
            // Must be set before the lookup that follows, which needs the folder to resolve
            // RelativeFilePath.
            ProjectFolder = GetProjectFolder(projectPath);
            BuildFilePathFromRelativeFilePathIfNecessary();
        }

        private HdaDataInterfaceIdentifier()
        {
            //For serialization purpose only
        }

        #endregion

        #region IDataInterfaceIdentifier implementation

        public IDataInterfaceIdentifier Clone()
        {
            // The constructor sees no project path, so its lookup finds an empty folder and keeps
            // FilePath; the object initializer then copies the folder across.
            return new HdaDataInterfaceIdentifier(FilePath, RelativeFilePath) { ProjectFolder = ProjectFolder };
        }

        public bool IsValid()
        {
            return true;
        }

        #endregion

        #region IEquatable implementation

        public bool Equals(HdaDataInterfaceIdentifier other)
        {
            // Uses ordinal, case-sensitive string equality, so paths that differ only in letter
            // case or separator style are different identifiers.
            return other != null && FilePath == other.FilePath;
        }

        public bool Equals(IDataInterfaceIdentifier other)
        {
            return Equals(other as HdaDataInterfaceIdentifier);
        }

        #endregion

        #region Object overrides

        public override bool Equals(object obj)
        {
            return Equals(obj as HdaDataInterfaceIdentifier);
        }

        public override int GetHashCode()
        {
            // The null check covers instances made by the private constructor, which start with
            // FilePath null.
            return FilePath == null ? 0 : FilePath.GetHashCode();
        }

        public override string ToString()
        {
            return FilePath;
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Example on Windows: FilePath C:\data\run.hda with project path C:\proj\site.prj gives
        /// folder C:\proj and relative path ..\data\run.hda.
        /// </summary>
        internal void SetProjectPath(string projectPath)
        {
            ProjectFolder = GetProjectFolder(projectPath);
            RelativeFilePath = GetRelativePath(FilePath, projectPath);
        }
        #endregion

        #region Private methods
        private static string GetProjectFolder(string projectPath)
        {
            if (string.IsNullOrWhiteSpace(projectPath))
            {
                return string.Empty;
            }

            // Any exception from GetDirectoryName yields an empty folder, which turns off the
            // relative lookup; a root path yields null, which that lookup treats the same way.
            try
            {
                return Path.GetDirectoryName(projectPath);
            }
            catch
            {
                return string.Empty;
            }
        }

        private static string GetRelativePath(string filespec, string projectPath)
        {
            if (String.IsNullOrWhiteSpace(projectPath) || String.IsNullOrWhiteSpace(filespec))
            {
                return string.Empty;
            }

            try
            {
                var projectFolder = Path.GetDirectoryName(projectPath);
                if (String.IsNullOrWhiteSpace(projectFolder))
                {
                    return string.Empty;
                }

                // Uri needs an absolute path, so a relative filespec throws here and the result is
                // empty.
                Uri pathUri = new(filespec);
                // Folders must end in a slash
                if (!projectFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    projectFolder += Path.DirectorySeparatorChar;
                }

                Uri folderUri = new(projectFolder);
                // MakeRelativeUri returns forward slashes and percent escapes such as %20, so the
                // text is unescaped and converted to the platform separator.
                return Uri.UnescapeDataString(folderUri.MakeRelativeUri(pathUri).ToString().Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
            }
            catch
            {
                return string.Empty;
            }

        }

        private void BuildFilePathFromRelativeFilePathIfNecessary()
        {
            FileInfo fileInfo;
            try
            {
                fileInfo = new FileInfo(FilePath);
            }
            catch (Exception exception)
            {
                throw new ArgumentException(String.Format(Properties.Resources.HdaDataInterfaceIdentifier_SomeProblemOccurredWithFilePath, FilePath), exception);
            }

            // The relative lookup runs only when the stored file is missing and both the relative
            // path and the project folder are known.
            if (fileInfo.Exists || String.IsNullOrWhiteSpace(RelativeFilePath) || String.IsNullOrWhiteSpace(ProjectFolder))
            {
                return;
            }

            try
            {
                FileInfo relativeFileLocation = new(Path.Combine(ProjectFolder, RelativeFilePath));
                if (relativeFileLocation.Exists)
                {
                    // If neither location exists, FilePath stays as given, so a missing file is
                    // not an error here.
                    FilePath = relativeFileLocation.FullName;
                }
            }
            catch (Exception exception)
            {
                throw new ArgumentException($"Some problem occured with projectPath: '{ProjectFolder}' and relativeFilePath '{RelativeFilePath}'.", exception);
            }
        }
        #endregion
    }
}
