/*
 * Wizard pane that lets the user pick a time zone and daylight-saving setting for the given server
 * node and writes them back to it. The constructor fills the combo box with the machine's system
 * time zones. OnSelected preselects the zone stored in the node's current settings, or the local
 * zone when that ID is not listed. Finish copies the chosen zone and checkbox into those same
 * settings. SetControlState is shared by preselection, the "use current" button and the combo box
 * change handler, and keeps the checkbox in line with the selected zone.
 */
using Nevron.UI.WinForm.Controls;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;


namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.GeneralInformations
{
   [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated")]
   public class ConfigureSiteTimePane : WizardContentPaneBaseOld
   {
      [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated")]
      internal ConfigureSiteTimePane(ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes.Servers.ServerNode action)
          : base(ConfigureSiteTimeResources.MainPaneShortDescription, ConfigureSiteTimeResources.MainPaneLongDescription)
      {
         m_action = action;

         InitializeComponent();
         // InitializeComponent must run first because it creates the combo box this fills.
         InitializeChoices();
      }

      public override void OnSelected()
      {
         base.OnSelected();

         if (m_action.CurrentTimeZoneInfoSettings != null)
         {
            TimeZoneInfo dbTimeZoneInfo = m_action.CurrentTimeZoneInfoSettings.TimeZoneInfo;

            // Items are matched by Id rather than by reference, since the stored settings object
            // need not be one of the listed instances.
            TimeZoneInfo dbTimeZone = m_nComboBoxTimeZones.Items
                .OfType<NListBoxItem>()
                .Select(i => i.Tag)
                .OfType<TimeZoneInfo>()
                .SingleOrDefault(tz => tz.Id == dbTimeZoneInfo.Id);

            if (dbTimeZone != null)
            {
               m_nComboBoxTimeZones.SelectedItem = dbTimeZone;
               // The stored zone is passed, not the list entry, so its own daylight-saving flag
               // decides whether the checkbox starts checked.
               SetControlState(dbTimeZoneInfo);
            }
            else
            {
               // Clearing the cache makes TimeZoneInfo.Local read the machine's current zone
               // instead of a previously cached one.
               TimeZoneInfo.ClearCachedData();

               TimeZoneInfo localTz = TimeZoneInfo.Local;
               m_nComboBoxTimeZones.SelectedItem = localTz;
               SetControlState(localTz);
            }
         }

         // Runs even when the node has no stored settings and nothing was preselected.
         Validate();
      }

      public override void Finish()
      {
         // Writes into the same settings object that OnSelected read from.
         m_action.CurrentTimeZoneInfoSettings.TimeZoneInfo = (TimeZoneInfo)m_nComboBoxTimeZones.SelectedItem;
         m_action.CurrentTimeZoneInfoSettings.SupportsDst = m_nCheckBoxDst.Checked;
      }

      private void OnButtonUseCurrentClick(object sender, EventArgs e)
      {
         // Same local-zone fallback as in OnSelected, triggered on demand.
         TimeZoneInfo.ClearCachedData();

         TimeZoneInfo localTz = TimeZoneInfo.Local;
         m_nComboBoxTimeZones.SelectedItem = localTz;
         SetControlState(localTz);
      }

      private void OnNComboBoxTimeZonesSelectedIndexChanged(object sender, EventArgs e)
      {
         // The "as" cast passes whatever the combo box reports as selected straight to
         // SetControlState.
         SetControlState(m_nComboBoxTimeZones.SelectedItem as TimeZoneInfo);
      }

      private void InitializeChoices()
      {
         // Every zone registered on the machine is offered, so OnSelected can only match stored
         // IDs that exist locally.
         TimeZoneInfo[] allTimeZoneInfos = TimeZoneInfo.GetSystemTimeZones().OfType<TimeZoneInfo>().ToArray();
         m_nComboBoxTimeZones.Items.AddRange(allTimeZoneInfos);
      }

      private void SetControlState(TimeZoneInfo timeZoneInfo)
      {
         // The zone is looked up again by Id, so the checkbox's visibility depends on the
         // machine's definition of the zone and not on the passed instance.
         TimeZoneInfo systemTimeZone = TimeZoneInfo.FindSystemTimeZoneById(timeZoneInfo.Id);

         // Example: system zone has DST and passed zone has DST gives visible and checked; system
         // has DST but passed zone does not gives visible and unchecked; system has no DST gives
         // hidden and unchecked.
         m_nCheckBoxDst.Checked = systemTimeZone.SupportsDaylightSavingTime && timeZoneInfo.SupportsDaylightSavingTime;
         m_nCheckBoxDst.Visible = systemTimeZone.SupportsDaylightSavingTime;
      }

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated")]
      private void InitializeComponent()
      {
         this.m_nGroupBox = new Nevron.UI.WinForm.Controls.NGroupBox();
         this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
         this.m_labelTimeZone = new System.Windows.Forms.Label();
         this.m_nComboBoxTimeZones = new Nevron.UI.WinForm.Controls.NComboBox();
         this.m_nButtonUseCurrent = new Nevron.UI.WinForm.Controls.NButton();
         this.m_nCheckBoxDst = new Nevron.UI.WinForm.Controls.NCheckBox();
         this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
         this.m_nGroupBox.SuspendLayout();
         this.tableLayoutPanel1.SuspendLayout();
         this.m_tableLayoutPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // m_nGroupBox
         // 
         this.m_nGroupBox.Controls.Add(this.tableLayoutPanel1);
         this.m_nGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_nGroupBox.Location = new System.Drawing.Point(3, 3);
         this.m_nGroupBox.Name = "m_nGroupBox";
         this.m_nGroupBox.Size = new System.Drawing.Size(536, 145);
         this.m_nGroupBox.TabIndex = 0;
         this.m_nGroupBox.TabStop = false;
         this.m_nGroupBox.Text = "@@@Time zone";
         // 
         // tableLayoutPanel1
         // 
         this.tableLayoutPanel1.AutoSize = true;
         this.tableLayoutPanel1.ColumnCount = 3;
         this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tableLayoutPanel1.Controls.Add(this.m_labelTimeZone, 0, 0);
         this.tableLayoutPanel1.Controls.Add(this.m_nComboBoxTimeZones, 1, 0);
         this.tableLayoutPanel1.Controls.Add(this.m_nButtonUseCurrent, 2, 0);
         this.tableLayoutPanel1.Controls.Add(this.m_nCheckBoxDst, 0, 1);
         this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
         this.tableLayoutPanel1.Name = "tableLayoutPanel1";
         this.tableLayoutPanel1.RowCount = 2;
         this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tableLayoutPanel1.Size = new System.Drawing.Size(530, 126);
         this.tableLayoutPanel1.TabIndex = 0;
         // 
         // m_labelTimeZone
         // 
         this.m_labelTimeZone.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.m_labelTimeZone.AutoSize = true;
         this.m_labelTimeZone.Location = new System.Drawing.Point(3, 8);
         this.m_labelTimeZone.Name = "m_labelTimeZone";
         this.m_labelTimeZone.Size = new System.Drawing.Size(61, 13);
         this.m_labelTimeZone.TabIndex = 0;
         this.m_labelTimeZone.Text = "@@@Time:";
         // 
         // m_nComboBoxTimeZones
         // 
         this.m_nComboBoxTimeZones.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_nComboBoxTimeZones.ListProperties.CheckBoxDataMember = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.ServerConfigureTechnicalLogFiles.ServerConfigureTechnicalLogFilesResources.MainPaneLongDescription;
         this.m_nComboBoxTimeZones.ListProperties.DataSource = null;
         this.m_nComboBoxTimeZones.ListProperties.DisplayMember = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.ServerConfigureTechnicalLogFiles.ServerConfigureTechnicalLogFilesResources.MainPaneLongDescription;
         this.m_nComboBoxTimeZones.Location = new System.Drawing.Point(70, 3);
         this.m_nComboBoxTimeZones.Name = "m_nComboBoxTimeZones";
         this.m_nComboBoxTimeZones.Size = new System.Drawing.Size(376, 23);
         this.m_nComboBoxTimeZones.TabIndex = 1;
         this.m_nComboBoxTimeZones.Text = "@@@Select a Site system :";
         this.m_nComboBoxTimeZones.SelectedIndexChanged += new System.EventHandler(this.OnNComboBoxTimeZonesSelectedIndexChanged);
         // 
         // m_nButtonUseCurrent
         // 
         this.m_nButtonUseCurrent.Location = new System.Drawing.Point(452, 3);
         this.m_nButtonUseCurrent.Name = "m_nButtonUseCurrent";
         this.m_nButtonUseCurrent.Size = new System.Drawing.Size(75, 23);
         this.m_nButtonUseCurrent.TabIndex = 2;
         this.m_nButtonUseCurrent.Text = "@@Use current";
         this.m_nButtonUseCurrent.Click += new System.EventHandler(this.OnButtonUseCurrentClick);
         // 
         // m_nCheckBoxDst
         // 
         this.m_nCheckBoxDst.AutoSize = true;
         this.m_nCheckBoxDst.ButtonProperties.BorderOffset = 2;
         this.tableLayoutPanel1.SetColumnSpan(this.m_nCheckBoxDst, 2);
         this.m_nCheckBoxDst.Dock = System.Windows.Forms.DockStyle.Top;
         this.m_nCheckBoxDst.Location = new System.Drawing.Point(3, 32);
         this.m_nCheckBoxDst.Name = "m_nCheckBoxDst";
         this.m_nCheckBoxDst.Size = new System.Drawing.Size(443, 17);
         this.m_nCheckBoxDst.TabIndex = 3;
         this.m_nCheckBoxDst.Text = "@@@Adjust for daylight saving";
         // 
         // m_tableLayoutPanel
         // 
         this.m_tableLayoutPanel.ColumnCount = 1;
         this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
         this.m_tableLayoutPanel.Controls.Add(this.m_nGroupBox, 0, 0);
         this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
         this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
         this.m_tableLayoutPanel.RowCount = 2;
         this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
         this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
         this.m_tableLayoutPanel.Size = new System.Drawing.Size(542, 303);
         this.m_tableLayoutPanel.TabIndex = 1;
         // 
         // ConfigureSiteTimePane
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.m_tableLayoutPanel);
         this.Name = "ConfigureSiteTimePane";
         this.m_nGroupBox.ResumeLayout(false);
         this.m_nGroupBox.PerformLayout();
         this.tableLayoutPanel1.ResumeLayout(false);
         this.tableLayoutPanel1.PerformLayout();
         this.m_tableLayoutPanel.ResumeLayout(false);
         this.ResumeLayout(false);

      }

      #endregion

      /// <summary>
      /// Server node whose CurrentTimeZoneInfoSettings are read on selection and overwritten on
      /// finish.
      /// </summary>
      private readonly ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes.Servers.ServerNode m_action;
      private System.ComponentModel.IContainer components = null;
      private NGroupBox m_nGroupBox;
      private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
      private System.Windows.Forms.Label m_labelTimeZone;
      private NComboBox m_nComboBoxTimeZones;
      private NButton m_nButtonUseCurrent;
      private NCheckBox m_nCheckBoxDst;
   }
}
