/*
 * Carries three entity counts and builds its error text from them. The base exception gets an
 * empty message, and Message is overridden to fill the PlotDataEntitiesLimitationExceptionError
 * resource with ElteToEntities, CurrentNumberOfEntities and CurrentOperationEntities.
 */
using ch.AlraBex.Lantaria.Client.DataHandling;
namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class PlotDataEntitiesLimitationException : LimitationException
    {
        public int ElteToEntities
        {
            get;
            private set;
        }
        public int CurrentNumberOfEntities
        {
            get;
            private set;
        }
        public int CurrentOperationEntities
        {
            get;
            private set;
        }
        public PlotDataEntitiesLimitationException(int elteToEntities, int currentNumberOfEntities, int currentOperationEntities)
          : base(string.Empty)
        {
            ElteToEntities = elteToEntities;
            CurrentNumberOfEntities = currentNumberOfEntities;
            CurrentOperationEntities = currentOperationEntities;
        }
        /// <summary>
        /// Gets an error message explaining the exception.
        /// </summary>
        public override string Message
        {
            get
            {
                // The text is formatted each time Message is read. The arguments fill placeholders
                // 0, 1 and 2 in that order, and a resource using placeholder 3 or higher makes
                // string.Format throw FormatException.
                return string.Format(Properties.Resources.PlotDataEntitiesLimitationExceptionError,
                  ElteToEntities, CurrentNumberOfEntities, CurrentOperationEntities);
            }
        }
    }
}
