using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.Plot.DataSourceWrapper
{
    /// <summary>
    /// Supplies the state wrapper for any ILantariaStateEntity. Its rank is 0 and every member is
    /// virtual, so subclasses can override it.
    /// </summary>
    internal class StateEntityDataSourceWrapperProvider : ISeriesDocumentModelDataSourceWrapperFactory
    {
        public virtual int Rank { get { return 0; } }
        
        public virtual bool IsApplicable(ILantariaEntity entity)
        {
            return entity is ILantariaStateEntity;
        }

        /// <summary>
        /// The entity is not read, and every call returns a new wrapper.
        /// </summary>
        public virtual ISeriesDocumentModelDataSourceWrapper GetInstance(ILantariaEntity entity)
        {
            return new StateEntityDataSourceWrapper();
        }
    }
}
