/*
 * Holds the display settings for one physical quantity: whether it is preferred, which unit is
 * shown by default, and which units are offered. Two instances are equal when they match on the
 * quantity, the flag and the default unit, and hold the same preferred units in any order.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria
{
	/// <summary>
	/// Defines how a physical quantity is displayed to the user.
	/// </summary>
	[Serializable]
	public class PhysicalQuantityPreferences : IEquatable< PhysicalQuantityPreferences >
	{
		#region Fields

		private readonly PhysicalQuantity m_quantity;
		private readonly List< Unit> m_preferredUnits;

		#endregion

		#region Properties

		public PhysicalQuantity Quantity => m_quantity;

		public Boolean IsPreferred { get; set; }

		public Unit DefaultUnit { get; set; }

		public List< Unit> PreferredUnits => m_preferredUnits;

		#endregion

		/// <summary>
		/// Uses the defaults for a quantity with no stored settings: it is marked preferred, shows
		/// its reference unit, and offers all of its units.
		/// </summary>
		public PhysicalQuantityPreferences( PhysicalQuantity quantity )
			: this( quantity,
			   /*isPreferred*/true,
			   /*defaultUnit*/quantity.ReferenceUnit,
			   /*preferredUnits*/quantity.Units )
		{
		}

		/// <param name="preferredUnits">MUST contain the <paramref name="defaultUnit"/></param>
		public PhysicalQuantityPreferences( PhysicalQuantity quantity,
										Boolean isPreferred,
										Unit defaultUnit,
										IEnumerable< Unit> preferredUnits )
		{
			m_quantity = quantity;
			IsPreferred = isPreferred;
			DefaultUnit = defaultUnit;
			// Copies the sequence into a new list, so later changes to the caller's collection do
			// not reach this instance.
			m_preferredUnits = new List< Unit>( preferredUnits );
		}

		public Boolean Equals( PhysicalQuantityPreferences other )
		{
			if ( other == null ) return false;

			// The count check together with the containment loop compares the preferred units
			// without regard to their order.
			if ( m_quantity.Equals( other.m_quantity ) && IsPreferred == other.IsPreferred && DefaultUnit.Equals( other.DefaultUnit ) && m_preferredUnits.Count == other.m_preferredUnits.Count ) 
			{
				foreach ( var preferredUnit in m_preferredUnits )
				{
					if ( !other.m_preferredUnits.Contains( preferredUnit ) ) return false;
				}

				return true;
			}

			return false;
		}

		public override Boolean Equals( Object obj )
		{
			var obj2 = obj as PhysicalQuantityPreferences;
			return obj2 != null && Equals( obj2 );
		}

		/// <summary>
		/// Hashes only the quantity, which equal instances always share, so the hash stays stable
		/// when the flag or the unit lists change.
		/// </summary>
		public override Int32 GetHashCode() => m_quantity.GetHashCode();

		public override String ToString() => $"{Quantity}: Unit={DefaultUnit}; IsPreferred={IsPreferred}; PreferredUnits.Count={PreferredUnits?.Count ?? 0}";
	}
}
