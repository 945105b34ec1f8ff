/*
 * Shared base of event and state filters, serialized by reference.
 */
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters;

[ProtoContract(AsReferenceDefault=true)]
public abstract class Filter
{
}
