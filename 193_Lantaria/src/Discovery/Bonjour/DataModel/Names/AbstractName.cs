/*
 * Base for dotted names whose label storage is supplied by subclasses through ToLabels and
 * FromLabels. The label-list and string constructors reject an empty list and names over 255
 * characters; the stream path reads a standard name, splits it on dots and passes the labels to
 * FromLabels without the length check. Serialisation and text output both go through GetFullName,
 * which joins the labels with dots.
 */
using Lantaria.Discovery.Bonjour.DataModel.Labels;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lantaria.Discovery.Bonjour.DataModel.Names;

/// <summary>
/// Helps manage names.
/// See RFC 1034 3.1
/// </summary>
public abstract class AbstractName : IName
{
	public abstract IEnumerable<ILabel> ToLabels();
	protected abstract void FromLabels(IEnumerable<ILabel> labels);

	protected AbstractName(IEnumerable<ILabel> labels)
	{
		if (!labels.Any())
		{
			throw new ArgumentException("Labels cannot be empty");
		}

		// FromLabels must run first because CheckMaxLength measures the joined text produced by
		// ToLabels.
		FromLabels(labels);
		CheckMaxLength();
	}

	protected AbstractName(string fullLabel)
		: this(GetFromDottedNotation(@fullLabel))
	{
	}

	protected AbstractName()
	{
	}

	protected AbstractName(IStreamDeserializer serializer)
	{
		ReadFromStream(serializer);
	}

	public void WriteToStream(IStreamSerializer serializer)
	{
		serializer.WriteStandardName(GetFullName());
	}

	public void ReadFromStream(IStreamDeserializer serializer)
	{
		FromLabels(GetFromDottedNotation(serializer.ReadStandardName()));
	}

	public ushort GetDataSize(ISerializationSize serializer)
	{
		return serializer.GetDataSizeOf(this);
	}

	public static List<SimpleLabel> GetFromDottedNotation(string dottedName)
	{
		// Splits on every dot, so "" yields one empty label and "a.local." ends with an empty one.
		return dottedName.Split('.').Select(v => new SimpleLabel(v)).ToList();
	}

	public override string ToString()
	{
		return GetFullName();
	}

	public string GetFullName()
	{
		return string.Join(".", ToLabels().Select(l => l.GetStringToSerialize()));
	}

	protected void CheckMaxLength()
	{
		if (ToString().Length > 255)
		{
			throw new ArgumentException("Data model restriction - name must be shorter or equals to 255 chars.");
		}
	}
}
