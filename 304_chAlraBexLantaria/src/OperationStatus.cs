namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Status of an operation
    /// </summary>
    public enum OperationStatus
    {
        /// <summary>
        /// The operation is waiting to start
        /// </summary>
        Waiting = 0,
        /// <summary>
        /// The operation is currently running
        /// </summary>
        InProgress = 1,
        /// <summary>
        /// the operation is finished
        /// </summary>
        Finished = 2,
        /// <summary>
        /// An error happened during the operation
        /// </summary>
        Error = 3
    }
}
