using System;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Exception class for invalid filter operator.
    /// </summary>
    [Serializable]
    public class InvalidFilterOperatorLantariaException : InvalidFilterLantariaException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:InvalidFilterOperatorLantariaException"/> class.
        /// </summary>
        public InvalidFilterOperatorLantariaException()
            : base("Invalid operator of the filter.")
        {
        }
    }
}
