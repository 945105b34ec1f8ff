using System;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Exception class for invalid filter criterion.
    /// </summary>
    [Serializable]
    public class InvalidFilterCriterionLantariaException : InvalidFilterLantariaException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:InvalidFilterCriterionLantariaException"/> class.
        /// </summary>
        public InvalidFilterCriterionLantariaException()
            : base("Invalid filter.")
        {
        }
    }
}
