namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Specifies an enumeration of error types that are possible within the LantariaDataAccessLayer
    /// instance.
    /// </summary>
    public enum LantariaDataAccessLayerErrorCode
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown,

        /// <summary>
        /// (4211) 
        /// (1101) LantariaDataAccessLayer has already been initialized.
        /// </summary>
        AlreadyExisting,

        /// <summary>
        /// (4700-4714) 
        /// (1301) The DSNs DatabaseConnector is null or not existing.
        /// </summary>
        InvalidDsnDatabaseConnector,

        /// <summary>
        /// (4902) 
        /// (2000) Max connections are already used. Connection could not be performed.
        /// </summary>
        TooManyConnections,

        /// <summary>
        /// (18456) 
        /// (2000) Login failed (most likely): That means that the user can't be identified
        /// with the given combination user/password in the database. Perhaps they are
        /// incorrect or wrong.
        /// </summary>
        InvalidUserIdOrPassword,

        /// <summary>
        /// (4060) 
        /// (2000) The database does not exist on the SQL server (for example, if master was
        /// specified).
        /// </summary>
        DbNotFound
    }
}
