namespace ch.AlraBex.Lantaria.Configurators.Capture.Hydro.Views.DetailView
{
    public partial class HydroProcessingBlockViewModel
    {
        private const string ModelPropertyName = nameof(Model);

        private const string PoleCountsPropertyName = nameof(PoleCounts);
    }
}
