/*
 * Builds a typed message from a status id, sections and a fragment flag.
 */
namespace ch.AlraBex.Lantaria.Xnp.V2
{
    public delegate TMessage XnpMessageReaderHandler<TMessage>(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection) where TMessage : XnpMessage;
}
