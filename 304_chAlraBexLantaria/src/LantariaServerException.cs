/*
 * Server-side exception built on LantariaLocalizedException. The resource-key constructors are
 * marked Obsolete. The others take text that is already localized, and it still passes through
 * string.Format with args, so literal braces in it have to be escaped.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Runtime.Serialization;

namespace ch.AlraBex.Lantaria
{
    [Serializable]
    public class LantariaServerException : LantariaLocalizedException
    {
        /// <summary>
        /// Obsolete.
        /// </summary>
        [Obsolete]
        public LantariaServerException(ResourceManager resourceManager, String resourceKey, CultureInfo culture, params Object[] args)
            : base(resourceManager, resourceKey, culture, args)
        { }


        /// <summary>
        /// obsolete.
        /// </summary>
        [Obsolete]
        public LantariaServerException(ResourceManager resourceManager, String resourceKey, params Object[] args)
            : base(resourceManager, resourceKey, args)
        { }


        public LantariaServerException(String localizedMessage, params Object[] args)
            : base(localizedMessage, args)
        { }


        /// <summary>
        /// Keeps innerException as the cause and formats the message the same way.
        /// </summary>
        public LantariaServerException(Exception innerException, String localizedMessage, params Object[] args)
            : base(innerException, localizedMessage, args)
        { }


        protected LantariaServerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
