using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using System.Xml.Serialization;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Diagnostics;

[GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(AnonymousType=true)]
[XmlRootAttribute(Namespace="", IsNullable=false)]
public partial class DataTypeConfig
{
    private DataTypeGroup[] m_groups;
  
    [XmlElementAttribute("DataTypeGroup", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public DataTypeGroup[] Groups
    {
        get
        {
            return m_groups;
        }
        set
        {
            m_groups = value;
        }
    }

    /// <summary>
    /// Find from the list of the DataType Group "GROUPS" the name corresponding to the given data type.
    /// </summary>
    /// <param name="dataType">The data type.</param>
    /// <returns>Name associated to the given data type.</returns>
    public string GetGroupName(DataType dataType)
    {
        // parse all groups
        foreach (DataTypeGroup group in Groups)
        {
            // if data type found
            if (group.DataTypes.Contains(dataType))
            {
                // return the system name
                return group.SystemName;
            }
        }
        // default
        return dataType.ToString();
    }

    /// <summary>
    /// Find from the list of the DataType Group "GROUPS" the group type corresponding to the given data type. 
    /// </summary>
    /// <param name="dataType">The data type.</param>
    public string GetGroupType(DataType dataType)
    {
        var datatypeGroup = Groups.SingleOrDefault(g => g.DataTypes.Contains(dataType));
        return datatypeGroup != null ? datatypeGroup.Type : dataType.ToString();
    }

    /// <summary>
    /// Find from the list of the DataType Group "GROUPS" the category corresponding to the given data type. 
    /// </summary>
    /// <param name="dataType">The data type.</param>
    public string GetCategoryType(DataType dataType)
    {
        var datatypeGroup = Groups.SingleOrDefault(g => g.DataTypes.Contains(dataType));
        return datatypeGroup != null ? datatypeGroup.Category : string.Empty;
    }
}    

[GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(AnonymousType=true)]
public partial class DataTypeGroup
{
    private DataType[] m_dataTypes;
    private string m_systemName;

    [XmlElementAttribute("DataType", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public DataType[] DataTypes
    {
        get
        {
            return m_dataTypes;
        }
        set
        {
            m_dataTypes = value;
        }
    }

    [XmlAttributeAttribute("name")]
    public string SystemName
    {
        get
        {
            return m_systemName;
        }
        set
        {
            m_systemName = value;
        }
    }

    [XmlAttributeAttribute("type")]
    public string Type { get; set; }

    [XmlAttributeAttribute("category")]
    public string Category { get; set; }
}
