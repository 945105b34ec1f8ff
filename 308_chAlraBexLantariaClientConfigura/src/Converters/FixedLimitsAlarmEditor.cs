/*
 * Modal property-grid editor for fixed-limit alarms that edits one or several selected nodes at
 * once. EditValue collects the ILimitRegionContainer behind each MultiEditConfigurationNodeWrapper
 * and opens the dialog on the first container only. On OK it copies that container's limits and
 * regions to the rest; on Cancel it restores the first container from a snapshot.
 */
using Binder = ch.AlraBex.Lantaria.Controls.Binding.Binder;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms.Design;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Controls.Binding;
using System.Drawing.Design;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Converters;

[TypeConverter(typeof(FixedLimitsAlarmConverter))]
public class FixedLimitsAlarmEditor : UITypeEditor
{
	private FixedLimitsAlarmEditorDialog m_editor;

	public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
	{
		return UITypeEditorEditStyle.Modal;
	}

	public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
	{
		if (context == null || context.Instance == null)
		{
			return null;
		}
		List<ILimitRegionContainer> list = new List<ILimitRegionContainer>();
		// A multi-selection arrives as a collection of wrappers. Each item is cast directly, so a
		// non-wrapper item throws, while wrappers whose node is not a limit container are skipped.
		if (context.Instance is ICollection<object> collection)
		{
			foreach (object item in collection)
			{
				ILimitRegionContainer item2 = ((MultiEditConfigurationNodeWrapper)item).ConfigurationNode as ILimitRegionContainer;
				if (item2 != null)
				{
					list.Add(item2);
				}
			}
		}
		else
		{
			ILimitRegionContainer item3 = ((MultiEditConfigurationNodeWrapper)context.Instance).ConfigurationNode as ILimitRegionContainer;
			if (item3 != null)
			{
				list.Add(item3);
			}
		}
		if (list.Any())
		{
			IWindowsFormsEditorService windowsFormsEditorService = null;
			if (provider != null)
			{
				windowsFormsEditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			}
			if (windowsFormsEditorService != null)
			{
				// Snapshot the first container before the dialog, because the dialog edits it in
				// place and Cancel must put these values back.
				List<float> limits = new List<float>(list[0].Limits);
				List<SeverityLevel> collection2 = new List<SeverityLevel>(list[0].Regions);
				m_editor = new FixedLimitsAlarmEditorDialog
				{
					Alarm = list[0]
				};
				DialogResult dialogResult = windowsFormsEditorService.ShowDialog(m_editor);
				if (dialogResult == DialogResult.OK)
				{
					foreach (ILimitRegionContainer item4 in list.Skip(1))
					{
						item4.Limits.Clear();
						for (int i = 0; i < list[0].Limits.Count; i++)
						{
							item4.Limits.Add(list[0].Limits[i]);
						}
						// Regions are overwritten by index, not resized, so each other container
						// must already hold at least as many regions as the first.
						for (int j = 0; j < list[0].Regions.Count; j++)
						{
							item4.Regions[j] = list[0].Regions[j];
						}
						Binder.Pulse(item4, "Limits");
						Binder.Pulse(item4, "Regions");
					}
					Binder.Pulse(list[0], "Limits");
					Binder.Pulse(list[0], "Regions");
				}
				else
				{
					if (dialogResult != DialogResult.Cancel)
					{
						throw new NotSupportedException("Unsupported dialog result.");
					}
					// Restore from the snapshot: for example, snapshot limits [10, 20] are
					// re-added after the clear, and each region slot gets its snapshot value back.
					list[0].Limits.Clear();
					for (int k = 0; k < limits.Count; k++)
					{
						list[0].Limits.Add(limits[k]);
					}
					for (int l = 0; l < list[0].Regions.Count; l++)
					{
						list[0].Regions[l] = collection2[l];
					}
				}
			}
		}
		// The container list, possibly empty, becomes the returned value even when no editor
		// service was available and no dialog was shown.
		return list;
	}
}
