using System;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes
{
    /// <summary>Miscellaneous Window Helpfile Link Class</summary>
    /// <remarks>
    /// Used to link mod. specific window help files to main Modalyzer help file.
    /// These constants are used in the anchor link of helpfile URLs.
    /// </remarks>
    public sealed class MiscWindowHelp
    {
        /// <summary>Options Window help file and anchor constant</summary>
        public const string OPTIONS_WINDOW = "rDataAnalyserOptionsWindow.html";
    }

    /// <summary>Entity Tree Cell Image Constants Class</summary>
    /// <remarks>
    /// Used by UI to identify the correct image file in TreeView.
    /// </remarks>
    public sealed class EntityCellImagesConst
    {
        /// <summary>This is a constant WAVEFORM when an entity is hardware.</summary>
        public const int WAVEFORM = 0;

        /// <summary>This is a constant SPECTRUM when an entity is hardware.</summary>
        public const int SPECTRUM = 1;

        /// <summary>This is a constant EXTRACTED_DATA when an entity is hardware.</summary>
        public const int EXTRACTED_DATA = 2;

        /// <summary>This is a constant EVENT when an entity is hardware.</summary>
        public const int EVENT = 3;

        /// <summary>This is a constant ORBIT when an entity is hardware.</summary>
        public const int ORBIT = 4;

        /// <summary>This is a constant SHAFT_CENTERLINE when an entity is hardware.</summary>
        public const int SHAFT_CENTERLINE = 5;
    }

    /// <summary>Entity Tree Domain Image Constants Class</summary>
    /// <remarks>
    /// Used by UI to identify the correct image file in TreeView.
    /// </remarks>
    public sealed class DataDomainImagesConst
    {
        /// <summary>This is a constant DOMAIN_DEVICE when a node is device level.</summary>
        public const int DOMAIN_DEVICE = 0;

        /// <summary>This is a constant DOMAIN_MACHINE when a node is machine level.</summary>
        public const int DOMAIN_MACHINE = 1;

        /// <summary>This is a constant DOMAIN_SYSTEM when a node is system level.</summary>
        public const int DOMAIN_SYSTEM = 2;
    }

    /// <summary>List Value Item Class</summary>
    /// <remarks>
    /// Encapsulates a list item for serialization.
    /// </remarks>
    [Serializable]
    public class ListValueItem
    {
        /// <summary>
        /// [Serializable] covers these private fields by name, so renaming one changes that
        /// serialized form even though the XML attribute names stay the same.
        /// </summary>
        private string textField;

        /// <summary>
        /// Stays false when the selected attribute is absent from the XML being read.
        /// </summary>
        private bool selectedField;

        /// <summary>
        /// Kept as plain text; nothing in this class converts it according to ValueType.
        /// </summary>
        private string valueField;

        private string valueTypeField;

        /// <summary>Text Property<br/><br/>
        /// Gets/sets the Text value.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("text")]
        public string Text
        {
            // Stored XML uses the lowercase names given in XmlAttribute; a property may be renamed
            // freely, but changing such a name leaves the values in existing files unread.
            get
            {
                return this.textField;
            }
            set
            {
                this.textField = value;
            }
        }

        /// <summary>Selected Property<br/><br/>
        /// Gets/sets the Selected value.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("selected")]
        public bool Selected
        {
            get
            {
                return this.selectedField;
            }
            set
            {
                this.selectedField = value;
            }
        }

        /// <summary>Value Property<br/><br/>
        /// Gets/sets the Value value.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("value")]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        /// <summary>Value Type Property<br/><br/>
        /// Gets/sets the Value Type value.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("valueType")]
        public string ValueType
        {
            get
            {
                return this.valueTypeField;
            }
            // A null string is left out when written and reads back as null; the same holds for
            // Text and Value.
            set
            {
                this.valueTypeField = value;
            }
        }
    }
}
