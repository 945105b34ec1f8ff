using System;
using System.Runtime.Serialization;

namespace ch.AlraBex.Lantaria
{
    [Serializable]
    public class LantariaServerConfigurationRevisionException : LantariaServerException
    {
        /// <summary>
        /// message passes through String.Format in LantariaException, so braces in it need escaping.
        /// </summary>
        public LantariaServerConfigurationRevisionException(String message)
            : base(message)
        {
        }


        protected LantariaServerConfigurationRevisionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
