using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ch.AlraBex.Lantaria;
using static ch.AlraBex.Lantaria.DimensionIdentifier;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;

namespace ch.AlraBex.Lantaria.Client.Series
{
  /// <summary>
  /// Describe the valid type of the dimension of an <see cref="IDataSeries"/>.
  /// </summary>
  public class SeriesDimensionType
  {
    /// <summary>
    /// Registry keyed by identifier Guid and filled by the static field initializers below, so it
    /// must be declared before them. Dictionary.Add throws if two types share an Id.
    /// </summary>
    private static readonly Dictionary<Guid, SeriesDimensionType> m_allSeriesDimensionTypes = new Dictionary<Guid, SeriesDimensionType>();

    /// <summary>Value of dimension DimensionIdentifier Time.</summary>

    public static readonly SeriesDimensionType Time = AddSeriesDimensionType(DimensionIdentifier.Time, 0);

    /// <summary>Value of dimension DimensionIdentifier ElapsedTime.</summary>

    public static readonly SeriesDimensionType ElapsedTime = AddSeriesDimensionType(DimensionIdentifier.ElapsedTime, 0, SystemUnitsProvider.PhysicalQuantities.ElapsedTime);

    /// <summary>Value of dimension DimensionIdentifier Duration.</summary>

    public static readonly SeriesDimensionType Duration = AddSeriesDimensionType(DimensionIdentifier.Duration, 0, SystemUnitsProvider.PhysicalQuantities.Time);

    /// <summary>Value of dimension DimensionIdentifier Amplitude.</summary>

    public static readonly SeriesDimensionType Amplitude = AddSeriesDimensionType(ch.AlraBex.Lantaria.DimensionIdentifier.Amplitude, 1, PhysicalQuantity.AllPhysicalQuantities);

    /// <summary>Value of dimension DimensionIdentifier Phase.</summary>

    public static readonly SeriesDimensionType Phase = AddSeriesDimensionType(DimensionIdentifier.Phase, 2,
      SystemUnitsProvider.PhysicalQuantities.Phase);

    /// <summary>Value of dimension DimensionIdentifier Angle.</summary>

    public static readonly SeriesDimensionType Angle = AddSeriesDimensionType(ch.AlraBex.Lantaria.DimensionIdentifier.Angle, 3, SystemUnitsProvider.PhysicalQuantities.Angle);

    /// <summary>Value of dimension DimensionIdentifier Frequency.</summary>

    public static readonly SeriesDimensionType Frequency = AddSeriesDimensionType(DimensionIdentifier.Frequency, 4,
      SystemUnitsProvider.PhysicalQuantities.Frequency);

    /// <summary>Value of dimension DimensionIdentifier X.</summary>
    public static readonly SeriesDimensionType X = AddSeriesDimensionType(DimensionIdentifier.X, 5, PhysicalQuantity.AllPhysicalQuantities);

    /// <summary>Value of dimension DimensionIdentifier Y.</summary>
    public static readonly SeriesDimensionType Y = AddSeriesDimensionType(DimensionIdentifier.Y, 6, PhysicalQuantity.AllPhysicalQuantities);

    /// <summary>Value of dimension DimensionIdentifier ORDERS.</summary>

    public static readonly SeriesDimensionType Orders = AddSeriesDimensionType(DimensionIdentifier.Orders, 10, SystemUnitsProvider.PhysicalQuantities.TrackedFrequency);

    /// <summary>Value of dimension DimensionIdentifier LINES.</summary>

    public static readonly SeriesDimensionType Lines = AddSeriesDimensionType(DimensionIdentifier.Lines, 11,
      SystemUnitsProvider.PhysicalQuantities.Generic);

    /// <summary>Value of dimension DimensionIdentifier POINTS.</summary>

    public static readonly SeriesDimensionType Points = AddSeriesDimensionType(DimensionIdentifier.Points, 10,
      SystemUnitsProvider.PhysicalQuantities.Generic);

