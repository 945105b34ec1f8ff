using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    public partial class CsvGatewayProcessingBlock
    {
        public LantariaObservableCollection<ILantariaStateEntity> StateEntities { get; } = new LantariaObservableCollection<ILantariaStateEntity>();
    }
}
