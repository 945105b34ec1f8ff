/*
 * Signals that the filter engine could not start, with a fixed English message.
 */
using System;

namespace ch.AlraBex.Lantaria.Exceptions
{
    [Serializable]
    public class StartRunningFilterLantariaException : LantariaException
    {
        public StartRunningFilterLantariaException()
            : base("Unable to start filter engine: make sure there is no filter running.")
        {
        }
    }
}
