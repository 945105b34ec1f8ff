/*
 * Code-behind for a user control whose constructor only loads its markup.
 */
using System.Windows.Controls;

namespace Lantaria.Configurators.Common.Views.Sensors;

public partial class ComposedSensorChainParameters : UserControl
{
#region Constructors

public ComposedSensorChainParameters()
{
	InitializeComponent();
}

#endregion
}
