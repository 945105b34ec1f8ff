/*
 * Pairs a font family name with a font variant so that one specific face can be identified and
 * compared by value.
 */
using Nevron.Nov.DataStructures;
using Nevron.Nov.Graphics;

namespace Nevron.Nov.TrueType
{
	public struct NOTFontDescriptor
	{
		#region Construction
		public NOTFontDescriptor(string familyName, ENFontVariant fontVariant)
		{
			m_FamilyName = familyName;
			m_FontVariant = fontVariant;
		}
		#endregion

		#region Overrdies
		public override bool Equals(object obj)
		{
			// A null argument or an object of another type is not equal to this one.
			if (!(obj is NOTFontDescriptor))
			{
				return false;
			}
			NOTFontDescriptor cmp = (NOTFontDescriptor)obj;
			// Family names use ordinal, case-sensitive string equality, so descriptors for "Arial"
			// and "arial" are not equal.
			return m_FamilyName == cmp.m_FamilyName && m_FontVariant == cmp.m_FontVariant;
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		#endregion

		#region Fields
		public string m_FamilyName;
		public ENFontVariant m_FontVariant;
		#endregion
	}
}
