/*
 * Exception type for access-rights failures that adds no state or logic: each constructor passes
 * its arguments unchanged to the matching LantariaLocalizedException constructor. The overloads
 * differ only in whether they take a resource manager and key (with or without a culture) or an
 * already localized message, and in whether they wrap an inner exception.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Runtime.Serialization;

namespace ch.AlraBex.Lantaria.AccessRights;

[Serializable]
public class LantariaAccessRightsException : LantariaLocalizedException
{
	public LantariaAccessRightsException(ResourceManager resourceManager, string resourceKey, CultureInfo culture, params object[] args)
		: base(resourceManager, resourceKey, culture, args)
	{
	}

	public LantariaAccessRightsException(ResourceManager resourceManager, string resourceKey, params object[] args)
		: base(resourceManager, resourceKey, args)
	{
	}

	public LantariaAccessRightsException(string localizedMessage, params object[] args)
		: base(localizedMessage, args)
	{
	}

	public LantariaAccessRightsException(Exception innerException, ResourceManager resourceManager, string resourceKey, CultureInfo culture, params object[] args)
		: base(innerException, resourceManager, resourceKey, culture, args)
	{
	}

	public LantariaAccessRightsException(Exception innerException, ResourceManager resourceManager, string resourceKey, params object[] args)
		: base(innerException, resourceManager, resourceKey, args)
	{
	}

	public LantariaAccessRightsException(Exception innerException, string localizedMessage, params object[] args)
		: base(innerException, localizedMessage, args)
	{
	}

	/// <summary>
	/// Deserialization constructor needed for the Serializable attribute to round-trip this type;
	/// without it deserializing the exception fails.
	/// </summary>
	public LantariaAccessRightsException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
	}
}
