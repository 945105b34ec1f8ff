/*
 * Concrete exception over LantariaLocalizedException whose constructors only forward: the resource
 * forms look the message up by key, optionally in a given culture, the string form takes already
 * localized text, and all then format it with args.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Runtime.Serialization;

namespace ch.AlraBex.Lantaria
{
    [Serializable]
    public class LanneNoException : LantariaLocalizedException
    {
        public LanneNoException(ResourceManager resourceManager, String resourceKey, CultureInfo culture, params Object[] args)
            :
                base(resourceManager, resourceKey, culture, args)
        {
        }


        public LanneNoException(ResourceManager resourceManager, String resourceKey, params Object[] args)
            :
                base(resourceManager, resourceKey, args)
        {
        }


        public LanneNoException(String localizedMessage, params Object[] args)
            :
                base(localizedMessage, args)
        {
        }


        /// <summary>
        /// Deserialization constructor used by the Serializable runtime.
        /// </summary>
        protected LanneNoException(SerializationInfo info, StreamingContext context)
            :
                base(info, context)
        {
        }
    }
}
