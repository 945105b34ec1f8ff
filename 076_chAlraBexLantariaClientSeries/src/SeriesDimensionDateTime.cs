using System;

namespace ch.AlraBex.Lantaria.Client.Series
{
	/// <summary>
	/// A series dimension class for the type DateTime.
	/// </summary>
	/// <seealso cref="ch.AlraBex.Lantaria.Client.Series.SeriesDimension" />
	/// <seealso cref="ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionDateTime" />
	public class SeriesDimensionDateTime : SeriesDimension, ISeriesDimensionDateTime
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SeriesDimensionDateTime"/> class.
		/// </summary>
		/// <param name="dimensionType">Type of the dimension.</param>
		/// <param name="series">The series.</param>
		public SeriesDimensionDateTime(SeriesDimensionType dimensionType, IDataSeries series) : base(dimensionType, series)
		{
		}

		/// <summary>
		/// Gets a Descriptor of this dimension.
		/// </summary>
		/// <value>The descriptor.</value>
		public override SeriesDimensionDescriptor Descriptor => new SeriesDimensionDateTimeDescriptor(DimensionType);

		/// <summary>
		/// Gets the type of the values associated with this dimension.
		/// </summary>
		/// <value>The type of the values.</value>
		public override SeriesDimensionValuesType ValuesType => SeriesDimensionValuesType.DateTime;

		/// <summary>
		/// Updates the dimension with a new descriptor.
		/// </summary>
		/// <param name="seriesDimensionDescriptor">The series dimension descriptor.</param>
		/// <exception cref="System.ArgumentNullException">thrown if <paramref name="seriesDimensionDescriptor"/> is null</exception>
		/// <exception cref="System.ArgumentException">thrown if <paramref name="seriesDimensionDescriptor"/> is not of type <see cref="SeriesDimensionDateTimeDescriptor"/></exception>
		public override void UpdateFromDescriptor(SeriesDimensionDescriptor seriesDimensionDescriptor)
		{
			// Null is checked first because the type test below also fails for null. Without this
			// check, null would raise ArgumentException instead of the documented
			// ArgumentNullException.
			if (seriesDimensionDescriptor is null)
				throw new ArgumentNullException(nameof(seriesDimensionDescriptor));
			// Any descriptor of another kind is rejected, while SeriesDimensionDateTimeDescriptor
			// and types derived from it pass. Once a descriptor is accepted, the method returns
			// without changing this dimension.
			if (seriesDimensionDescriptor is not SeriesDimensionDateTimeDescriptor )
				throw new ArgumentException(nameof(seriesDimensionDescriptor));
		}
	}
}
