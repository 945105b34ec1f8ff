using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Helpers.PhysicalValueDecimals
{
	/// <summary>
	/// Represents a decimals factory that can calculate the number of decimals of an <see cref="ILantariaStaticDataItem"/> e.g
	/// the number of decimal for acceleration can depend on frequency range
	/// </summary>
	[PublicAPI]
	public interface IDecimalsFactory 
	{
		/// <summary>
		/// Indicates if the decimals factory can apply against the <paramref name="item"/>
		/// </summary>
		/// <param name="item">The item</param>
		/// <returns>true if the factory can be applied against <paramref name="item"/></returns>
		bool CanApply(ILantariaStaticDataItem item);
		
		/// <summary>
		/// Gets the number of decimals based on the properties of <paramref name="item"/>
		/// </summary>
		/// <param name="item">The item</param>
		/// <returns>The number of decimals to be uses</returns>
		int GetDecimalCount(ILantariaStaticDataItem item);
	}
}
