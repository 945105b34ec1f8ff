using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper
{
	public class PropertyInfo
	{
		public string OldName { get; }

		public string NewName { get; }

		public string NewType { get; }

		public IReadOnlyDictionary<string, string> ValueMapping { get; }

		public PropertyInfo(string oldName, string newName, string typeDescription)
		{
			OldName = oldName;
			NewName = newName;
			Dictionary<string, string> valueMapping = new Dictionary<string, string>();
			string[] entries = typeDescription.Split('|');
			int separator = entries[0].IndexOf(':');
			if (separator < 0)
			{
				NewType = typeDescription;
			}
			else
			{
				int typeEnd = entries[0].LastIndexOf('.', separator);
				NewType = entries[0].Substring(0, typeEnd);
				entries[0] = entries[0].Substring(typeEnd + 1);
				foreach (string entry in entries)
				{
					string[] pair = entry.Split(':');
					valueMapping[pair[0]] = pair[1];
				}
			}
			ValueMapping = valueMapping;
		}

		public string ConvertValue(string value)
		{
			return value != null && ValueMapping.TryGetValue(value, out string newValue) ? newValue : value;
		}
	}
}
