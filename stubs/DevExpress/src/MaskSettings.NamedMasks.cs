// Stand-in for DevExpress.XtraEditors: the named mask settings of a text edit, kept by name; a regular expression mask manager sets the mask type
using System;
using System.Collections.Generic;
using DevExpress.Data.Mask;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.Data.Mask
{
	public class RegExpMaskManager
	{
	}
}

namespace DevExpress.XtraEditors.Mask
{
	public class MaskSettings
	{
		private readonly Dictionary<string, object> m_values = new Dictionary<string, object>();
		private readonly MaskProperties m_mask;

		internal MaskSettings(MaskProperties mask)
		{
			m_mask = mask;
		}

		public void Set(string name, object value)
		{
			m_values[name] = value;
			if (value is Type type && type == typeof(RegExpMaskManager))
			{
				m_mask.MaskType = MaskType.RegEx;
			}
		}

		public object Get(string name)
		{
			object value;
			return m_values.TryGetValue(name, out value) ? value : null;
		}
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemTextEdit
	{
		private MaskSettings m_maskSettings;

		public MaskSettings MaskSettings => m_maskSettings ?? (m_maskSettings = new MaskSettings(Mask));

		public bool BeepOnError
		{
			get { return Mask.BeepOnError; }
			set { Mask.BeepOnError = value; }
		}
	}
}
