/*
 * Wraps an enum value and looks up its display text under the key "EnumTypeName_Value" in a
 * ResourceManager.
 */
using System.Resources;

namespace ch.AlraBex.Lantaria {

	public class EnumerationItem<TEnum>
	{
		/// <summary>
		/// Static per closed generic type, so each TEnum needs its own manager set.
		/// </summary>
		public static System.Resources.ResourceManager ResourceManager { get; set; }

		#region Properties

		public TEnum Value => m_value;

		public string DisplayText
		{
			get
			{
				if (ResourceManager != null)
					return ResourceManager.GetString(string.Format("{0}_{1}", typeof(TEnum).Name, m_value));

				throw new System.ArgumentNullException("ResourceManager");
			}
		}

		#endregion

		public EnumerationItem(TEnum value)
		{
			m_value = value;
		}

		private readonly TEnum m_value;
	}
}
