/*
 * A data-source wrapper for state entities with fixed answers: HasSpeed is false and
 * AreSignalsAngleEquals is true.
 */
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.Plot.DataSourceWrapper
{
    public class StateEntityDataSourceWrapper : ISeriesDocumentModelDataSourceWrapper
    {
        public bool HasSpeed { get { return false; } }
        public bool AreSignalsAngleEquals { get { return true; } }
    }
}
