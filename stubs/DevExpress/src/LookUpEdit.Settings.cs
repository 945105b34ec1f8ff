// Stand-in for DevExpress.XtraEditors: look-up editor settings that show, for a value, the display member of the matching row of a list
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
	public class LookUpColumnInfo
	{
		public LookUpColumnInfo(string fieldName, string caption)
		{
			FieldName = fieldName;
			Caption = caption;
		}

		public string FieldName { get; set; }

		public string Caption { get; set; }
	}

	public class LookUpColumnInfoCollection : List<LookUpColumnInfo>
	{
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
	{
		public RepositoryItemLookUpEdit()
		{
			Columns = new LookUpColumnInfoCollection();
		}

		public override string EditorTypeName => "LookUpEdit";

		public LookUpColumnInfoCollection Columns { get; }

		public object DataSource { get; set; }

		public string DisplayMember { get; set; } = string.Empty;

		public string ValueMember { get; set; } = string.Empty;

		public bool ShowFooter { get; set; } = true;

		public bool ShowHeader { get; set; } = true;

		internal object GetDataSourceRowByKeyValue(object keyValue)
		{
			IEnumerable rows = DataSource as IEnumerable;
			if (rows == null || keyValue == null)
			{
				return null;
			}
			foreach (object row in rows)
			{
				object key = string.IsNullOrEmpty(ValueMember) ? row : TypeDescriptor.GetProperties(row)[ValueMember]?.GetValue(row);
				if (Equals(key, keyValue))
				{
					return row;
				}
			}
			return null;
		}

		public override string GetDisplayText(FormatInfo format, object editValue)
		{
			object row = GetDataSourceRowByKeyValue(editValue);
			if (row == null)
			{
				return base.GetDisplayText(format, editValue);
			}
			object display = string.IsNullOrEmpty(DisplayMember) ? row : TypeDescriptor.GetProperties(row)[DisplayMember]?.GetValue(row);
			return base.GetDisplayText(format, display);
		}
	}
}
