using ch.AlraBex.Lantaria.Collections;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract partial class Mpc4g2SpeedProcessingBlockProtectionSection
{
	private readonly LantariaObservableCollection<Mpc4g2GearRatio> _gearRatios = new LantariaObservableCollection<Mpc4g2GearRatio>();

	public LantariaObservableCollection<Mpc4g2GearRatio> GearRatios => _gearRatios;
}
