/*
 * Hosts one data condition in a single row: a read-only entity text box with a selection button,
 * an operator combo box and two physical value boxes. Assigning Condition unbinds the old
 * condition, binds the new one to these controls and binding watchers, and clears the dirty flag.
 * Later edits arrive through the watchers, the combo box, the value boxes and the entity dialog,
 * and each of these sets the dirty flag. Operators that need a range show the second value box and
 * widen the control; all others hide it. Entities only feeds the item list of the selection
 * dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Nevron.UI.WinForm.Controls;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Conditions;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.Properties;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Winform.Controls;

namespace ch.AlraBex.Lantaria.Controls.ConditionBox
{
   /// <summary>
   /// User control allowing to enter/display a data condition.
   /// </summary>
   internal class LantariaDataConditionBox : UserControl
   {
      #region LantariaDataConditionBox Resources

      /// <summary>
      /// Looked up by key to get the display text of each operator.
      /// </summary>
      private static readonly ResourceManager m_resources = new ResourceManager( typeof( Properties.Resources ) );

      #endregion

      #region Fields

      private IStaticDataEntity[] m_entities;
      private LantariaDataCondition m_condition;

      /// <summary>
      /// Created once and reused, so its model keeps the last assigned items between openings.
      /// </summary>
      private readonly SelectionTreeListDialog m_dataEntitySelectionDialog;
      /// <summary>
      /// Set by user-driven changes and cleared each time Condition is assigned.
      /// </summary>
      private bool m_isDirty;

      private IContainer components;
      private LantariaComboBox m_cbxOperator;
      private LantariaPhysicalValueBox m_pvbValue1;
      private LantariaPhysicalValueBox m_pvbValue2;
      private BindingWatcher m_entityWatcher;
      private BindingWatcher m_operatorWatcher;
      private TableLayoutPanel m_table;
      private NTextBox m_txtDataConditionEntity;
      private DevExpress.XtraEditors.SimpleButton m_btnSelectDataEntity;

      #endregion

      #region Properties

      /// <summary>
      /// Gets or sets the entities currently selected for this <see cref="LantariaDataConditionBox"/>.
      /// </summary>
      public IStaticDataEntity[] Entities
      {
         get
         {
            return m_entities;
         }

         set
         {
            // A null value still clears the text box, but PopulateEntityTreeView then leaves the
            // dialog's earlier items in place.
            m_txtDataConditionEntity.Clear(); 
            m_entities = value;           

            PopulateEntityTreeView();
         }
      }

      /// <summary>
      /// Gets or sets the <see cref="LantariaDataCondition"/> of this <see cref="LantariaDataConditionBox"/>.
      /// </summary>
      public LantariaDataCondition Condition
      {
         get
         {
            return m_condition;
         }

         set
         {
            // Detaches the controls from the previous condition before the field is replaced,
            // while the old reference is still available to Unbind.
            Unbind();
            m_condition = value;
            UpdateDataEntityLabelText();
            Bind();
            // Reset after Bind, so whatever the binding itself set off is not reported as a user
            // change.
            m_isDirty = false;
            UpdateSize();
         }
      }

      /// <summary>
      /// Defines if the control has been modified by the user or not.
      /// </summary>
      public bool IsDirty => m_isDirty;

      #endregion

      #region Constructors

      /// <summary>
      /// Instantiates a new instance of the <see cref="LantariaDataConditionBox"/> class.
      /// </summary>
      public LantariaDataConditionBox()
      {
         InitializeComponent();

         if( !DesignMode )
         {
            PopulateOperatorComboBox();
         }

         m_dataEntitySelectionDialog = InitializeSelectionTreeListDialog();
      }

      #endregion

      #region Private methods

      /// <summary>
      /// Binds the entity watcher, the operator combo box and watcher, and both value boxes to the
      /// current condition; does nothing when the condition is null.
      /// </summary>
      private void Bind()
      {
         if( m_condition != null )
         {
            Binder.Bind( m_condition, nameof( m_condition.Entity ), m_entityWatcher, true );
            Binder.Bind( m_condition, nameof( m_condition.Operator ), m_cbxOperator );
            Binder.Bind( m_condition, nameof( m_condition.Operator ), m_operatorWatcher, true );
            Binder.Bind( m_condition, nameof( m_condition.Value1 ), m_pvbValue1 );
            Binder.Bind( m_condition, nameof( m_condition.Value2 ), m_pvbValue2 );
         }
      }

      /// <summary>
      /// Removes the bindings in the reverse order of Bind, and must run while m_condition still
      /// refers to the bound object.
      /// </summary>
      private void Unbind()
      {
         if( m_condition != null )
         {
            Binder.Unbind( m_condition, nameof( m_condition.Value2 ), m_pvbValue2 );
            Binder.Unbind( m_condition, nameof( m_condition.Value1 ), m_pvbValue1 );
            Binder.Unbind( m_condition, nameof( m_condition.Operator ), m_operatorWatcher );
            Binder.Unbind( m_condition, nameof( m_condition.Operator ), m_cbxOperator );
            Binder.Unbind( m_condition, nameof( m_condition.Entity ), m_entityWatcher );
         }
      }

      private void PopulateEntityTreeView()
      {
         if( m_entities != null )
         {
            ( (ConfigurationSelectionTreeListModel<IStaticDataEntity>)m_dataEntitySelectionDialog.Model ).Items = m_entities;
         }
      }

      /// <summary>
      /// The dialog's model offers entities from the Machinery and Hardware configuration views,
      /// and its title comes from the resources.
      /// </summary>
      private static SelectionTreeListDialog InitializeSelectionTreeListDialog()
      {
         var result
            = new SelectionTreeListDialog()
            {
               Text = Properties.Resources.Msg_SelectDataEntityTitle
            };

         result.Model
            = new ConfigurationSelectionTreeListModel<IStaticDataEntity>
            (
               result,
               ConfigurationView.Machinery,
               ConfigurationView.Hardware
            );

         return result;
      }

      /// <summary>
      /// Fills the combo box with every ConditionOperator value, with each item's Tag holding the
      /// enum value.
      /// </summary>
      private void PopulateOperatorComboBox()
      {
         m_cbxOperator.ListBoxItems.Clear();

         foreach( var item in (LantariaDataCondition.ConditionOperator[])Enum.GetValues( typeof( LantariaDataCondition.ConditionOperator ) ) )
         {
            var entry
               = new NListBoxItem();

            var key
               = $"Condition_Operator_{ item }";

            var operatorString
               = m_resources.GetString( key );

            // A missing resource text is replaced with a visible marker instead of leaving an
            // empty entry.
            if( string.IsNullOrEmpty( operatorString ) )
            {
               operatorString = $"'{ item }' unknown";
            }

            // Inserts a space before every capital letter, so a text "IsBetween" becomes " Is
            // Between", with a leading space.
            entry.Text
               = Regex.Replace( operatorString, "([A-Z])", " $1" );

            entry.Tag
               = item;

            m_cbxOperator.ListBoxItems.Add( entry );
         }
      }

      /// <summary>
      /// Only IsBetween and IsNotBetween use the second value; with a 500-pixel table and a
      /// 100-pixel second box, any other operator (or no condition) sets Width to 400 and hides the
      /// box.
      /// </summary>
      private void UpdateSize()
      {
         var withValue2
            = m_condition != null
              && ( m_condition.Operator == LantariaDataCondition.ConditionOperator.IsBetween
                   || m_condition.Operator == LantariaDataCondition.ConditionOperator.IsNotBetween );

         Width
            = withValue2
              ? m_table.Width
              : m_table.Width - m_pvbValue2.Width;

         m_pvbValue2.Visible
            = withValue2;
      }

      #endregion

      #region Event callbacks

      /// <summary>
      /// Raised through the entity watcher, so the value boxes take the new entity's physical
      /// quantity.
      /// </summary>
      private void OnEntityChanged( IBindable sender, BindableValueChangedArgs args )
      {
         UpdatePhysicalQuantity();

         m_isDirty = true;
      }

      /// <summary>
      /// Wired to both value boxes, so any value edit marks the control dirty and re-runs the width
      /// check.
      /// </summary>
      private void OnPhysicalValueChanged( object sender, EventArgs args )
      {
         m_isDirty = true;

         UpdateSize();
      }

      /// <summary>
      /// Follows the combo box selection rather than the condition, so the layout changes as soon
      /// as the user picks an operator.
      /// </summary>
      private void OperatorValueChanged( IBindable sender, BindableValueChangedArgs args )
      {
         EnableValue2( (LantariaDataCondition.ConditionOperator)m_cbxOperator.SelectedValue );
      }

      private void OnSelectDataCondition( object sender, EventArgs e )
      {
         ShowDataEntitySelectionDialog();
      }

      /// <summary>
      /// Same width rule as UpdateSize, but based on the given operator instead of the condition's.
      /// </summary>
      private void EnableValue2( LantariaDataCondition.ConditionOperator condition )
      {
         var withValue2
            = condition == LantariaDataCondition.ConditionOperator.IsBetween || condition == LantariaDataCondition.ConditionOperator.IsNotBetween;

         Width
            = withValue2
              ? m_table.Width
              : m_table.Width - m_pvbValue2.Width;

         m_pvbValue2.Visible
            = withValue2;
      }

      private void ShowDataEntitySelectionDialog()
      {
         // Without a condition the dialog is not opened; a result other than OK leaves everything
         // unchanged.
         if( m_condition != null && m_dataEntitySelectionDialog.ShowDialog( this ) == System.Windows.Forms.DialogResult.OK )
         {
            // Only the first selected item is used; when nothing is selected the entity becomes
            // null.
            m_condition.Entity
               = ( (ConfigurationSelectionTreeListModel<IStaticDataEntity>)m_dataEntitySelectionDialog.Model ).SelectedItems.FirstOrDefault();

            UpdateDataEntityLabelText();
            UpdatePhysicalQuantity();

            m_isDirty = true;
         }
      }      

      /// <summary>
      /// Shows the entity name, or a bracketed prompt when there is no condition or no entity.
      /// </summary>
      private void UpdateDataEntityLabelText()
      {
         if( m_condition != null && m_condition.Entity != null )
         {
            m_txtDataConditionEntity.Text = m_condition.Entity.Name;
         }
         else
         {
            m_txtDataConditionEntity.Text
               = $"[ { Properties.Resources.Msg_SelectDataEntity } ]";
         }
      }

      private void UpdatePhysicalQuantity()
      {
         if( m_condition != null )
         {
            // Both boxes always share the entity's quantity; with no entity they get null.
            m_pvbValue1.PhysicalQuantity = m_condition.Entity?.PhysicalQuantity;
            m_pvbValue2.PhysicalQuantity = m_condition.Entity?.PhysicalQuantity;
         }
      }
      #endregion

      #region Component

      /// <inheritdoc/>
      protected override void Dispose( bool disposing )
      {
         if( disposing && components != null )
         {
            components.Dispose();
         }

         base.Dispose( disposing );
      }

      /// <summary>
      /// Builds the layout and wires the event handlers, including the entity watcher to
      /// OnEntityChanged and both value boxes to OnPhysicalValueChanged.
      /// </summary>
      private void InitializeComponent()
      {
         var resources
            = new ComponentResourceManager( typeof( LantariaDataConditionBox ) );

         m_table = new TableLayoutPanel();
         m_btnSelectDataEntity = new DevExpress.XtraEditors.SimpleButton();
         m_txtDataConditionEntity = new NTextBox();
         m_pvbValue2 = new LantariaPhysicalValueBox();
         m_pvbValue1 = new LantariaPhysicalValueBox();
         m_cbxOperator = new LantariaComboBox();
         m_entityWatcher = new BindingWatcher();
         m_operatorWatcher = new BindingWatcher();
         m_table.SuspendLayout();
         ( (ISupportInitialize)m_pvbValue2.Properties ).BeginInit();
         ( (ISupportInitialize)m_pvbValue1.Properties ).BeginInit();
         SuspendLayout();

         resources.ApplyResources( m_table, nameof( m_table ) );
         m_table.Controls.Add( m_btnSelectDataEntity, 0, 0 );
         m_table.Controls.Add( m_txtDataConditionEntity, 0, 0 );
         m_table.Controls.Add( m_pvbValue2, 4, 0 );
         m_table.Controls.Add( m_pvbValue1, 3, 0 );
         m_table.Controls.Add( m_cbxOperator, 2, 0 );
         m_table.Name = nameof( m_table );

         resources.ApplyResources( m_btnSelectDataEntity, nameof( m_btnSelectDataEntity ) );
         m_btnSelectDataEntity.Name = nameof( m_btnSelectDataEntity );
         m_btnSelectDataEntity.Click += OnSelectDataCondition;

         resources.ApplyResources( m_txtDataConditionEntity, nameof( m_txtDataConditionEntity ) );
         m_txtDataConditionEntity.Name = nameof( m_txtDataConditionEntity );
         m_txtDataConditionEntity.ReadOnly = true;

         m_pvbValue2.AllowScientificNotationDisplay = default( ScientificNotationOption );
         resources.ApplyResources( m_pvbValue2, nameof( m_pvbValue2 ) );
         m_pvbValue2.HideAngleConventionPart = false;
         m_pvbValue2.Name = nameof( m_pvbValue2 );
         m_pvbValue2.PhysicalQuantity = null;
         m_pvbValue2.Properties.Appearance.ForeColor = (Color)resources.GetObject( "m_pvbValue2.Properties.Appearance.ForeColor" );
         m_pvbValue2.Properties.Appearance.Options.UseForeColor = true;
         m_pvbValue2.ReadOnly = false;
         m_pvbValue2.TabStop = false;
         m_pvbValue2.UseDefaultLookAndFeel = false;
         m_pvbValue2.ValueChanged += OnPhysicalValueChanged;

         m_pvbValue1.AllowScientificNotationDisplay = default( ScientificNotationOption );
         resources.ApplyResources( m_pvbValue1, nameof( m_pvbValue1 ) );
         m_pvbValue1.HideAngleConventionPart = false;
         m_pvbValue1.Name = nameof( m_pvbValue1 );
         m_pvbValue1.PhysicalQuantity = null;
         m_pvbValue1.Properties.Appearance.ForeColor = (Color)resources.GetObject( "m_pvbValue1.Properties.Appearance.ForeColor" );
         m_pvbValue1.Properties.Appearance.Options.UseForeColor = true;
         m_pvbValue1.ReadOnly = false;
         m_pvbValue1.TabStop = false;
         m_pvbValue1.UseDefaultLookAndFeel = false;
         m_pvbValue1.ValueChanged += OnPhysicalValueChanged;

         resources.ApplyResources( m_cbxOperator, nameof( m_cbxOperator ) );
         m_cbxOperator.DropDownWidth = 0;
         m_cbxOperator.Editable = false;
         m_cbxOperator.FieldReadOnly = false;
         m_cbxOperator.ForeColor = Color.Green;
         m_cbxOperator.ImageList = null;
         m_cbxOperator.Name = nameof( m_cbxOperator );
         m_cbxOperator.SelectedIndex = -1;
         m_cbxOperator.SelectedItem = null;
         m_cbxOperator.SelectedValue = null;
         m_cbxOperator.Sorted = false;
         m_cbxOperator.UseAutoDropDownWidth = true;
         m_cbxOperator.UseAutoFill = true;
         m_cbxOperator.ValueChanged += OperatorValueChanged;

         m_entityWatcher.ValueChanged += OnEntityChanged;

         resources.ApplyResources( this, "$this" );
         AutoScaleMode = AutoScaleMode.Font;
         Controls.Add( m_table );
         Name = nameof( LantariaDataConditionBox );
         m_table.ResumeLayout( false );
         ( (ISupportInitialize)m_pvbValue2.Properties ).EndInit();
         ( (ISupportInitialize)m_pvbValue1.Properties ).EndInit();
         ResumeLayout( false );
      }

      #endregion
   }
}
