/*
 * Holds one DNS name label as text, writes it length-prefixed and reads it back, and compares
 * labels by exact, case-sensitive text.
 */
using System;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace Lantaria.Discovery.Bonjour.DataModel.Labels;

/// <summary>
/// See RFC 1035 3.1
/// </summary>
public class SimpleLabel : ILabel, IEquatable<SimpleLabel>
{
	/// <summary>
	/// Protected so subclasses can rewrite it after their own checks, as ServiceLabel does when it
	/// adds the underscore.
	/// </summary>
	protected string Label;

	public SimpleLabel(string label)
	{
		// Strips the fixed sequences listed, including the ® sign, before storing; text read from
		// a stream skips this step.
		Label =
			label
				.Replace("{C2}{80}{C2}{AE}", "")
				.Replace("®", "");
	}

	public SimpleLabel(IStreamDeserializer serializer)
	{
		ReadFromStream(serializer);
	}

	public int GetLength()
	{
		return GetStringToSerialize().Length;
	}

	public bool IsEmpty()
	{
		return string.IsNullOrEmpty(Label);
	}

	public string GetStringToSerialize()
	{
		return Label;
	}

	public override string ToString()
	{
		return Label;
	}

	public void WriteToStream(IStreamSerializer serializer)
	{
		serializer.WriteWithLength(GetStringToSerialize());
	}

	public void ReadFromStream(IStreamDeserializer serializer)
	{
		Label = serializer.ReadString();
	}

	public ushort GetDataSize(ISerializationSize serializer)
	{
		return serializer.GetDataSizeOf(GetStringToSerialize());
	}

	public override bool Equals(object obj)
	{
		return Equals(obj as SimpleLabel);
	}

	public bool Equals(SimpleLabel other)
	{
		if (other == null)
			return false;

		if (ReferenceEquals(this, other))
			return true;

		// Ordinal comparison, so "Printer" and "printer" differ; a subclass instance holding the
		// same text is equal too.
		return string.Equals(Label, other.Label);
	}

	public override int GetHashCode()
	{
		var label = Label;
		if (label == null)
			return 0;

		return label.GetHashCode();
	}
}
