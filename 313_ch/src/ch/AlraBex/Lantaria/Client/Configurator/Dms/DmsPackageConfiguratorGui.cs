/*
 * Connects a DMS package configurator core to WinForms dialogs: assigning PackageConfiguratorCore
 * subscribes six handlers to the core's confirmation, warning and failure events. Each handler
 * builds an ActivationConfirmationForm or ErrorForm from the event data and shows it modally over
 * ParentControl through InvokeIfRequired. Handlers whose args carry a settable flag (DoAbort or
 * DoRollback) write the user's answer back into those args, where the core can read it after
 * raising the event. ParentControl must be set before the core raises any of these events, since
 * every handler uses it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Dms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms;

public class DmsPackageConfiguratorGui : IPackageConfiguratorGui
{
	/// <summary>
	/// Typed reference to the current core, kept so its handlers can be detached when another core
	/// is assigned.
	/// </summary>
	private DmsPackageConfiguratorCore m_packageConfiguratorCore;

	public IPackageConfiguratorCore PackageConfiguratorCore
	{
		get
		{
			return m_packageConfiguratorCore;
		}
		set
		{
			// Detaching from the previous core first stops it from still opening these dialogs
			// after replacement, and stops handlers from being added twice when the same core is
			// assigned again.
			if (m_packageConfiguratorCore != null)
			{
				m_packageConfiguratorCore.ActivationConfirmationRequired -= OnActivationConfirmationRequired;
				m_packageConfiguratorCore.RollbackConfirmationRequired -= OnRollbackConfirmationRequired;
				m_packageConfiguratorCore.RollbackFailed -= OnRollbackFailed;
				m_packageConfiguratorCore.ConfigurationWithWarning -= OnConfigurationWithWarnings;
				m_packageConfiguratorCore.AlarmBypassStillActive -= OnAlarmBypassStillActive;
				m_packageConfiguratorCore.RollbackFailedAndAlarmBypassStillActive -= OnRollbackFailedAndAlarmBypassStillActive;
			}
			// Only a DmsPackageConfiguratorCore is stored and gets the handlers attached.
			if (value is DmsPackageConfiguratorCore)
			{
				m_packageConfiguratorCore = (DmsPackageConfiguratorCore)value;
				m_packageConfiguratorCore.ActivationConfirmationRequired += OnActivationConfirmationRequired;
				m_packageConfiguratorCore.RollbackConfirmationRequired += OnRollbackConfirmationRequired;
				m_packageConfiguratorCore.RollbackFailed += OnRollbackFailed;
				m_packageConfiguratorCore.ConfigurationWithWarning += OnConfigurationWithWarnings;
				m_packageConfiguratorCore.AlarmBypassStillActive += OnAlarmBypassStillActive;
				m_packageConfiguratorCore.RollbackFailedAndAlarmBypassStillActive += OnRollbackFailedAndAlarmBypassStillActive;
			}
		}
	}

	public Control ParentControl { get; set; }

	public PackageIdentifier PackageIdentifier => DmsGlobalProvider.PackageId;

	private void OnActivationConfirmationRequired(DmsPackageConfiguratorCore sender, ConfigurationActivationConfirmationEventArgs args)
	{
		ActivationConfirmationForm activationConfirmationForm = default(ActivationConfirmationForm);
		// Starts as DialogResult.None and is assigned inside the delegate, then read after
		// InvokeIfRequired returns.
		DialogResult dialogResult = default(DialogResult);
		ParentControl.InvokeIfRequired(delegate
		{
			activationConfirmationForm = new ActivationConfirmationForm(args.Data);
			dialogResult = activationConfirmationForm.ShowDialog(ParentControl);
		});
		// Any answer other than Yes aborts, including No, Cancel or closing the dialog; a result
		// still at None also aborts.
		args.DoAbort = dialogResult != DialogResult.Yes;
	}

	private void OnRollbackConfirmationRequired(DmsPackageConfiguratorCore sender, ConfigurationSetErrorEventArgs args)
	{
		DialogResult dialogResult = default(DialogResult);
		ParentControl.InvokeIfRequired(delegate
		{
			ErrorForm val = new ErrorForm(args.Data);
			// An empty result list also takes this branch, because nothing in it can be rolled
			// back.
			if (!args.Data.Where((ConfigurationResult r) => r.CanBeRollback()).Any())
			{
				// The failed-activation dialog shows only the cancel button labelled Continue;
				// DoRollback still becomes true only if it returns Yes.
				val.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ActivationFailed_Title;
				val.Message = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ActivationFailed_Message;
				val.RollbackCapabilityVisible = false;
				val.ButtonOkVisible = false;
				val.ButtonCancelText = "Continue";
				dialogResult = val.ShowDialog(ParentControl);
			}
			else if (args.Data.Any())
			{
				dialogResult = val.ShowDialog(ParentControl);
			}
		});
		// When no dialog was shown, dialogResult stays None and no rollback is requested.
		args.DoRollback = dialogResult == DialogResult.Yes;
	}

	/// <summary>
	/// Informs the user that rollback failed; nothing is written back to args.
	/// </summary>
	private void OnRollbackFailed(DmsPackageConfiguratorCore sender, EventArgs<List<ConfigurationResult>> args)
	{
		ParentControl.InvokeIfRequired(delegate
		{
            new ErrorForm(args.Data)
            {
                Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.RollbackFailed_Title,
                Message = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.RollbackFailed_Msg,
                RollbackCapabilityVisible = false,
                ButtonOkVisible = false,
                ButtonCancelText = "Close"
            }.ShowDialog(ParentControl);
		});
	}

	/// <summary>
	/// Shows the warning dialog, or the same form switched to a success message when every result
	/// counts as configured.
	/// </summary>
	private void OnConfigurationWithWarnings(DmsPackageConfiguratorCore sender, EventArgs<List<ConfigurationResult>> args)
	{
		ParentControl.InvokeIfRequired(delegate
		{
			ErrorForm val = new ErrorForm(args.Data)
			{
				Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ConfigurationWarning_Title,
				Message = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ConfigurationWarning_Message,
				RollbackCapabilityVisible = false,
				ButtonOkVisible = false,
				ButtonCancelText = "Ok"
			};
			// Because && binds tighter than ||, this reads (no AdditionalInfo and
			// AlreadyConfigured) or Configured; a Configured result with AdditionalInfo set still
			// passes, while an AlreadyConfigured one with AdditionalInfo fails. An empty list
			// passes All, so it is reported as a success.
			if (args.Data.All((ConfigurationResult r) => r.AdditionalInfo == null && r.ConfigurationState == ConfigurationState.AlreadyConfigured || r.ConfigurationState == ConfigurationState.Configured))
			{
				val.LabelIcon = SystemIcons.Information;
				val.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ConfigurationSucces_Title;
				val.Message = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ConfiguratioSuccess_Message;
			}
            val.ShowDialog(ParentControl);
		});
	}

	/// <summary>
	/// Offers to release or keep the active alarm bypass: the OK button carries the release text
	/// and the cancel button the keep text.
	/// </summary>
	private void OnAlarmBypassStillActive(DmsPackageConfiguratorCore sender, ConfigurationSetErrorEventArgs args)
	{
		DialogResult dialogResult = default(DialogResult);
		ParentControl.InvokeIfRequired(delegate
		{
			ErrorForm val = new ErrorForm(args.Data)
			{
				Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.AlarmBypass_Title,
				Message = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.AlarmBypass_Message,
				RollbackCapabilityVisible = false,
				ButtonOkVisible = true,
				ButtonOkText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.AlarmBypass_Release,
				ButtonCancelText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.AlarmBypass_Keep
			};
			dialogResult = val.ShowDialog(ParentControl);
		});
		// DoRollback is true only for a Yes result; any other answer keeps the bypass.
		args.DoRollback = dialogResult == DialogResult.Yes;
	}

	/// <summary>
	/// Same release-or-keep choice as OnAlarmBypassStillActive, but with the rollback-failed title
	/// and a message covering both conditions.
	/// </summary>
	private void OnRollbackFailedAndAlarmBypassStillActive(DmsPackageConfiguratorCore sender, ConfigurationSetErrorEventArgs args)
	{
		DialogResult dialogResult = default(DialogResult);
		ParentControl.InvokeIfRequired(delegate
		{
			ErrorForm val = new ErrorForm(args.Data)
			{
				Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.RollbackFailed_Title,
				Message = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.RollbackFailAndAlarmBypass_Message,
				RollbackCapabilityVisible = false,
				ButtonOkVisible = true,
				ButtonOkText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.AlarmBypass_Release,
				ButtonCancelText = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.AlarmBypass_Keep
			};
			dialogResult = val.ShowDialog(ParentControl);
		});
		args.DoRollback = dialogResult == DialogResult.Yes;
	}
}
