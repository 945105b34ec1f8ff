/*
 * Abstract base for plot documents. It holds an id, a unique id, a name and a sort index, raises
 * events around edits, and stores these as attributes of a DocumentModel XML element. The Name and
 * SortIndex setters ignore unchanged values. Otherwise they raise ModelChanging, then change the
 * field, then raise the specific event, then ModelChanged. Clone serializes the object with
 * XmlSerializer and deserializes it into a new instance. CheckNewName tests a proposed name
 * against the owner's other documents and the optional validator pattern.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot.Document;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Validation;

namespace ch.AlraBex.Lantaria.Client.Plot;

using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;

public abstract class DocumentModel : PerformanceLoadElement, IDocumentModel
{
    #region Constants

    private const string XML_ELEMENT_DOCUMENTMODEL = "DocumentModel";
    private const string XML_ATTRIBUTE_ID = "Id";
    private const string XML_ATTRIBUTE_UNIQUEID = "UniqueId";
    private const string XML_ATTRIBUTE_NAME = "Name";
    private const string XML_ATTRIBUTE_SORTINDEX = "SortIndex";

    #endregion // Constants

    #region Fields

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DocumentModel));

    private string m_name;
    private int m_sortIndex;
    private int m_uniqueId;

    #endregion

    #region Constructors

    protected DocumentModel(string name)
    {
        // Every new instance gets a fresh Guid; ReadXml replaces it with the stored one.
        Id = Guid.NewGuid();
        m_name = name;
    }

    #endregion // Constructors

    #region Properties

    /// <summary>
    /// Return the type of the document model
    /// This membre should be use when you have to know the type of the document during the processing
    /// </summary>
    public abstract IDocumentType Type { get; }

    public Guid Id { get; set; }

    public int UniqueId
    {
        get { return m_uniqueId; }
        set { m_uniqueId = value; }
    }

    public string Name
    {
        get { return m_name; }
        set
        {
            if (value == m_name)
            {
                return;
            }

            // Changing is raised before the field changes so listeners still see the old name;
            // NameChanged and ModelChanged come after.
            NotifyModelChanging();
            m_name = value;
            NotifyNameChanged();
            NotifyModelChanged();
        }
    }

    public NameValidator NameValidator { get; set; }

    public int SortIndex
    {
        get { return m_sortIndex; }
        set
        {
            if (value == m_sortIndex)
            {
                return;
            }

            NotifyModelChanging();
            m_sortIndex = value;
            NotifySortIndexChanged();
            NotifyModelChanged();
        }
    }

    public abstract double PerformancePlotOverhead { get; }

    public IDocumentsOwner DocumentsOwner { get; set; }

    #endregion

    #region Events

    public event EventHandler<DocumentModel, EventArgs> ModelChanging;
    public event EventHandler<DocumentModel, EventArgs> ModelChanged;
    public event EventHandler<DocumentModel, EventArgs> NameChanged;
    public event EventHandler<DocumentModel, EventArgs> SortIndexChanged;

    #endregion

    #region Methods

    public XmlSchema GetSchema()
    {
        return null;
    }

    public virtual void ReadXml(XmlReader reader)
    {
        // The do-while checks the current node before the first Read and then consumes the rest of
        // the reader. Fields are set directly, so no change events fire while loading.
        do
        {
            if (reader.NodeType == XmlNodeType.Element && reader.LocalName == XML_ELEMENT_DOCUMENTMODEL)
            {
                var idValue = reader.GetAttribute(XML_ATTRIBUTE_ID);
                if (string.IsNullOrEmpty(idValue))
                {
                    throw new InvalidOperationException("Id required");
                }
                // A value that is not a valid Guid makes the Guid constructor throw
                // FormatException.
                Id = new Guid(idValue);

                var uniqueIdValue = reader.GetAttribute(XML_ATTRIBUTE_UNIQUEID);
                if (string.IsNullOrEmpty(uniqueIdValue))
                {
                    throw new InvalidOperationException("Unique Id required");
                }
                // Unlike SortIndex, a malformed unique id is not tolerated: int.Parse throws.
                m_uniqueId = int.Parse(uniqueIdValue);

                var nameValue = reader.GetAttribute(XML_ATTRIBUTE_NAME);
                // A missing or empty name keeps the name given to the constructor.
                if (!string.IsNullOrEmpty(nameValue))
                {
                    m_name = nameValue;
                }

                var sortIndexValue = reader.GetAttribute(XML_ATTRIBUTE_SORTINDEX);
                // If the sort index cannot be parsed, TryParse leaves m_sortIndex at 0 and only an
                // error is logged.
                if (!string.IsNullOrEmpty(sortIndexValue) && !int.TryParse(sortIndexValue, out m_sortIndex))
                {
                    _logger.Error(Resources.DocumentModel_ReadXml_UnparseableSortIndex);
                }
            }
        } while (reader.Read());
    }

    public virtual void WriteXml(XmlWriter writer)
    {
        writer.WriteStartElement(XML_ELEMENT_DOCUMENTMODEL);
        writer.WriteAttributeString(XML_ATTRIBUTE_ID, Id.ToString());
        writer.WriteAttributeString(XML_ATTRIBUTE_UNIQUEID, m_uniqueId);
        writer.WriteAttributeString(XML_ATTRIBUTE_NAME, m_name);
        writer.WriteAttributeString(XML_ATTRIBUTE_SORTINDEX, m_sortIndex);
        writer.WriteEndElement();
    }

    object ICloneable.Clone()
    {
        return Clone();
    }

    public virtual DocumentModel Clone()
    {
        var xmlSerializer = new XmlSerializer(GetType());
        using (var ms = new MemoryStream())
        {
            xmlSerializer.Serialize(ms, this);
            // The stream is rewound so deserialization starts at the written XML.
            ms.Seek(0, SeekOrigin.Begin);
            return xmlSerializer.Deserialize(XmlReader.Create(ms, new XmlReaderSettings { IgnoreWhitespace = true })) as DocumentModel;
        }
    }

    public virtual void Dispose()
    {
        // Do nothing by default
    }

    public abstract bool IsConfirmationRequiredForClosing();

    public bool CheckNewName(string newName, out string errorText)
    {
        errorText = null;

        // Names are compared ordinally and case-sensitively against the other documents; the
        // document itself is left out by reference, so keeping the current name passes. For
        // example, "Plot" and "plot" can coexist.
        if (DocumentsOwner != null &&
            DocumentsOwner.DocumentModels.Where(d => d != this).Select(d => d.Name).Contains(newName))
        {
            errorText = Resources.DocumentNameNotUniqueError;
            return false;
        }

        // Regex.IsMatch succeeds on a match anywhere in the name unless the pattern is anchored. A
        // null newName reaching this line throws ArgumentNullException.
        if (NameValidator != null && !Regex.IsMatch(newName, NameValidator.RegularExpression))
        {
            errorText = NameValidator.ErrorText;
            return false;
        }

        return true;
    }

    /// <summary>
    /// Public so code outside the class can report changes it made to the model.
    /// </summary>
    public void NotifyModelChanged()
    {
        if (ModelChanged != null)
        {
            ModelChanged(this, EventArgs.Empty);
        }
    }

    protected void NotifyModelChanging()
    {
        if (ModelChanging != null)
        {
            ModelChanging(this, EventArgs.Empty);
        }
    }

    private void NotifyNameChanged()
    {
        // The handler is copied to a local so it cannot become null between the check and the
        // call.
        EventHandler<DocumentModel, EventArgs> handler = NameChanged;
        if (handler != null)
        {
            handler(this, EventArgs.Empty);
        }
    }

    private void NotifySortIndexChanged()
    {
        EventHandler<DocumentModel, EventArgs> handler = SortIndexChanged;
        if (handler != null)
        {
            handler(this, EventArgs.Empty);
        }
    }

    #endregion // Methods

    protected abstract double SeriesRatio { get; }
}
