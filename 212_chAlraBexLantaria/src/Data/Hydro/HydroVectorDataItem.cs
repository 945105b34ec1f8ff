/*
 * Holds one optional polar vector measurement with its timestamp, flags and speed, which go to the
 * static base item. The entity constructor passes the entity's identifier down and then keeps the
 * entity as configuration, which is not serialized and must be reassigned after deserialization.
 * Missing values read as zero vectors, so HasMeasurement is what tells absent from zero.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Hydro;

[ProtoContract]
public class HydroVectorDataItem : HydroStaticDataItem,
                                   ILantariaVectorDataItem
{
	#region Constructors

	public HydroVectorDataItem(ILantariaDataEntityIdentifier identifier,
	                           DateTime timeStamp,
	                           DataFlags dataFlags,
	                           LantariaPolarValue? value,
	                           float? speed)
		: base(identifier, timeStamp, dataFlags, speed)
	{ 
		m_value = value;
	}

	/// <summary>
	/// Chains to the identifier constructor first, so m_configuration is only set after the base
	/// has stored the identifier.
	/// </summary>
	public HydroVectorDataItem(HydroVectorDataEntity entity,
	                           DateTime timeStamp,
	                           DataFlags dataFlags,
	                           LantariaPolarValue? value,
	                           float? speed)
		: this(entity.Identifier,timeStamp,dataFlags,value,speed)
	{ 
		m_configuration = entity;
	}

	public HydroVectorDataItem()
	{
	}

	#endregion

	#region Class Members

	[ProtoMember(1)]
	LantariaPolarValue? m_value;

	[ProtoIgnore]
	HydroVectorDataEntity m_configuration;


	#endregion

	#region Properties

	public override DataType DataType => DataType.Vector;

	public override HydroDataType HydroDataType => HydroDataType.VectorData;

	public override bool HasMeasurement => m_value.HasValue;

	/// <summary>
	/// Yields the origin when no value is stored.
	/// </summary>
	public LantariaCartesianValue CartesianValue => m_value?.ConvertToCartesian() ?? new LantariaCartesianValue(0, 0);

	/// <summary>
	/// Hides the base Configuration; GetConfiguration reads through this property.
	/// </summary>
	public new HydroVectorDataEntity Configuration => m_configuration;

	/// <summary>
	/// 9 bytes are counted for a stored vector and 1 for an empty one, on top of the base size.
	/// </summary>
	public override long DataSize => (HasMeasurement ? 9 : 1) + base.DataSize;

	public LantariaPolarValue Value => m_value ?? new LantariaPolarValue(0, 0);

	/// <inheritdoc />
	IVectorDataEntity ILantariaVectorDataItem.Configuration
	{
		get => GetConfiguration<IVectorDataEntity>();
		set => SetConfiguration(value);
	}

	#endregion

	/// <inheritdoc />
	protected override T GetConfiguration<T>()
	{
		return Configuration as T;
	} //GetConfiguration


	/// <inheritdoc />
	protected override void SetConfiguration<T>(T configuration)
	{
		// Any configuration other than a HydroVectorDataEntity sets m_configuration to null.
		m_configuration = configuration as HydroVectorDataEntity;
	}
} //HydroVectorDataItem
