using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.ProtoBuf;

[ProtoContract]
public class EventItemSurrogate<T> where T : class, ILantariaEventItem
{
    [ProtoMember(1)]
    public ILantariaEventItem Item { get; set; }

    [ProtoConverter]
    public static T From(EventItemSurrogate<T> eventItemSurrogate)
    {
        if (eventItemSurrogate != null)
        {
            return (T)eventItemSurrogate.Item;
        }

        return null;
    }

    [ProtoConverter]
    public static EventItemSurrogate<T> To(T eventItem)
    {
        if (eventItem != null)
        {
            return new EventItemSurrogate<T> {Item = eventItem};
        }
        return null;
    }
}
