/*
 * Signals that the user aborted, using a message looked up by resource key.
 */
using System;

namespace ch.AlraBex.Lantaria.Exceptions
{
    [Serializable]
    public class UserAbortException : LantariaException
    {
        public UserAbortException()        
            : base(LocalizationHelper.GetString("UserAbortException"))
        {
        }
    }
}
