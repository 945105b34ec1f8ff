/*
 * Stores an Encoding, carried in EncodingWrapper, as its numeric code page (for example 65001 for
 * UTF-8) and rebuilds it with Encoding.GetEncoding.
 */
using System;
using System.Text;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
    class EncodingSerializer : XmlValueSerializer<EncodingWrapper>
    {
        public override EncodingWrapper Parse(string xmlValue)
        {
            // Any failure, from non-numeric text to an unknown code page, is rethrown as
            // InvalidOperationException with the cause kept as its inner exception.
            try
            {
                return new EncodingWrapper(Encoding.GetEncoding(int.Parse(xmlValue)));
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Exception during deserialization of Encoding", ex);
            }
        }

        public override string Export(EncodingWrapper value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            return value.Encoding.CodePage.ToString();
        }

    }

    public class EncodingWrapper
    {
        public Encoding Encoding { get; }

        public EncodingWrapper(Encoding encoding)
        {
            Encoding = encoding;
        }
    }

}
