using System;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml
{
	public static partial class XmlPersistanceHelper
	{
		public const string NAME_ATTRIBUTE = AttributeNames.Name;

		public static XElement GeneratePropertyElement<T>(string name, T value)
		{
			return GeneratePropertyElement(name, value, (Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T)).FullName);
		}

		public static XElement GeneratePropertyElement<T>(string name, T? value, T defaultValue) where T : struct
		{
			return GeneratePropertyElement(name, value ?? defaultValue, typeof(T).FullName);
		}
	}
}
