namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors;

public class SensorFamily : IEquatable<SensorFamily>
{
	public Guid Id { get; }

	public string Name { get; }

	public Uri SketchImageUri { get; }

	public SignalCoupling AllowedCouplings { get; }

	public PhysicalQuantity SensorPhysicalQuantity { get; }

	public IEnumerable<PhysicalQuantity> AvailablePhysicalQuantities { get; }

	public SensorFamily(Guid id, string name, Uri sketchImageUri, SignalCoupling allowedCouplings, PhysicalQuantity sensorPhysicalQuantity)
		: this(id, name, sketchImageUri, allowedCouplings, sensorPhysicalQuantity, null)
	{
	}

	public SensorFamily(Guid id, string name, Uri sketchImageUri, SignalCoupling allowedCouplings, PhysicalQuantity sensorPhysicalQuantity, IEnumerable<PhysicalQuantity> availablePhysicalQuantities)
	{
		Id = id;
		Name = name;
		SketchImageUri = sketchImageUri;
		AllowedCouplings = allowedCouplings;
		SensorPhysicalQuantity = sensorPhysicalQuantity;
		AvailablePhysicalQuantities = availablePhysicalQuantities;
	}

	public bool Equals(SensorFamily other)
	{
		if (other == null)
		{
			return false;
		}
		return Id.Equals(other.Id);
	}

	public override bool Equals(object obj)
	{
		return Equals(obj as SensorFamily);
	}

	public override int GetHashCode()
	{
		return Id.GetHashCode();
	}

	public override string ToString()
	{
		return Name;
	}
}
