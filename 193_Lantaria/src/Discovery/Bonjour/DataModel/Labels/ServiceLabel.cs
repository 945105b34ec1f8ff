/*
 * Builds a service label from text, prefixing an underscore when absent so "http" becomes "_http",
 * and rejecting empty, lone-underscore or over-long names.
 */
using System;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace Lantaria.Discovery.Bonjour.DataModel.Labels;

public class ServiceLabel : SimpleLabel
{
	private const int MAX_SERVICE_SIZE = 15;

	public ServiceLabel(string serviceName)
		: base(serviceName)
	{
		if (string.IsNullOrEmpty(Label) || Label.Length <= 1 && Label.StartsWith("_"))
		{
			throw new ArgumentException("cannot be empty", nameof(serviceName));
		}
		// Without a leading underscore the limit is 14, since one is added below and the result
		// may be at most 15 characters.
		if (Label.Length > (Label.StartsWith("_") ? MAX_SERVICE_SIZE : MAX_SERVICE_SIZE - 1))
		{
			throw new ArgumentException("cannot exceed " + MAX_SERVICE_SIZE + " characters", nameof(serviceName));
		}

		Label = Label.StartsWith("_") ? Label : "_" + Label;
	}

	public ServiceLabel(IStreamDeserializer serializer)
		: base(serializer)
	{
	}
}
