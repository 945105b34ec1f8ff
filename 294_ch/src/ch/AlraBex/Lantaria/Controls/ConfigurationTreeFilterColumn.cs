/*
 * Describes one filterable column for a DevExpress filter editor. The caption, field name, value
 * type and editor come from the primary constructor and are returned unchanged by the overrides,
 * while the clause class is derived from the value type.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;
namespace ch.AlraBex.Lantaria.Controls;
public class ConfigurationTreeFilterColumn(
    string caption,
    string fieldName,
    Type type,
    RepositoryItem repositoryItem
    ) : FilterColumn
{
    private readonly string m_caption = caption;
    private readonly string m_fieldName = fieldName;
    private readonly Type m_type = type;
    private readonly RepositoryItem m_repositoryItem = repositoryItem;

    public override string ColumnCaption => m_caption;

    public override string FieldName => m_fieldName;

    public override Type ColumnType => m_type;

    /// <summary>
    /// Compares the column type by exact equality, so a nullable DateTime? or a derived type does
    /// not match and falls through to Blob.
    /// </summary>
    public override FilterColumnClauseClass ClauseClass
    {
        get
        {
            if (m_type == typeof(string))
            {
                return FilterColumnClauseClass.String;
            }
            if (m_type == typeof(DateTime))
            {
                return FilterColumnClauseClass.DateTime;
            }
            if (m_type == typeof(ConfigurationNodeType))
            {
                return FilterColumnClauseClass.Lookup;
            }

            // Any other type, for example int, ends here.
            return FilterColumnClauseClass.Blob;
        }
    }

    public override RepositoryItem ColumnEditor => m_repositoryItem;

    /// <summary>
    /// The column has no icon.
    /// </summary>
    public override Image Image => null;
}
