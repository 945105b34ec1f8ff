namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceRegister;

using ch.AlraBex.Lantaria.Common.Configuration;

/// <summary>
/// Represents the configuration node descriptor information for a hardware device.
/// </summary>
/// <typeparam name="T">The type of hardware type.</typeparam>
/// <seealso cref="System.IEquatable{T}" />
public class HardwareDeviceInformation<T> : IEquatable<HardwareDeviceInformation<T>>
{
	/// <summary>
	/// Gets the type of the configuration node.
	/// </summary>
	public ConfigurationNodeType ConfigurationNodeType { get; }

	/// <summary>
	/// Gets the name of hardware device.
	/// </summary>
	public string Name { get; }

	/// <summary>
	/// Gets the image for the hardware device.
	/// </summary>
	public Uri? Image { get; }

	/// <summary>
	/// Gets the hardware type.
	/// </summary>
	/// <value>The type of the hardware.</value>
	public T HardwareType { get; }

	/// <summary>
	/// Gets the support parent identifier for the hardware device.
	/// </summary>
	public IEnumerable<SystemType> ParentIdentifier { get; }

	/// <summary>
	/// Gets the function to create new configurationNode node.
	/// </summary>
	public Func<ConfigurationNode> CreateConfigurationNode { get; }

	/// <summary>
	/// Initializes a new instance of the <see cref="HardwareDeviceInformation{T}" /> class.
	/// </summary>
	/// <param name="configurationNodeType">Type of the configuration node.</param>
	/// <param name="name">The name.</param>
	/// <param name="image">The image.</param>
	/// <param name="hardwareType">The hardware type.</param>
	/// <param name="parentIdentifier">The parent identifier.</param>
	/// <param name="createConfigurationNode">The create configurationNode.</param>
	public HardwareDeviceInformation(ConfigurationNodeType configurationNodeType, string name, Uri? image, T hardwareType, IEnumerable<SystemType> parentIdentifier, Func<ConfigurationNode> createConfigurationNode)
	{
		ConfigurationNodeType = configurationNodeType;
		Name = name;
		Image = image;
		HardwareType = hardwareType;
		ParentIdentifier = parentIdentifier;
		// CreateConfigurationNode is stored, not invoked, so a node is built only when a caller
		// runs it, once per call. ParentIdentifier is the given sequence itself, so a lazy
		// sequence is evaluated again on each enumeration.
		CreateConfigurationNode = createConfigurationNode;
	}

	/// <summary>
	/// Indicates whether the current object is equal to another object of the same type.
	/// </summary>
	/// <param name="other">An object to compare with this object.</param>
	/// <returns>true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.</returns>
	public bool Equals(HardwareDeviceInformation<T>? other)
	{
		if (other != null)
		{
			// Equality looks only at HardwareType: entries differing in name, image, node type or
			// parents still compare equal. The null-forgiving operator means a null HardwareType
			// on this side throws NullReferenceException.
			return HardwareType!.Equals(other.HardwareType);
		}

		return false;
	}

	/// <summary>
	/// Returns a hash code based on the hardware type.
	/// </summary>
	/// <returns>A hash code for this instance.</returns>
	public override int GetHashCode()
	{
		return HardwareType?.GetHashCode() ?? 0;
	}
}
