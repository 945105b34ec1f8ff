/*
 * Carries, in protobuf-serializable form, how many items of one data entity remain after
 * decimation, how many there were before it, and whether an item limit was reached.
 * IsDataDecimated reports any difference between the two counts.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Configuration.Utils
{
	[ProtoContract]
	public class DecimationInformation : IEquatable<DecimationInformation>
	{
		[ProtoMember(1)]
		public ILantariaDataEntityIdentifier DataEntityIdentifier { get; set; }

		[ProtoMember(2)]
		public int DecimatedCount { get; set; }

		[ProtoMember(3)]
		public int UndecimatedCount { get; set; }

		[ProtoMember(4)]
		public bool MaximumNumberOfItemsReached { get; set; }

		public bool IsDataDecimated
		{
			get
			{
				return DecimatedCount != UndecimatedCount;
			}
		}

		public DecimationInformation(ILantariaDataEntityIdentifier dataEntityIdentifier, int decimatedCount, int undecimatedCount, bool maximumNumberOfItemsReached)
		{
			DataEntityIdentifier = dataEntityIdentifier;
			DecimatedCount = decimatedCount;
			// The undecimated count is raised to at least the decimated one. For example,
			// decimated 120 with undecimated 100 stores 120 for both, so IsDataDecimated reads
			// false.
			UndecimatedCount = ((decimatedCount > undecimatedCount) ? decimatedCount : undecimatedCount);
			MaximumNumberOfItemsReached = maximumNumberOfItemsReached;
		}

		public DecimationInformation()
		{
		}

		/// <summary>
		/// Equality ignores MaximumNumberOfItemsReached. Identifiers are compared with
		/// object.Equals, so two null identifiers match.
		/// </summary>
		public bool Equals(DecimationInformation other)
		{
			return other != null && object.Equals(other.DataEntityIdentifier, DataEntityIdentifier) && other.DecimatedCount == DecimatedCount && other.UndecimatedCount == UndecimatedCount;
		}
	}
}
