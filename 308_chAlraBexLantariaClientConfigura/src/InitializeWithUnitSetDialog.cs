/*
 * Lets the user choose one of the available unit sets and hands the choice back through
 * PreferenceSet. The constructor preloads PreferenceSet with the currently selected settings set,
 * so closing without a confirmed choice leaves that value. On load the combo box lists every
 * available set, marking the current one with "(*)". Ok asks for confirmation, stores the chosen
 * set and closes with OK.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common;

// ****************************************************************
// * InitializeWithUnitSetDialog
// ****************************************************************
public partial class InitializeWithUnitSetDialog : LantariaDialogBox
{
		 
    // ****************************************************************
    // * Properties
    // ****************************************************************

		// * PreferenceSet
		public PhysicalQuantityPreferencesSet PreferenceSet { get; private set; }
    
    // ****************************************************************
    // * Constructor/Destructor
    // **************************************************************** 
    #region Constructor/Destructor
		
		public InitializeWithUnitSetDialog()
		{
      // Set before InitializeComponent, so the property already holds a value while the controls
      // are being built.
      this.PreferenceSet = LantariaPhysicalQuantityPreferencesSettings.Instance.SelectedPreferencesSet;
			InitializeComponent();
		}
		
    #endregion
    
    // ****************************************************************
    // * Event handling
    // **************************************************************** 
    #region Event Handling
		
		private void OnInitializeWithUnitSetDialogLoad(object sender, EventArgs e)
		{
			int index = 0;

			// populates units.
			foreach (PhysicalQuantityPreferencesSet unitSet in PhysicalQuantityPreferencesSet.AvailableSets)
			{
        // Sets are matched by SystemName, not by reference.
        if (unitSet.SystemName == LantariaPhysicalQuantityPreferencesSettings.Instance.SelectedPreferencesSet.SystemName)
        {
          this.m_imageComboBoxEditUnitSet.Properties.Items.Add(new ImageComboBoxItem(unitSet.Name + " (*)", unitSet));
          // The item is added before selecting, so index equals its position; if the matching set
          // is the third one, index is 2 here.
          m_imageComboBoxEditUnitSet.SelectedIndex = index;
        }
        else
        {
  				this.m_imageComboBoxEditUnitSet.Properties.Items.Add(new ImageComboBoxItem(unitSet.Name, unitSet));
        }
				index++;
	    }

      this.m_imageComboBoxEditUnitSet.SelectedItem = LantariaPhysicalQuantityPreferencesSettings.Instance.SelectedPreferencesSet;
		}
		
    private void OnComboBoxEditUnitSetOnSelectedValueChanged(object sender, EventArgs e)
		{
      m_simpleButtonOk.Enabled = true;
		}
		
    private void OnSimpleButtonOkClick(object sender, EventArgs e)
    {
      // Answering No leaves the dialog open and PreferenceSet unchanged.
      if (LantariaMessageBox.ShowQuestionYesNo(this, Properties.Resources.ApplyUnitSetConfirmationTitle, Properties.Resources.ApplyUnitSetConfirmationMessage) == System.Windows.Forms.DialogResult.Yes)
      {
        ImageComboBoxItem selectedItem = this.m_imageComboBoxEditUnitSet.SelectedItem as ImageComboBoxItem;

        // With no usable selection the dialog still closes with OK, keeping the constructor's
        // value.
        if (null != selectedItem)
        {
          var selectedPhysicalQuantity = selectedItem.Value as PhysicalQuantityPreferencesSet;

          if (null != selectedPhysicalQuantity)
          {
            // Single throws if no available set, or more than one, equals the selection.
            this.PreferenceSet = PhysicalQuantityPreferencesSet.AvailableSets.Single(eqt => eqt.Equals(selectedPhysicalQuantity));
          }
        }

        this.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.Close();
      }
    }
		
    #endregion

}
