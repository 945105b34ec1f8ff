using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.DeviceRules;

namespace ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Sil.Configuration.DeviceRules
{
	/// <summary>
	/// Rlc16 SIL system rules.
	/// </summary>
	/// <seealso cref="ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.DeviceRules.Rlc16Rule" />
	internal class Rlc16SilRule : Rlc16Rule
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Rlc16SilRule"/> class.
		/// </summary>
		public Rlc16SilRule() : base(Rlc16ConfigurationNodeTypeProvider.Rlc16SilDevice)
		{
		}
	}
}
