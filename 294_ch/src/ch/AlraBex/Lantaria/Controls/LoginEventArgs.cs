/*
 * Event data for a login: it carries the given list of LoginDetails, plus settable IsValid and
 * message properties that a handler fills in to report the outcome.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Controls
{
    public class LoginEventArgs : EventArgs
    {
        private readonly List<LoginDetails> m_loginDetails;

        public bool IsValid { get; set; }

        public List<LoginDetails> LoginDetailsCollection
        {
            get { return m_loginDetails; }
        }

        public string ErrorMessage { get; set; }

        public string InvalidLoginMessage { get; set; }

        public LoginEventArgs(List<LoginDetails> details)
        {
            // Keeps the caller's list instance, so later changes to that list show through
            // LoginDetailsCollection.
            m_loginDetails = details;
        }
    }
}
