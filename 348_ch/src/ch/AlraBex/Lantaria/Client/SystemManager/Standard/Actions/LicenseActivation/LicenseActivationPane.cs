/*
 * A wizard page where the user picks a new license file and, when a license is already installed,
 * a backup location for the current one. Each path has its own error flag, and AllowNext reads
 * only these two flags. Every handler updates its flag and then calls SetControlState, so the
 * wizard's Next button follows them. The new-license path is checked on each text change. The
 * backup path is checked when the save dialog returns or when Validate runs with backup turned on,
 * and that check may create the directory after asking the user.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.LicenseActivation
{
  internal partial class LicenseActivationPane : WizardContentPaneBaseOld
  {
    /// <summary>
    /// The action is asked whether a license exists before the controls are built, and the backup
    /// group is enabled only in that case. The new-license flag starts set, so Next stays disabled
    /// until an accepted file is chosen.
    /// </summary>
    public LicenseActivationPane(string shortDescription, string longDescription, global::RalvaNex.Standard.LicenseActivationAction action)
      : base(shortDescription, longDescription)
    {
      _action = action;

      var hasLicense = _action.HasLicense();

      InitializeComponent();

      m_errorProvider.SetError(m_txtNewLicensePath, LicenseActivationResources.LicenseFileEmptyErrorMsg);
      _newLicenseError = true;
      m_grbCurrentLicense.Enabled = hasLicense;

      SetControlState();
    }

    public override Boolean AllowNext()
    {
      return (!_newLicenseError) && (!_backupLicenseError);
    }

    private void SetControlState()
    {
      // With no wizard dialog set, only the enabled state of the backup controls is refreshed.
      if (WizardDialog != null)
      {
        WizardDialog.IsNextButtonEnabled = AllowNext();
      }

      m_txtBackupLicensePath.Enabled = m_chkCreateBackup.Checked;
      m_btnBackupFileSelection.Enabled = m_chkCreateBackup.Checked;
    }

    /// <summary>
    /// Checks only the directory part of the backup path; for example, for C:\lic\old.lic that is
    /// C:\lic. A missing directory is created only if the user answers Yes. A No answer, or an
    /// ArgumentException or any SystemException (which covers IO and security errors), flags the
    /// backup path and returns false. On success the flag is cleared and the path is stored on the
    /// action.
    /// </summary>
    private Boolean IsValidBackupLocation()
    {
      try
      {
        if (!Directory.Exists(Path.GetDirectoryName(m_txtBackupLicensePath.Text))) // path not found
        {
          if (LantariaMessageBox.ShowQuestionYesNo(LicenseActivationResources.CreateDirectoryTitle, string.Format(LicenseActivationResources.CreateDirectoryMsg, Path.GetDirectoryName(m_txtBackupLicensePath.Text))) == DialogResult.No)
          {
            m_errorProvider.SetError(m_txtBackupLicensePath, LicenseActivationResources.InvalidBackupLocation);
            _backupLicenseError = true;
            return false;
          }

          Directory.CreateDirectory(Path.GetDirectoryName(m_txtBackupLicensePath.Text));
        }
      }
      catch (Exception ex) when ((ex is ArgumentException) || (ex is SystemException))
      {
        m_errorProvider.SetError(m_txtBackupLicensePath, LicenseActivationResources.InvalidBackupLocation);
        _backupLicenseError = true;
        return false;
      }

      m_errorProvider.SetError(m_txtBackupLicensePath, string.Empty);
      _backupLicenseError = false;
      _action.BackupFilePath = m_txtBackupLicensePath.Text;
      return true;
    }

    private void OnNewFileSelectionClick(object sender, EventArgs e)
    {
      var openFileDialog = new OpenFileDialog
      {
        Filter = LicenseActivationResources.LicenseFileFilter
      };

      if (!string.IsNullOrEmpty(m_txtNewLicensePath.Text))
      {
        // The typed text is used to prefill the dialog; if assigning it throws, the dialog opens
        // with no file name.
        try
        {
          openFileDialog.FileName = m_txtNewLicensePath.Text;
        }
        catch
        {
          openFileDialog.FileName = string.Empty;
        }
      }

      if (openFileDialog.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(openFileDialog.FileName))
      {
        // Setting Text raises OnNewLicensePathTextChanged when the text differs, so the file is
        // fully validated and its flag updated before the next line runs.
        m_txtNewLicensePath.Text = openFileDialog.FileName;
        _action.NewLicenseFilePath = m_txtNewLicensePath.Text;
      }

      SetControlState();
    }

    private void OnBackupFileSelectionClick(object sender, EventArgs e)
    {
      var saveFileDialog = new SaveFileDialog
      {
        Filter = LicenseActivationResources.LicenseFileFilter
      };

      if (!string.IsNullOrEmpty(m_txtBackupLicensePath.Text))
      {
        try
        {
          saveFileDialog.FileName = m_txtBackupLicensePath.Text;
        }
        catch
        {
          saveFileDialog.FileName = string.Empty;
        }
      }

      if (saveFileDialog.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(saveFileDialog.FileName))
      {
        // Setting Text fires OnBackupLicensePathTextChanged, which clears the flag;
        // IsValidBackupLocation then sets it again.
        m_txtBackupLicensePath.Text = saveFileDialog.FileName;
        if (IsValidBackupLocation())
        {
          _action.BackupFilePath = saveFileDialog.FileName;
        }
      }

      SetControlState();
    }

    private void OnNewLicensePathTextChanged(object sender, EventArgs e)
    {
      // File.Exists returns false for an empty or malformed path, so clearing the box ends here.
      if (!File.Exists(m_txtNewLicensePath.Text))
      {
        m_errorProvider.SetError(m_txtNewLicensePath, LicenseActivationResources.LicenseFileNotFound);
        _newLicenseError = true;
        SetControlState();
        return;
      }

      if ((new FileInfo(m_txtNewLicensePath.Text)).Length == 0)
      {
        m_errorProvider.SetError(m_txtNewLicensePath, LicenseActivationResources.LicenseFileEmpty);
        _newLicenseError = true;
        SetControlState();
        return;
      }

      // Only Success clears the flag; None is reported as an unknown error. An unlisted result
      // throws.
      var licenseInfo = _action.IsValidLicenseFile(m_txtNewLicensePath.Text);
      switch (licenseInfo.Error)
      {
        case Licensing.LicenseInstallationErrors.None:
          m_errorProvider.SetError(m_txtNewLicensePath, Localization.Common.License.UnknownErrorLicenseFileErrorMsg);
          _newLicenseError = true;
          break;
        case Licensing.LicenseInstallationErrors.Success:
          _action.NewLicenseFilePath = m_txtNewLicensePath.Text;
          m_errorProvider.SetError(m_txtNewLicensePath, string.Empty);
          _newLicenseError = false;
          break;
        case Licensing.LicenseInstallationErrors.ExpiredLicenseError:
          m_errorProvider.SetError(m_txtNewLicensePath, Localization.Common.License.ExpiredLicenseFileErrorMsg);
          _newLicenseError = true;
          break;
        case Licensing.LicenseInstallationErrors.WriteError:
          m_errorProvider.SetError(m_txtNewLicensePath, Localization.Common.License.WriteErrorLicenseFileErrorMsg);
          _newLicenseError = true;
          break;
        case Licensing.LicenseInstallationErrors.InvalidLicenseError:
          m_errorProvider.SetError(m_txtNewLicensePath, Localization.Common.License.InvalidLicenseFileErrorMsg);
          _newLicenseError = true;
          break;
        case Licensing.LicenseInstallationErrors.UpdateOnly:
          // UpdateOnly reuses the expired-license message, filled with the support expiration date
          // in the default date format.
          m_errorProvider.SetError(m_txtNewLicensePath, string.Format(Localization.Common.License.ExpiredLicenseFileErrorMsg, licenseInfo.LicenseSupportExpirationDate.ToString(ch.AlraBex.Globalization.AlraBexCultureInfo.DefaultDateFormat)));
          _newLicenseError = true;
          break;
        case Licensing.LicenseInstallationErrors.LicenseFileNotExist:
          m_errorProvider.SetError(m_txtNewLicensePath, Localization.Common.License.FileDoesNotExistsErrorLicenseFileErrorMsg);
          _newLicenseError = true;
          break;
        case Licensing.LicenseInstallationErrors.NoFileError:
          m_errorProvider.SetError(m_txtNewLicensePath, Localization.Common.License.NoFileErrorLicenseFileErrorMsg);
          _newLicenseError = true;
          break;
        default:
          throw new ArgumentOutOfRangeException();
      }

      SetControlState();
    }

    private void OnBackupLicensePathTextChanged(object sender, EventArgs e)
    {
      try
      {
        // Any edit clears the backup error, because the typed path is checked again only by
        // IsValidBackupLocation, which runs from the save dialog or from Validate.
        m_errorProvider.SetError(m_txtBackupLicensePath, string.Empty);
        _backupLicenseError = false;
      }
      catch (ArgumentException)
      {
        m_errorProvider.SetError(m_txtBackupLicensePath, LicenseActivationResources.InvalidBackupLocation);
        _backupLicenseError = true;
      }

      SetControlState();

      // Focus returns to the path box here, also when this method is called from the checkbox
      // handler.
      m_txtBackupLicensePath.Focus();
    }

    private void OnCreateBackupCheckedChanged(object sender, EventArgs e)
    {
      m_txtBackupLicensePath.Enabled = m_chkCreateBackup.Checked;
      m_btnBackupFileSelection.Enabled = m_chkCreateBackup.Checked;

      // Reusing the text handler clears a backup error left from an earlier path, so unticking the
      // box does not keep Next disabled.
      OnBackupLicensePathTextChanged(sender, e);
      _action.CreateBackup = m_chkCreateBackup.Checked;
      SetControlState();
    }

    public override Boolean Validate()
    {
      // With backup off the path is not checked; otherwise the check may prompt the user and
      // create the directory.
      return !_action.CreateBackup || IsValidBackupLocation();
    }

    protected override void Dispose(Boolean disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private readonly global::RalvaNex.Standard.LicenseActivationAction _action;
    /// <summary>
    /// Set while the new-license path is missing, empty or rejected by the action.
    /// </summary>
    private Boolean _newLicenseError;
    private Boolean _backupLicenseError;
  }
}
