/*
 * Delegate that builds a typed message from a status id and a section collection.
 */
namespace ch.AlraBex.Lantaria.Xnp.V1
{
    public delegate TMessage XnpMessageReaderHandler<TMessage>(byte statusId, XnpSectionCollection sectionCollection)
        where TMessage : XnpMessage;
}
