using System;

namespace ch.AlraBex.Lantaria.Serializing
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
	public sealed class XmlSerializedEnumMemberAttribute : Attribute
	{
		public XmlSerializedEnumMemberAttribute(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException(nameof(name));
			}
			Name = name;
		}

		public string Name { get; }
	}
}
