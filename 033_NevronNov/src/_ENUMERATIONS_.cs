using System;
using Nevron.Nov;

namespace Nevron.Nov
{
	/// <summary>
	/// Describes the different value types supported by the Var system.
	/// </summary>
	public enum ENVarType
	{
		/// <summary>
		/// Boolean value container that supports conversion from and to all Var types.
		/// Wraps the Boolean type.
		/// </summary>
		Boolean,

		/// <summary>
		/// Byte value container that supports conversion from and to all Var types.
		/// Wraps the Byte type.
		/// </summary>
		Byte,

		/// <summary>
		/// Int32 value container that supports conversion from and to all Var types.
		/// Wraps the Int32 type.
		/// </summary>
		Int32,

		/// <summary>
		/// Int64 value container that supports conversion from and to all Var types.
		/// Wraps the Int64 type.
		/// </summary>
		Int64,

		/// <summary>
		/// Single value container that supports conversion from and to all Var types.
		/// Wraps the Single type.
		/// </summary>
		Single,

		/// <summary>
		/// Double value container that supports conversion from and to all Var types.
		/// Wraps the Double type.
		/// </summary>
		Double,

		/// <summary>
		/// Decimal value container that supports conversion from and to all Var types.
		/// Wraps the Decimal type.
		/// </summary>
		Decimal,

		/// <summary>
		/// Measure value container that supports conversion from and to all Var types.
		/// Wraps the Measure class.
		/// </summary>
		Measure,

		/// <summary>
		/// DateTime value container that supports conversion from and to all Var types.
		/// Wraps the DateTime type.
		/// </summary>
		DateTime,

		/// <summary>
		/// String value container that supports conversion from and to all Var types.
		/// Wraps the String type.
		/// </summary>
		String,

		/// <summary>
		/// Empty value container that supports conversion from and to all Var types.
		/// Wraps a null or Empty value.
		/// </summary>
		Empty,

		/// <summary>
		/// Array value container.
		/// </summary>
		Array,

		/// <summary>
		/// Var value container.
		/// </summary>
		Var,

		/// <summary>
		/// Object value container.
		/// </summary>
		Object
	}

	/// <summary>
	/// The NOV versions are specified by the version number.
	/// </summary>
	public enum ENVersionNumber
	{
		/// <summary>
		/// NEVRON OPEN VISION 2013 VOLUME 1
		/// </summary>
		v2013Vol1 = 0,

		/// <summary>
		/// NEVRON OPEN VISION 2014 VOLUME 1
		/// </summary>
		v2014Vol1 = 1,

		/// <summary>
		/// NEVRON OPEN VISION 2014 VOLUME 2
		/// </summary>
		v2014Vol2 = 2,

		/// <summary>
		/// NEVRON OPEN VISION 2015 VOLUME 1
		/// </summary>
		v2015Vol1 = 3,
	}
}