    /// <summary>Value of dimension DimensionIdentifier Revolutions.</summary>

    public static readonly SeriesDimensionType Revolutions = AddSeriesDimensionType(DimensionIdentifier.Revolutions, 11, SystemUnitsProvider.PhysicalQuantities.TrackedTime);

    /// <summary>Value of dimension DimensionIdentifier Horizontal gap.</summary>

    public static readonly SeriesDimensionType HorizontalGap = AddSeriesDimensionType(DimensionIdentifier.HorizontalGap, 12, PhysicalQuantity.AllPhysicalQuantities);

    /// <summary>Value of Dimension DimensionIdentifier Vertical Gap.</summary>

    public static readonly SeriesDimensionType VerticalGap = AddSeriesDimensionType(DimensionIdentifier.VerticalGap, 13, PhysicalQuantity.AllPhysicalQuantities);
    /// <summary>Value of dimension DimensionIdentifier Waveform X.</summary>
    public static readonly SeriesDimensionType WaveformX = AddSeriesDimensionType(DimensionIdentifier.WaveformX, 14, PhysicalQuantity.AllPhysicalQuantities);
    /// <summary>Value of dimension DimensionIdentifier Waveform Y.</summary>
    public static readonly SeriesDimensionType WaveformY = AddSeriesDimensionType(DimensionIdentifier.WaveformY, 15, PhysicalQuantity.AllPhysicalQuantities);

    /// <summary>Value of dimension DimensionIdentifier RotationSpeed.</summary>

    public static readonly SeriesDimensionType RotationSpeed = AddSeriesDimensionType(DimensionIdentifier.RotationSpeed, 1000, SystemUnitsProvider.PhysicalQuantities.RotationSpeed);

    /// <summary>Value of dimension DimensionIdentifier Pole.</summary>
    public static readonly SeriesDimensionType Pole = AddSeriesDimensionType(DimensionIdentifier.Pole, 16, SystemUnitsProvider.PhysicalQuantities.Pole);

    /// <summary>Value of dimension DimensionIdentifier Machine.</summary>
    public static readonly SeriesDimensionType Machine = AddSeriesDimensionType(DimensionIdentifier.Machine, 17);

    /// <summary>Gets the dimension identifier of this dimension type.</summary>

    public DimensionIdentifier DimensionIdentifier => m_dimensionIdentifier;

    /// <summary>
    /// Gets the identifier of this dimension type.
    /// </summary>
    public Guid Id => m_dimensionIdentifier.Id;

    /// <summary>
    /// Gets the system name of this dimension type.
    /// </summary>
    public string SystemName => m_dimensionIdentifier.SystemName;

    /// <summary>
    /// Gets the name of this dimension type.
    /// </summary>
    public string Name => m_dimensionIdentifier.Name;

    /// <summary>
    /// Gets the short name of this dimension type.
    /// </summary>
    public string ShortName => m_dimensionIdentifier.ShortName;

    /// <summary>Gets the suitable position of the dimension.</summary>
    public int SortIndex => m_sortIndex;

    /// <summary>
    /// Gets the physical quantities associated with this dimension type.
    /// </summary>
    public IEnumerable<PhysicalQuantity> PhysicalQuantities => m_physicalQuantities;

    private readonly DimensionIdentifier m_dimensionIdentifier;
    private readonly int m_sortIndex;
    private readonly PhysicalQuantity[] m_physicalQuantities;

    /// <summary>
    /// The quantities are copied to an array, so later changes to the source sequence do not affect
    /// this type.
    /// </summary>
    protected SeriesDimensionType(DimensionIdentifier dimensionIdentifier, int sortIndex, IEnumerable<PhysicalQuantity> physicalQuantities)
    {
      m_dimensionIdentifier = dimensionIdentifier;
      m_sortIndex = sortIndex;
      m_physicalQuantities = physicalQuantities.ToArray();
    }

