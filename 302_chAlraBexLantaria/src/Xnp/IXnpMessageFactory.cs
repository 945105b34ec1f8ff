/*
 * Builds one XnpMessage by reading it from the given stream.
 */
using System.IO;

namespace ch.AlraBex.Lantaria.Xnp
{
    public interface IXnpMessageFactory
    {
        XnpMessage ReadStream(Stream stream);
    }
}
