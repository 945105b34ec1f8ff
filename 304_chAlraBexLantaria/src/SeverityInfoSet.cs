using System;
using System.Collections.Generic;
using System.Drawing;

namespace ch.AlraBex.Lantaria
{
	public class SeverityInfoSet
	{
		private readonly Dictionary<SeverityLevel, string> _names;

		private readonly Dictionary<SeverityLevel, Color> _colors;

		public string SystemName { get; }

		public string DisplayName { get; }

		public SeverityInfoSet(string systemName, string displayName, IDictionary<SeverityLevel, string> names = null, IDictionary<SeverityLevel, Color> colors = null)
		{
			SystemName = systemName ?? throw new ArgumentNullException(nameof(systemName));
			DisplayName = displayName ?? systemName;
			_names = names == null ? new Dictionary<SeverityLevel, string>() : new Dictionary<SeverityLevel, string>(names);
			_colors = colors == null ? new Dictionary<SeverityLevel, Color>() : new Dictionary<SeverityLevel, Color>(colors);
		}

		public string GetSeverityName(SeverityLevel level, bool appendValue)
		{
			if (!_names.TryGetValue(level, out string name))
			{
				return level.GetName(appendValue);
			}
			if (appendValue)
			{
				return name + " (" + level.Value + ")";
			}
			return name;
		}

		public Color GetSeverityColor(SeverityLevel level)
		{
			if (_colors.TryGetValue(level, out Color color))
			{
				return color;
			}
			return level.GetColor();
		}

		public override string ToString()
		{
			return DisplayName;
		}
	}
}
