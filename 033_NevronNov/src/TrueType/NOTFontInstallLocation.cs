using System;
using System.Collections.Generic;
using Nevron.Nov.DataStructures;
using Nevron.Nov.Graphics;
using Nevron.Nov.Internal;
using Nevron.Nov.IO;

namespace Nevron.Nov.TrueType
{
	public class NOTInstalledFontsMap
	{
		#region Construction
		/// <summary>
		/// Only embeddable fonts are added; non-embeddable system fonts are skipped.
		/// </summary>
		internal NOTInstalledFontsMap(NList<NOTInstalledFont> systemFonts)
		{
			m_Fonts = new NList<NOTInstalledFont>();
			m_FontFamilies = new NMap<string, NOTInstalledFontFamily[]>();
			// An empty systemFonts list makes systemFonts[0] below throw when no Arial-like match
			// exists.
			int fontCount = systemFonts.Count;
			NOTInstalledFont[] fonts = systemFonts.Items;
			for (int i = 0; i < fontCount; i++)
			{
				NOTInstalledFont sysFont = fonts[i];
				if (sysFont.Embeddable)
					InstallFont(sysFont);
			}
			//try to find Arial, the default font
			NOTInstalledFont arial = GetInstalledFontWithFallbackTo(new NOTFontDescriptor("Arial", ENFontVariant.Regular));
			//if we cannot find Arial, get the first available font
			if (arial == null)
				arial = systemFonts[0];
			// The fallback is taken from systemFonts, so it may be a font that was never added to
			// this map because it is not embeddable.
			m_FallbackFont = arial;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets a string array containing the family name of each font in the font map.
		/// Fonts with no family name are excluded.
		/// </summary>
		[NBrowsable(false)]
		public string[] FontFamilies
		{
			get
			{
				NList<string> fontNames = new NList<string>();
				// The lock covers only collecting names; sorting and filtering work on the local
				// list.
				lock (this)
				{
					for (int i = 0, count = m_Fonts.Count; i < count; i++)
					{
						string familyName = m_Fonts[i].m_FontId.m_FamilyName;
						if (familyName != null && familyName.Length > 0)
							fontNames.Add(familyName);
					}
				}

				//sort the list
				fontNames.Sort();

				//remove duplicates
				for (int i = fontNames.Count - 1; i >= 1; i--)
				{
					// Duplicates are removed only when adjacent after sorting, and comparison is
					// case-sensitive, so "arial" and "Arial" both stay.
					if (fontNames[i] == fontNames[i - 1])
						fontNames.RemoveAt(i);
				}

				// only keep those fonts that contain only letters, digits or the space, underscore or minus characters
				ENUnicodeCharFlags[] charFlags = NUnicodeTranslator.Instance.CharFlags;
				// Characters outside ASCII letters, digits, space, '-' and '_' are kept only if
				// their Unicode flags hit this mask; one failing character drops the whole name.
				ENUnicodeCharFlags mask = (ENUnicodeCharFlags)0x7FF000;
				for (int i = fontNames.Count - 1; i >= 0; i--)
				{
					string name = fontNames[i];
					int nameLen = name.Length;
					for (int j = 0; j < nameLen; j++)
					{
						char next = name[j];
						// The char value indexes the flags table directly, so the table must cover
						// every char value.
						ENUnicodeCharFlags nextFlags = charFlags[next];
						if (next >= 'A' && next <= 'Z')
							continue;
						if (next >= 'a' && next <= 'z')
							continue;
						if (next == ' ')
							continue;
						if (next >= '0' && next <= '9')
							continue;
						if (next == '-')
							continue;
						if (next == '_')
							continue;

						if ((nextFlags & mask) == 0)
						{
							NTrace.WriteLine("Font Family [" + fontNames[i] + "] removed.");
							// Removing at i while walking backwards leaves earlier indexes valid;
							// the break stops scanning the removed name.
							fontNames.RemoveAt(i);
							break;
						}
					}
				}

				return fontNames.ToArray();
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Adds the fonts of the specified physical to this font map.
		/// </summary>
		/// <param name="font">Physical font.</param>
		public void InstallFont(NOTPhysicalFont font)
		{
			// Each face from a physical font (one, or several in a collection) is added under a
			// single lock.
			lock (this)
			{
				NOTInstalledFont[] installedFonts = font.InstalledFonts;
				for (int i = 0; i < installedFonts.Length; i++)
					InstallFont(installedFonts[i]);
			}
		}
		/// <summary>
		/// Adds the font with the specified identifier to this font map.
		/// </summary>
		/// <param name="installedFont">Installed font.</param>
		public void InstallFont(NOTInstalledFont installedFont)
		{
			NOTFontDescriptor fontID = installedFont.Descriptor;
			// Skips non-embeddable fonts and any font whose family and variant are already
			// present; the first one added wins.
			if (!installedFont.Embeddable || IsFontInstalled(fontID))
				return;

			//save the installed font
			m_Fonts.Add(installedFont);

			//save the family
			string familyKey = fontID.m_FamilyName.ToLower();
			NOTInstalledFontFamily[] fontFamilies;
			NOTInstalledFontFamily fontFamily = null;
			// Families are keyed by lowercased name, and each key holds an array of families whose
			// names differ only in case.
			if (m_FontFamilies.TryGet(familyKey, out fontFamilies))
			{
				int count = fontFamilies.Length;
				for (int i = 0; i < count; i++)
				{
					// Exact, case-sensitive comparison picks the family within the key's
					// case-variant group.
					if (fontFamilies[i].m_FamilyName == fontID.m_FamilyName)
					{
						fontFamily = fontFamilies[i];
						break;
					}
				}

				//if we cannot find the font family, create a new one
				if (fontFamily == null)
				{
					fontFamily = new NOTInstalledFontFamily(fontID.m_FamilyName);
					NOTInstalledFontFamily[] newFontFamilies = new NOTInstalledFontFamily[count + 1];
					// The array is copied into a larger one, never grown in place.
					System.Array.Copy(fontFamilies, newFontFamilies, count);
					newFontFamilies[count] = fontFamily;
					m_FontFamilies[familyKey] = newFontFamilies;
				}
			}
			else
			{
				//if we cannot find any font families with the specified alias, create a new one
				fontFamily = new NOTInstalledFontFamily(fontID.m_FamilyName);
				m_FontFamilies.Add(familyKey, new NOTInstalledFontFamily[] { fontFamily });
			}

			// Setting a variant overwrites any font already in that slot.
			fontFamily.SetInstalledFont(fontID.m_FontVariant, installedFont);
		}
		/// <summary>
		/// Removes the specified font from this font map.
		/// </summary>
		/// <param name="installedFont">Installed font to remove.</param>
		public void UninstallFont(NOTInstalledFont installedFont)
		{
			// Removal is by family and variant, so whatever font fills that slot is removed, even
			// if it is a different instance.
			UninstallFont(installedFont.Descriptor);
		}
		/// <summary>
		/// Uninstalls the font with the specified identifier.
		/// </summary>
		/// <param name="fontDescriptor">Font identifier.</param>
		public void UninstallFont(NOTFontDescriptor fontDescriptor)
		{
			lock (this)
			{
				string familyKey = fontDescriptor.m_FamilyName.ToLower();
				NOTInstalledFontFamily[] fontFamilies;
				if (m_FontFamilies.TryGet(familyKey, out fontFamilies))
				{
					NOTInstalledFont installedFont = null;
					int faCount = fontFamilies.Length;
					for (int i = 0; i < faCount; i++)
					{
						NOTInstalledFontFamily fontFamily = fontFamilies[i];
						if (fontFamily.m_FamilyName == fontDescriptor.m_FamilyName)
						{
							//try to remove the font from the font family
							installedFont = fontFamily.GetInstalledFont(fontDescriptor.m_FontVariant);
							// Clearing the slot first lets IsEmpty report whether this was the
							// family's last variant.
							fontFamily.SetInstalledFont(fontDescriptor.m_FontVariant, null);

							//if family is empty, get it out of the map
							if (fontFamily.IsEmpty)
							{
								// An emptied family leaves an empty array under the key rather
								// than removing the key.
								fontFamilies = (NOTInstalledFontFamily[])NArrayUtils.RemoveAt(typeof(NOTInstalledFontFamily), fontFamilies, i);
								m_FontFamilies[familyKey] = fontFamilies;
							}

							break;
						}
					}
					// If no family matched, installedFont stays null and removing null is expected
					// to leave the list unchanged.
					m_Fonts.Remove(installedFont);
				}
			}
		}
		/// <summary>
		/// Checks whether a font with the specified identifier is installed in this font map.
		/// </summary>
		/// <param name="fontDescriptor">Font identifier.</param>
		/// <returns>True if a font with the specified identifier is installed in this font map.</returns>
		public bool IsFontInstalled(NOTFontDescriptor fontDescriptor)
		{
			return GetInstalledFontExact(fontDescriptor) != null;
		}
		/// <summary>
		/// Checks whether a font family with the specified family name is installed in this map.
		/// </summary>
		/// <param name="fontFamily">Name of the font family to check for.</param>
		/// <param name="caseSensitive">If true the search will be case-sensitive.</param>
		/// <returns>True if the font family value is installed in this map.</returns>
		public bool IsFontFamilyInstalled(string fontFamily, bool caseSensitive)
		{
			return GetFontFamily(fontFamily, caseSensitive) != null;
		}
		public NOTInstalledFontFamily GetFontFamily(string fontFamily, bool caseSensitive)
		{
			// The lowercased name selects the group; case sensitivity then only decides which
			// member is returned.
			string family_lower = fontFamily.ToLower();
			NOTInstalledFontFamily[] systemFontFamilies;

			if (!m_FontFamilies.TryGet(family_lower, out systemFontFamilies))
				return null;

			if (!caseSensitive)
				return systemFontFamilies.Length > 0 ? systemFontFamilies[0] : null;

			int count = systemFontFamilies.Length;
			for (int i = 0; i < count; i++)
			{
				NOTInstalledFontFamily fontFamilies = systemFontFamilies[i];
				if (fontFamilies.m_FamilyName == fontFamily)
					return fontFamilies;
			}

			return null;
		}
		#endregion

		#region Implementation
		internal void Validate()
		{
		}
		/// <summary>
		/// Gets an exact match for the specified identifier from the installed fonts.
		/// </summary>
		/// <param name="id">Identifier to match.</param>
		/// <returns>An installed font that exactly matches the specified font id, null otherwise.</returns>
		internal NOTInstalledFont GetInstalledFontExact(NOTFontDescriptor id)
		{
			lock (this)
			{
				// Lookup here is case-insensitive, so it may find a font that InstallFont's
				// case-sensitive family match would treat as a different family.
				string familyKey = id.m_FamilyName.ToLower();
				NOTInstalledFontFamily[] fontFamilies;
				if (!m_FontFamilies.TryGet(familyKey, out fontFamilies))
					return null;

				int fontFamilyCount = fontFamilies.Length;
				for (int i = 0; i < fontFamilyCount; i++)
				{
					NOTInstalledFontFamily fontFamilie = fontFamilies[i];
					// The family name is lowercased on every comparison; the first case-variant in
					// the array wins.
					if (fontFamilie.m_FamilyName.ToLower() == familyKey)
						return fontFamilie.GetInstalledFont(id.m_FontVariant);
				}
				return null;
			}
		}
		/// <summary>
		/// Gets an exact match for the specified identifier from the installed fonts.
		/// If not exact match is found, a compatible match is tried.
		/// </summary>
		/// <param name="id">Identifier to match.</param>
		/// <returns>An installed font that exactly matches the specified font id, otherwise a compatible one that doesn't have the exact font family name.</returns>
		internal NOTInstalledFont GetInstalledFontWithFallbackTo(NOTFontDescriptor id)
		{
			lock (this)
			{
				string familyKey = id.m_FamilyName.ToLower();
				NOTInstalledFontFamily[] fontFamilies;
				if (m_FontFamilies.TryGet(familyKey, out fontFamilies))
				{
					int fontFamilyCount = fontFamilies.Length;
					for (int i = 0; i < fontFamilyCount; i++)
					{
						NOTInstalledFontFamily fontFamilie = fontFamilies[i];
						if (fontFamilie.m_FamilyName.ToLower() == familyKey)
							return fontFamilie.GetInstalledFontWithFallback(id.m_FontVariant);
					}
				}

				//match by PANOSE
				NPanoseNumber panose = NPanoseTable.Instance.GetPanose(id.m_FamilyName, id.m_FontVariant);
				if (panose != null)
				{
					NOTInstalledFont font = GetClosestMatch(panose);
					if (font != null)
						return font;
				}

				return m_FallbackFont;
			}
		}
		/// <summary>
		/// Gets an exact match for the specified identifier from the installed fonts.
		/// </summary>
		/// <param name="url">Identifier to match.</param>
		/// <returns>An installed font that exactly matches the specified font id, the fallback font otherwise.</returns>
		internal NOTInstalledFont GetInstalledFontExact(string url)
		{
			lock (this)
			{
				int count = m_Fonts.Count;
				NOTInstalledFont[] elements = m_Fonts.Items;
				for (int i = 0; i < count; i++)
				{
					NOTInstalledFont installedFont = elements[i];
					if (String.Equals(installedFont.URL, url, StringComparison.OrdinalIgnoreCase))
						return installedFont;
				}

				// An unmatched path returns the fallback font, not null, so callers cannot tell a
				// miss from a hit on it.
				return m_FallbackFont;
			}

		}
		internal bool CanSubTypeFace(NList<string> familyNames, ENFontVariant fontVariant)
		{
			lock (this)
			{
				int fontCount = familyNames.Count;
				string[] names = familyNames.Items;
				// One descriptor is reused across the loop; only the family name changes between
				// checks.
				NOTFontDescriptor fontID = new NOTFontDescriptor();
				fontID.m_FontVariant = fontVariant;
				for (int i = 0; i < fontCount; i++)
				{
					fontID.m_FamilyName = names[i];
					// Every listed family must have the exact variant; one missing means false. An
					// empty list gives true.
					if (!IsFontInstalled(fontID))
						return false;
				}

				return true;
			}
		}
		/// <summary>
		/// Gets installed font that has the closest match with the specified PANOSE.
		/// </summary>
		/// <param name="panose">PANOSE descriptor</param>
		/// <returns>The font that has the closest match with the passed PANOSE.</returns>
		internal NOTInstalledFont GetClosestMatch(NPanoseNumber panose)
		{
			lock (this)
			{
				int count = m_Fonts.Count;
				if (count == 0)
					return null;

				//Get the panose number
				long panoseNum = panose.GetNumber(NPanoseHelpers.PanoseWeight);

				NOTInstalledFont[] systemFonts = m_Fonts.Items;
				NOTInstalledFont closestMatch = systemFonts[0];
				// Distance is the absolute difference of weighted PANOSE numbers; for example 1200
				// against 1150 gives 50.
				long closestDistance = Math.Abs(closestMatch.ActualPanoseWeight - panoseNum);
				for (int i = 1; i < count; i++)
				{
					NOTInstalledFont font = systemFonts[i];
					long distance = Math.Abs(font.ActualPanoseWeight - panoseNum);
					// Strict less-than keeps the earliest font on ties; an exact match (distance
					// 0) ends the search.
					if (distance < closestDistance)
					{
						closestMatch = font;
						closestDistance = distance;
						if (closestDistance == 0)
							break;
					}
				}

				return closestMatch;
			}
		}
		/// <summary>
		/// Checks whether is an installed font that supports the specified character.
		/// </summary>
		/// <param name="c">Character</param>
		/// <returns>True if the character is supported, false otherwise</returns>
		internal bool IsCharSupported(char c)
		{
			lock (this)
			{
				int count = m_Fonts.Count;
				NOTInstalledFont[] elements = m_Fonts.Items;
				for (int i = 0; i < count; i++)
				{
					NOTInstalledFont font = elements[i];
					NOTCMAPSubTable unicodeTable = font.UnicodeCMapTable;
					// Glyph index 0 is the missing glyph, so only a nonzero index counts as
					// support.
					if (unicodeTable != null && unicodeTable.GetGlyphIndex(c) != 0)
						return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Gets a font from the available ones that should contain the specified character and is the closes to the specified font.
		/// </summary>
		/// <param name="font">The font for which we are looking a fall back font</param>
		/// <param name="c">The character for which we are looking a fall back font</param>
		/// <returns>An installed font from the available ones that should contain the specified character and is the closes to the specified font.</returns>
		internal NOTInstalledFont GetFallbackFontFor(NOTFont font, char c)
		{
			lock (this)
			{
				long plusKey = font.m_StyleProperties.ActualPanoseWeight;
				long minusKey = 0;

				int fontCount = m_Fonts.Count;
				NOTInstalledFont[] fonts = m_Fonts.Items;
				NOTInstalledFont fallback = null;

				//try non system fonts first, then system fonts
				for (int k = 0; k < 2; k++)
				{
					for (int i = 0; i < fontCount; i++)
					{
						NOTInstalledFont curFont = fonts[i];

						if (k == 0)
						{
							if (curFont.IsSystemFont) //skip system fonts
								continue; //prefer non system
						}
						else //k=1
						{
							if (!curFont.IsSystemFont) //take system fonts
								continue;
						}

						NOTCMAPSubTable unicodeTable = curFont.UnicodeCMapTable;
						if (unicodeTable != null && unicodeTable.GetGlyphIndex(c) != 0)
						{
							long distance = Math.Abs(curFont.ActualPanoseWeight - plusKey);
							// minusKey holds the best distance found so far; strict less-than
							// keeps the first of equally close fonts.
							if (fallback == null || distance < minusKey)
							{
								fallback = curFont;
								minusKey = distance;
							}
						}
					}

					//try to get a fallback font
					if (fallback != null)
						return fallback;
				}

				// Null when no installed font has a glyph for the character.
				return fallback;
			}
		}
		#endregion

		#region Fields
		internal NOTInstalledFont m_FallbackFont;
		internal NList<NOTInstalledFont> m_Fonts;
		internal NMap<string, NOTInstalledFontFamily[]> m_FontFamilies;
		#endregion
	}
	public class NOTInstalledFontFamily
	{
		#region Construction
		internal NOTInstalledFontFamily(string familyName)
		{
			m_FamilyName = familyName;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets a boolean value indicating whether the family is empty.
		/// </summary>
		internal bool IsEmpty
		{
			get { return m_Regular == null && m_Bold == null && m_Italic == null && m_BoldItalic == null; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Gets an installed font of the specified variant.
		/// </summary>
		/// <param name="variant">Font variant.</param>
		/// <returns>An installed font of the specified variant.</returns>
		public NOTInstalledFont GetInstalledFont(ENFontVariant variant)
		{
			switch (variant)
			{
				case ENFontVariant.Regular:
					return m_Regular;
				case ENFontVariant.Bold:
					return m_Bold;
				case ENFontVariant.Italic:
					return m_Italic;
				case ENFontVariant.BoldItalic:
					return m_BoldItalic;
				default:
					// Unknown variants read the regular slot.
					return m_Regular;
			}
		}
		/// <summary>
		/// Gets an installed font of the specified variant (using fallback mechanism if necessary).
		/// </summary>
		/// <param name="variant">Font variant.</param>
		/// <returns>An installed font of the specified variant.</returns>
		public NOTInstalledFont GetInstalledFontWithFallback(ENFontVariant variant)
		{
			switch (variant)
			{
				case ENFontVariant.Regular:
					if (m_Regular != null)
						return m_Regular;
					if (m_Bold != null)
						return m_Bold;
					if (m_Italic != null)
						return m_Italic;
					// Each variant tries the closest styles first; the final return may still be
					// null when the family has no fonts.
					return m_BoldItalic;

				case ENFontVariant.Bold:
					if (m_Bold != null)
						return m_Bold;
					if (m_BoldItalic != null)
						return m_BoldItalic;
					if (m_Regular != null)
						return m_Regular;
					return m_Italic;

				case ENFontVariant.Italic:
					if (m_Italic != null)
						return m_Italic;
					if (m_BoldItalic != null)
						return m_BoldItalic;
					if (m_Regular != null)
						return m_Regular;
					return m_Bold;

				case ENFontVariant.BoldItalic:
					if (m_BoldItalic != null)
						return m_BoldItalic;
					if (m_Bold != null)
						return m_Bold;
					if (m_Italic != null)
						return m_Italic;
					return m_Regular;

				default:
					return m_Regular;
			}
		}
		/// <summary>
		/// Sets the specified installed font to this family, considering its variant.
		/// </summary>
		/// <param name="variant">Font variant.</param>
		/// <param name="font">Installed font to set.</param>
		internal void SetInstalledFont(ENFontVariant variant, NOTInstalledFont font)
		{
			// Unknown variants are ignored, so such a font is never stored in the family.
			switch (variant)
			{
				case ENFontVariant.Regular:
					m_Regular = font;
					break;
				case ENFontVariant.Bold:
					m_Bold = font;
					break;
				case ENFontVariant.Italic:
					m_Italic = font;
					break;
				case ENFontVariant.BoldItalic:
					m_BoldItalic = font;
					break;
			}
		}
		#endregion

		#region Fields
		internal string m_FamilyName;
		internal NOTInstalledFont m_Regular;
		internal NOTInstalledFont m_Bold;
		internal NOTInstalledFont m_Italic;
		internal NOTInstalledFont m_BoldItalic;
		#endregion
	}
}
