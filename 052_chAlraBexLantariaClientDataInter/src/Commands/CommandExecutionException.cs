/*
 * Exception whose message is meant for display; LocalizedMessage returns the same Message given to
 * the base Exception, with or without an inner exception.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Commands
{
    public class CommandExecutionException : Exception
    {
        public string LocalizedMessage => Message;
        
        public CommandExecutionException(string localizedMessage):base(localizedMessage)
        {
        }

        public CommandExecutionException(Exception innerException, string localizedMessage):base(localizedMessage,innerException)
        {
        }
    }
}
