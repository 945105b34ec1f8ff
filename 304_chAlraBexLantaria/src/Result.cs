namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Represent the kind of result when a validation occurs
    /// </summary>
    public enum Result
    {
        /// <summary>
        /// Means no problem and the operation can be done without restriction
        /// </summary>
        Information,

        SuccessWithDifferences,

        /// <summary>    
        /// Means that a problem has been discovered and the user has been informed of it but the operation can be done without restriction
        /// </summary>
        Warning,

        /// <summary>
        /// Means that a problem has been discovered and the operation can't be done to avoid consequence difficulties
        /// </summary>
        Error,

        ErrorLoadingProject = 4
    }
}
