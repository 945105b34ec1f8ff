/*
 * An exception for an invalid value that can carry the Guid of the pane involved, set through a
 * constructor or the PaneId property.
 */
using System;

namespace ch.AlraBex.Lantaria.Exceptions
{
    [Serializable]
    public class LantariaInvalidValueException : LantariaException
    {
        /// <summary>
        /// Holds Guid.Empty unless the id constructor or the setter is used.
        /// </summary>
        private Guid m_paneId;

		public LantariaInvalidValueException(string message) : base(message)
		{

		}

        public LantariaInvalidValueException(Guid id, string message)
            : base(message)
        {
            m_paneId = id;
        }

		/// <summary>
		/// String.Format throws a FormatException if the message refers to more placeholders than
		/// args supplies.
		/// </summary>
		public LantariaInvalidValueException(String message, params object[] args) : base(String.Format(message, args))
		{
			
		}
        
        public Guid PaneId
        {
            get { return m_paneId; }
            set { m_paneId = value; }
        }
    }    
}
