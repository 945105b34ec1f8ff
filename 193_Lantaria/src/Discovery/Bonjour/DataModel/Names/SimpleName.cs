/*
 * Stores a name as a list of labels and compares names by their joined dotted text, so it matches
 * any IName with the same full name, whatever its class.
 */
using Lantaria.Discovery.Bonjour.DataModel.Labels;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lantaria.Discovery.Bonjour.DataModel.Names;

/// <summary>
/// A class that helps deal with standard name format.
/// http://www.ietf.org/rfc/rfc1034.txt section 3.1
/// </summary>
public class SimpleName : AbstractName, IEquatable<SimpleName>
{
	/// <summary>
	/// Filled by FromLabels from a fresh list built from the given sequence; ToLabels hands out
	/// this same list.
	/// </summary>
	protected List<ILabel> Labels;

	public SimpleName(IEnumerable<ILabel> labels)
		: base(labels)
	{
	}

	public SimpleName(IStreamDeserializer serializer)
		: base(serializer)
	{
	}

	public SimpleName(string fullName)
		: base(fullName)
	{
	}

	public override IEnumerable<ILabel> ToLabels()
	{
		return Labels;
	}

	public override bool Equals(object obj)
	{
		return obj is IName && GetFullName() == ((IName)obj).GetFullName();
	}

	public bool Equals(SimpleName other)
	{
		if (other == null)
			return false;

		if (ReferenceEquals(this, other))
			return true;

		return GetFullName() == other.GetFullName();
	}

	public override int GetHashCode()
	{
		unchecked
		{
			int hashCode = 0;
			// Folds each label's hash in order, so the same labels in another order usually hash
			// differently.
			if (Labels != null)
				foreach (var label in Labels)
					hashCode = (hashCode * 397) ^ label.GetHashCode();

			return hashCode;
		}
	}

	protected override void FromLabels(IEnumerable<ILabel> labels)
	{
		Labels = labels.ToList();
	}
}
