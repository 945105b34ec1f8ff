namespace ch.AlraBex.Lantaria.SystemManagement
{
    public class DatabaseManagementException : Exception
    {
        public DatabaseManagementException(string message)
            : base(message)
        {
        }

        public DatabaseManagementException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
