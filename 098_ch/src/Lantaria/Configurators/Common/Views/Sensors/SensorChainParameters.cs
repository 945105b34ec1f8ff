/*
 * Defines two empty abstract base view models for sensor chain views, both deriving from
 * LantariaViewModel. The properties variant adds a settable title and a read-only chain that
 * subclasses must supply.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Sensors;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace Lantaria.Configurators.Common.Views.Sensors;

public abstract class SensorChainParametersViewModel : LantariaViewModel
{
#region Constructors

protected SensorChainParametersViewModel()
{
}

#endregion
}

public abstract class SensorChainPropertiesViewModel : LantariaViewModel
{
#region Constructors

protected SensorChainPropertiesViewModel()
{
}

#endregion

#region Properties

public string Title { get; set; }

public abstract SensorChain SensorChain { get; }

#endregion
}
