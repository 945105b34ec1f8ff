using System;
using System.Collections;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Utils
{
	/// <summary>
	/// Type converter that lets PropertyGrid list properties by PropertyOrderAttribute and then by
	/// name.
	/// </summary>
	public class PropertySorter : ExpandableObjectConverter
	{
		#region Overriden methods

		/// <summary>
		/// Called by PropertyGrid to determine if a type supports properties
		/// </summary>
		/// <param name="context">Reference to a ITypeDescriptorContext</param>
		/// <returns>
		/// Returns true if the given object supports the GetProperties method.
		/// </returns>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			//In our example we have no need to
			//look at the context
			return true;
		}

		/// <summary>
		/// Called by PropertyGrid to retrieve a list of properties.
		/// </summary>
		/// <param name="context">Reference to a ITypeDescriptorContext</param>
		/// <param name="value">The component to retrieve the properties for</param>
		/// <param name="attributes">
		/// Reference to an array of attribues.
		/// PropertyGrid only supports Browsable attributes
		/// </param>
		/// <returns>
		/// Returns a sorted PropertyDescriptorCollection
		/// </returns>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, Object value, Attribute[] attributes)
		{
			//Get the properties for this type
			var properties = TypeDescriptor.GetProperties(value, attributes);

			//Create a collection of PropertyOrderPair objects
			var orderedList = new ArrayList();

			//Iterate through the available properties
			foreach (PropertyDescriptor property in properties)
			{
				var attribute = property.Attributes[typeof(PropertyOrderAttribute)];
				// Properties without the attribute get order 0, so they sort among explicit order
				// 0 and before any positive order.
				var newPair = attribute != null ? new PropertyOrderPair(property.Name, (attribute as PropertyOrderAttribute).Order) : new PropertyOrderPair(property.Name, 0);

				//Add the PropertyOrderPair to the PropertyOrderCollection
				orderedList.Add(newPair);
			}

			//Sort the list in ascending order
			orderedList.Sort();

			//Create an ArrayList for the Property names
			var propertyNames = new ArrayList();

			//Export the sorted property names to an ArrayList
			foreach (PropertyOrderPair propOrder in orderedList)
			{
				propertyNames.Add(propOrder.Name);
			}

			//Return the sorted PropertyDescriptorCollection
			return properties.Sort((string[]) propertyNames.ToArray(typeof(string)));
		}

		#endregion
	}

	/// <summary>
	/// Class used to set Property ordering
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyOrderAttribute : Attribute
	{
		#region Properties

		/// <summary>
		/// Get the property order 
		/// </summary>
		public int Order
		{
			get
			{
				return m_order;
			}
		}

		#endregion

		#region members, constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="order">Order that the property will be displayed in the PropertyGrid</param>
		public PropertyOrderAttribute(int order)
		{
			m_order = order;
		}


		private readonly int m_order;

		#endregion
	}

	/// <summary>
	/// Helper class used to sorted properties
	/// </summary>
	public class PropertyOrderPair : IComparable
	{
		#region Properties
		public string Name
		{
			get
			{
				return m_name;
			}
		}
		#endregion
		
		#region members, constructors

		public PropertyOrderPair(string name, int order)
		{
			m_order = order;
			m_name = name;
		}

		private readonly int m_order;
		private readonly string m_name;
		#endregion

		#region IComparable Members

		/// <summary>
		/// Lower order first; equal orders fall back to a culture-sensitive name comparison. For
		/// example orders 2, 0, 0 with names B, C, A give A, C, B.
		/// </summary>
		public int CompareTo(Object obj)
		{
			var miOrder = ((PropertyOrderPair) obj).m_order;
			if (miOrder == m_order)
			{
				var tmpName = ((PropertyOrderPair) obj).m_name;
				return string.Compare(m_name, tmpName);
			}
			// Comparing with the greater-than test avoids the overflow that subtracting two ints
			// could cause.
			return miOrder > m_order ? -1 : 1;
		}

		#endregion
	}
}
