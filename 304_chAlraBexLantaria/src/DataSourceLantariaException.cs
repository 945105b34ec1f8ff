using System;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Exception thrown when the DataSource  should performs an action is failing.
    /// </summary>
    [Serializable]
    public class DataSourceLantariaException : LantariaException
    {
        public DataSourceLantariaException(String message)
            : base(message)
        {
        }


        /// <summary>
        /// message is a composite format string; braces in it must match args or String.Format
        /// throws.
        /// </summary>
        public DataSourceLantariaException(String message, params Object[] args)
            : base(String.Format(message, args))
        {
        }
    }
}
