using System;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Exception class for invalid filter value.
    /// </summary>
    [Serializable]
    public class InvalidFilterValueLantariaException : InvalidFilterLantariaException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:InvalidFilterValueLantariaException"/> class.
        /// </summary>
        public InvalidFilterValueLantariaException()
            :
                base("Invalid value of the filter (a date must be used).")
        {
        }
    }
}
