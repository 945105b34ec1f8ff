/*
 * Hashes an XML element or DOM node as the Base64 text of a SHA-256 digest of its serialized
 * markup. Both public overloads hand their WriteTo method to one private helper, so either kind of
 * node gives the same hash for the same written output.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml
{
    public static class XmlPersistanceUtils
    { 
        #region static methods 

        public static string GenerateMessageBodyHash(XElement messageBody)
        {
            if (messageBody == null) throw new ArgumentNullException("messageBody");
            return GenerateMessageBodyHash(messageBody.WriteTo);
        }

        public static string GenerateMessageBodyHash(XmlNode messageBody)
        {
            if (messageBody == null) throw new ArgumentNullException("messageBody");
            return GenerateMessageBodyHash(messageBody.WriteTo);
        }

        private static string GenerateMessageBodyHash(Action<XmlWriter> writer)
        {
            string retVal;

            using (var memStream = new Aethon.IO.SmallBlockMemoryStream())
            {
                // Writing without a declaration or indentation keeps the bytes stable; adding
                // indentation would change every stored hash.
                var xmlWriterSettings = new XmlWriterSettings { OmitXmlDeclaration = true, Indent = false };

                using (var xmlWriter = XmlWriter.Create(memStream, xmlWriterSettings))
                {
                    writer.Invoke(xmlWriter);
                }

                // Rewound so the hash covers the whole written output.
                memStream.Position = 0;
                var sha = new System.Security.Cryptography.SHA256Managed();
                retVal = Convert.ToBase64String(sha.ComputeHash(memStream));
            }

            return retVal;
        }

        #endregion static methods
    }
}