    /// <summary>
    /// Calling this forces the class's static initializers to run, so the registry is filled before
    /// it is queried.
    /// </summary>
    internal static void Register()
    {
      // Dummy function, in order to automatically load this class in the right time if SeriesDimensionType becomes empty
    }

    /// <summary>
    /// Gets the <see cref="SeriesDimensionType"/> with the specified identifier.
    /// </summary>
    /// <param name="id"></param>
    /// <returns>The <see cref="SeriesDimensionType"/> with the specified identifier.</returns>
    /// <exception cref="KeyNotFoundException">No <see cref="SeriesDimensionType"/> has the specified identifier.</exception>
    public static SeriesDimensionType GetSeriesDimensionType(Guid id)
    {
      // Throws KeyNotFoundException for an unknown id rather than returning null.
      return m_allSeriesDimensionTypes[id];
    }

    /// <summary>
    /// Retrieves all known <see cref="SeriesDimensionType"/> elements.
    /// </summary>
    /// <returns>The array of all the standard <see cref="SeriesDimensionType"/>.</returns>
    public static ReadOnlyCollection<SeriesDimensionType> GetAllSeriesDimensionTypes()
    {
      // Returns a fresh read-only copy in dictionary order, not ordered by SortIndex.
      return m_allSeriesDimensionTypes.Values.ToList().AsReadOnly();
    }

    /// <summary>
    /// Determines whether the specified object is equal to this one.
    /// </summary>
    /// <param name="obj">The object to compare with this one.</param>
    /// <returns><c>true</c> if the specified object is equal to this one; otherwise, <c>false</c>.</returns>
    public override bool Equals(object obj)
    {
      var sdtObj = obj as SeriesDimensionType;

      // Equality and hash code depend only on the dimension identifier; sort index and physical
      // quantities are ignored.
      return sdtObj != null && m_dimensionIdentifier.Equals(sdtObj.m_dimensionIdentifier);
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>A hash code for this instance.</returns>
    public override int GetHashCode()
    {
      return m_dimensionIdentifier.GetHashCode();
    }

    /// <summary>
    /// Returns a <see cref="System.String"/> that represents this instance.
    /// </summary>
    /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
    public override string ToString()
    {
      return Name;
    }

    /// <summary>
    /// Adds a new series dimension type to the collection of dimensions.
    /// </summary>
    private static SeriesDimensionType AddSeriesDimensionType(DimensionIdentifier dimensionIdentifier, int sortIndex)
    {
      // Used for types with no physical quantity, such as Time and Machine, whose
      // PhysicalQuantities is then empty.
      var seriesDimensionType = new SeriesDimensionType(dimensionIdentifier, sortIndex, new PhysicalQuantity[] { });
      m_allSeriesDimensionTypes.Add(dimensionIdentifier.Id, seriesDimensionType);
      return seriesDimensionType;
    }

    /// <summary>
    /// Adds a new series dimension type to the collection of dimensions.
    /// </summary>
    private static SeriesDimensionType AddSeriesDimensionType(DimensionIdentifier dimensionIdentifier, int sortIndex, PhysicalQuantity physicalQuantity)
    {
      // Wraps the single quantity in a one-element array.
      var seriesDimensionType = new SeriesDimensionType(dimensionIdentifier, sortIndex, new[] { physicalQuantity });
      m_allSeriesDimensionTypes.Add(dimensionIdentifier.Id, seriesDimensionType);
      return seriesDimensionType;
    }

    /// <summary>
    /// Used where a dimension accepts a whole set, such as PhysicalQuantity.AllPhysicalQuantities.
    /// </summary>
    private static SeriesDimensionType AddSeriesDimensionType(DimensionIdentifier dimensionIdentifier, int sortIndex, IEnumerable<PhysicalQuantity> physicalQuantities)
    {
      var seriesDimensionType = new SeriesDimensionType(dimensionIdentifier, sortIndex, physicalQuantities);
      m_allSeriesDimensionTypes.Add(dimensionIdentifier.Id, seriesDimensionType);
      return seriesDimensionType;
    }
  }
}
