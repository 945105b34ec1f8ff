using System;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Error when dynamically loading parts of the DataObjects
    /// </summary>
    public class LantariaDynamicLoadingException : LantariaException
    {
        /// <summary>
        /// message is formatted with args through the base class.
        /// </summary>
        public LantariaDynamicLoadingException(String message, params Object[] args)
            : base(message, args)
        {
        }


        public LantariaDynamicLoadingException(Exception innerException, String message, params Object[] args)
            : base(innerException, message, args)
        {
        }
    }
}
