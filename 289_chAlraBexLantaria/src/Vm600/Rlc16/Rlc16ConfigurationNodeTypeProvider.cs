/*
 * Defines the configuration node types for the RLC16 card and its Standard and SIL variants in one
 * static constructor, then registers the card's localized resources. Each type gets a name and one
 * existing type in its array, giving a device family, a relay family, a logical-function family
 * and a boolean-entity pair. The device, relay and logical-function families each have a Standard
 * child and a SIL child. The types are read-only after construction and are used by the device
 * classes to declare their node type and slot contents.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Sil.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Sil.Configuration.Relays;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.LogicalFunctions;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.Relays;

namespace ch.AlraBex.Lantaria.Vm600.Rlc16;

public static class Rlc16ConfigurationNodeTypeProvider
{
	public static readonly ConfigurationNodeType Rlc16Device;

	public static readonly ConfigurationNodeType Rlc16StandardDevice;

	public static readonly ConfigurationNodeType Rlc16SilDevice;

	public static readonly ConfigurationNodeType Rlc16Relay;

	public static readonly ConfigurationNodeType Rlc16StandardRelay;

	public static readonly ConfigurationNodeType Rlc16SilRelay;

	public static readonly ConfigurationNodeType Rlc16LogicalFunction;

	public static readonly ConfigurationNodeType Rlc16StandardLogicalFunction;

	public static readonly ConfigurationNodeType Rlc16SilLogicalFunction;

	public static readonly ConfigurationNodeType Rlc16BooleanEntity;

	public static readonly ConfigurationNodeType Rlc16LogicalFunctionBooleanEntity;

	/// <summary>
	/// Each type is created after the type it lists, because that field must already hold a value;
	/// moving a line above its parent would pass null in the array.
	/// </summary>
	static Rlc16ConfigurationNodeTypeProvider()
	{
		// Example chain: Rlc16StandardDevice lists Rlc16Device, which lists RackCompatibleCard, so
		// the Standard and SIL devices both lead back to the rack card type.
		Rlc16Device = new ConfigurationNodeType("Rlc16Device", new ConfigurationNodeType[1] { ConfigurationNodeTypeProvider.RackCompatibleCard });
		Rlc16StandardDevice = new ConfigurationNodeType("Rlc16StandardDevice", new ConfigurationNodeType[1] { Rlc16Device });
		Rlc16SilDevice = new ConfigurationNodeType("Rlc16SilDevice", new ConfigurationNodeType[1] { Rlc16Device });
		Rlc16Relay = new ConfigurationNodeType("Rlc16Relay", new ConfigurationNodeType[1] { ConfigurationNodeTypeProvider.Vm600Relay });
		Rlc16StandardRelay = new ConfigurationNodeType("Rlc16StandardRelay", new ConfigurationNodeType[1] { Rlc16Relay });
		Rlc16SilRelay = new ConfigurationNodeType("Rlc16SilRelay", new ConfigurationNodeType[1] { Rlc16Relay });
		Rlc16LogicalFunction = new ConfigurationNodeType("Rlc16LogicalFunction", new ConfigurationNodeType[1] { ConfigurationNodeTypeProvider.LogicalFunction });
		Rlc16StandardLogicalFunction = new ConfigurationNodeType("Rlc16StandardLogicalFunction", new ConfigurationNodeType[1] { Rlc16LogicalFunction });
		Rlc16SilLogicalFunction = new ConfigurationNodeType("Rlc16SilLogicalFunction", new ConfigurationNodeType[1] { Rlc16LogicalFunction });
		Rlc16BooleanEntity = new ConfigurationNodeType("Rlc16BooleanEntity", new ConfigurationNodeType[1] { ConfigurationNodeTypeProvider.BooleanEntity });
		Rlc16LogicalFunctionBooleanEntity = new ConfigurationNodeType("Rlc16LogicalFunctionBooleanEntity", new ConfigurationNodeType[1] { Rlc16BooleanEntity });
		// One resource manager, built from this class's type, is shared by all three
		// registrations, so lookups under any of the three keys read the same resources.
		System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager(typeof(Rlc16ConfigurationNodeTypeProvider));
		LantariaResourceHelper.RegisterResourceProvider("Lantaria.Vm600.Rlc16", resourceManager);
		LantariaResourceHelper.RegisterResourceProvider("Lantaria.Vm600.Rlc16.Rlc16Sil", resourceManager);
		LantariaResourceHelper.RegisterResourceProvider("Rlc16 RLC16", resourceManager);
	}

	/// <summary>
	/// The body is empty; calling it makes the runtime run the static constructor first if it has
	/// not run yet.
	/// </summary>
	internal static void Register()
	{
	}
}
