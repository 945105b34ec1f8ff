using System;
using System.Drawing;
using System.IO;
using System.Linq;
using ProtoBuf;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hda.Properties;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
    /// <summary>
    ///     each hda file has its own HdaDataRepositoryIdentifier instance to identify it (the identifier is also stored
    ///     persisted in the study settings)
    /// </summary>
    [ProtoContract]
    public class HdaDataRepositoryIdentifier : DataRepositoryIdentifierBase, IHdDataRepositoryIdentifier,
        IEquatable<HdaDataRepositoryIdentifier>
    {
        #region Public Properties

        /// <summary>
        ///     Gets the data repository type.
        /// </summary>
        /// <value>
        ///     The data repository type.
        /// </value>
        public override DataRepositoryType Type
        {
            get
            {
                return DataRepositoryType;
            }
        }

        /// <summary>
        ///     Gets the name of the data repository.
        /// </summary>
        /// <value>
        ///     The name of the data repository.
        /// </value>
        public override string DataRepositoryName
        {
            get
            {
                // The file name without directory or extension, for example "Pump_2020" for a path
                // ending in "Pump_2020.hda".
                return Path.GetFileNameWithoutExtension(StartFilePath);
            }
        }

        /// <summary>
        ///     Gets the name of the data source.
        /// </summary>
        /// <value>
        ///     The name of the data source.
        /// </value>
        public override String DataSourceName
        {
            get
            {
                // The text before the first underscore, for example "Pump" from "Pump_2020"; a
                // name with no underscore is returned whole.
                return DataRepositoryName.Split('_').FirstOrDefault();
            }
        }

        /// <summary>
        ///     Gets the icon.
        /// </summary>
        /// <value>
        ///     The icon.
        /// </value>
        public override Image Icon
        {
            get
            {
                return Properties.Resources.HdaIcon;
            }
        }

        /// <summary>
        /// This fixed Guid and name identify the storage type to the factory registry and to
        /// persisted identifiers, so changing them breaks matching with stored settings.
        /// </summary>
        public static readonly DataRepositoryType DataRepositoryType =
            new DataRepositoryType(
                new Guid("{7C73420C-DFB2-43e1-9E23-EC2B7D0B1342}"),
                "HDA-File-Data-Provider");

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="HdaDataRepositoryIdentifier" /> class.
        /// </summary>
        public HdaDataRepositoryIdentifier()
        {
            ;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="HdaDataRepositoryIdentifier" /> class.
        /// </summary>
        /// <param name="startFilePath">The start file path.</param>
        public HdaDataRepositoryIdentifier(string startFilePath)
            : base(startFilePath)
        {
            ;
        }
        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Determines whether the specified <see cref="object" /> is equal to this instance. Universal implementation.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns><c>true</c> if the specified <see cref="object"/> is equal to this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(HdaDataRepositoryIdentifier other)
        {
            // Equality is an ordinal, case-sensitive comparison of the start path alone, so two
            // spellings of the same file count as different repositories.
            return other != null && StartFilePath == other.StartFilePath;
        }

        /// <summary>
        /// Determines whether the specified <see cref="object" /> is equal to this instance.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns><c>true</c> if the specified <see cref="object"/> is equal to this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(IDataRepositoryIdentifier other)
        {
            return Equals(other as HdaDataRepositoryIdentifier);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object" /> is equal to this instance. Universal implementation.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>
        /// <c>true</c> if the specified System.Object is equal to the current System.Object; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as HdaDataRepositoryIdentifier);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. Universal implementation.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="object" />.
        /// </returns>
        public override int GetHashCode()
        {
            // Kept consistent with Equals by hashing the same path; a null path hashes to 0.
            return StartFilePath?.GetHashCode() ?? 0;
        }

        /// <summary>
        ///     Gets the full path to the archive model.
        /// </summary>
        /// <returns>The archive full path.</returns>
        public string GetArchivePath()
        {
            return StartFilePath;
        }

        #endregion
    }
}
