/*
 * Appearance settings for the application. The palette and the skin name are stored as settings
 * for the current user with default values, while the skin object is found by name at read time.
 * The skin list is loaded lazily from a resource assembly, and ApplySettings then enables the
 * chosen skin or falls back to the palette.
 */
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Settings
{
	public class LantariaApplicationAppearanceSettingsOld : LantariaSingletonSettingsBase<LantariaApplicationAppearanceSettingsOld>
	{		
		private List<NSkin> m_skins;
		
		public NSkin SelectedSkin
		{
			get
			{
				// The skin is matched by name on every read, so a stored name that matches no
				// loaded skin gives null.
				string selectedSkinName = SelectedSkinName;
				
				if (selectedSkinName == null)
					return null;

				foreach (NSkin skin in AvailableSkins)
				{
					// The list starts with a null entry, so it is skipped before comparing names.
					if (skin != null &&
						selectedSkinName.Equals(skin.Name))
					{
						return skin;
					}
				}
				
				return null;
			}
			set
			{
				if (value == null)
				{
					SelectedSkinName = null;
				}
				else
				{
					SelectedSkinName = value.Name;
				}
			}
		}

		[LantariaSetting("Environment.ApplicationAppearance.SelectedPalette",
			LantariaSettingUserScope.CurrentUser, 
			LantariaSettingApplicationScope.AllApplications, 
			"WindowsDefault")]
        [Obfuscation(Exclude = true, ApplyToMembers = false, Feature = "renaming", StripAfterObfuscation = false)]
        public ColorScheme SelectedPalette { get; set; }

		[LantariaSetting("Environment.ApplicationAppearance.SelectedSkin",
			LantariaSettingUserScope.CurrentUser,
			LantariaSettingApplicationScope.AllApplications, 
			"")]
		public string SelectedSkinName { get; set; }

		public ReadOnlyCollection<NSkin> AvailableSkins
		{
			get
			{
				// The list is built only once, and later reads reuse it.
				if (m_skins == null)
				{
					LoadSkins();
				}
				
				return m_skins.AsReadOnly();
			}
		}

		public void ApplySettings()
		{
			NSkin skin = SelectedSkin;
			if (skin != null)
			{
				NSkinManager.Instance.Enabled = true;
				NSkinManager.Instance.Skin = skin;
			}
			else
			{
				// With no skin, skinning is turned off and the palette is applied with the classic
				// frame.
				NSkinManager.Instance.Enabled = false;
				NUIManager.Palette.Scheme = SelectedPalette;
				NUIManager.FrameAppearance = NUIManager.GetPredefinedFrame(PredefinedFrame.Classic);
				NUIManager.ApplyPalette();
			}
		}

		public override LantariaApplicationAppearanceSettingsOld Clone()
		{
			// The initializers run in order: setting SelectedSkin writes the name, then
			// SelectedSkinName assigns the same stored name directly.
			return new LantariaApplicationAppearanceSettingsOld
			{
				SelectedPalette = LantariaApplicationAppearanceSettingsOld.Instance.SelectedPalette,
				SelectedSkin = LantariaApplicationAppearanceSettingsOld.Instance.SelectedSkin,
				SelectedSkinName = LantariaApplicationAppearanceSettingsOld.Instance.SelectedSkinName
			};
		}

		private void LoadSkins()
		{
			m_skins = new List<NSkin>();
			// A leading null entry, which the list exposes as a choice, and assigning it through
			// SelectedSkin clears the name.
			m_skins.Add(null);
			
			// If this load throws, m_skins is already assigned, so later reads return only the
			// null entry and never retry.
			var skinAssembly = System.Reflection.Assembly.Load("Lantaria.Windows.AppearanceSchemes");

			NSkin[] skins = NSkinManager.Instance.LoadResourceSkins(skinAssembly);
			// A null result from LoadResourceSkins adds no skins.
			if (skins != null)
			{
				// Loaded skins are sorted by NSkin's default ordering and placed after the null
				// entry.
				Array.Sort(skins);
				m_skins.AddRange(skins);
			}
		}
	}
}
