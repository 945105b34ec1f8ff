/*
 * A color editor whose popup swaps its third tab for a list of colors that machine states in other
 * machine trains of the same configuration already use, so a user can see them before picking.
 * SetAlreadyUsedColors fills three shared collections (list items, a color-to-image-index map and
 * the icon images). CreatePopupForm builds the list control that shows them, and
 * UpdateMachineStatesColorListControl refills it from either path. Edit value changes raise
 * ValueChanged for binding, except those pushed in through the Value setter. The editor's own text
 * is blanked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Controls.Binding;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Controls
{
    public class MachineStateColorPickEdit : ColorPickEdit, IBindable
    {
        #region Fields

        /// <summary>
        /// Zero-based, so the third tab page of the base popup is replaced; indexing fails if the
        /// base popup has fewer tabs.
        /// </summary>
        private const int SYSTEM_TAB_INDEX = 2;
        private readonly ImageCollection _images = new ImageCollection();
        /// <summary>
        /// Holds one entry per distinct color, keyed by color, with the position of its icon in
        /// _images as the value.
        /// </summary>
        private readonly Dictionary<Color, int> _imageIndexes = new Dictionary<Color, int>();
        private readonly List<MachineStateColorItem> _machineStateColorItems = new List<MachineStateColorItem>();

        private ImageListBoxControl _machineStatesColorListControl;
        /// <summary>
        /// True only while the Value setter assigns EditValue, so OnEditValueChanged does not echo
        /// a value that came from binding back out through ValueChanged.
        /// </summary>
        private bool _editValueChangingForBinding;

        #endregion

        #region Events

        public event BindableValueChangedHandler ValueChanged;

        #endregion

        #region Properties

        public object Value
        {
            set
            {
                try
                {
                    // The finally block resets the flag even if the assignment or the selection
                    // update throws; a flag left true would silence every later user change.
                    _editValueChangingForBinding = true;
                    EditValue = value;

                    UpdateSelectedMachineStateColor();
                }
                finally
                {
                    _editValueChangingForBinding = false;
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Web colors, the web-safe button and transparency are turned off, and the color dialog
        /// shows only the RGB model.
        /// </summary>
        public MachineStateColorPickEdit()
        {
            Properties.ShowWebColors = false;
            Properties.ColorDialogOptions.ShowMakeWebSafeButton = false;
            Properties.ColorDialogOptions.AllowTransparency = false;
            Properties.ColorDialogOptions.ShowTabs = ShowTabs.RGBModel;

            CustomDisplayText += OnCustomDisplayText;
        }

        #endregion

        #region Methods from Base Classes

        #region IBindable

        /// <summary>
        /// Rebuilds all three collections from scratch; a null condition leaves the list empty. For
        /// example, trains A and B with state "Run" in red and train C with "Run " in green yield
        /// group "Run" with items red [A, B] and green [C], plus two icons.
        /// </summary>
        public void SetAlreadyUsedColors(IMachineState operationCondition)
        {
            _machineStateColorItems.Clear();
            _imageIndexes.Clear();
            _images.Clear();

            if (operationCondition != null)
            {
                // Collects every MachineTrain under the root except the condition's own train,
                // then groups their states by trimmed name, so names differing only in surrounding
                // spaces merge.
                foreach (var groupedByName in operationCondition.Root.FindAll(n => n is MachineTrain, true, false)
                                                                .Cast<MachineTrain>()
                                                                .Distinct()
                                                                .Where(m => m != operationCondition.MachineTrain)
                                                                .SelectMany(m => m.MachineStatesGroup.MachineStates)
                                                                .GroupBy(o => o.Name.Trim()))
                {
                    foreach (var groupedByColor in groupedByName.GroupBy(o => o.Color))
                    {
                        // Machine train names are trimmed and deduplicated, so a train with two
                        // same-named, same-colored states is listed once.
                        _machineStateColorItems.Add(new MachineStateColorItem(groupedByColor.Key, groupedByName.Key, groupedByColor.Select(o => o.MachineTrain.Name.Trim()).Distinct().ToArray()));

                        // A color shared by several state names gets only one icon, and one map
                        // entry.
                        if (!_imageIndexes.ContainsKey(groupedByColor.Key))
                        {
                            _imageIndexes.Add(groupedByColor.Key, _images.Images.Add(BuildColorIcon(groupedByColor.Key)));
                        }
                    }
                }
            }

            UpdateMachineStatesColorListControl();
        }

        public void NotifyType(Type type)
        {
            // nothing to do
        }

        public void OnUnbind()
        {
            // nothing to do
        }

        /// <summary>
        /// Empties the third tab of the base popup, puts the list there and makes it the active
        /// tab. The list shares _images, so each item's ImageIndex resolves against the icons built
        /// in SetAlreadyUsedColors.
        /// </summary>
        protected override PopupBaseForm CreatePopupForm()
        {
            var popupColorPickEditForm = (PopupColorPickEditForm) base.CreatePopupForm();

            var systemColorsTabPage = popupColorPickEditForm.TabControl.TabPages[SYSTEM_TAB_INDEX];
            systemColorsTabPage.Text = Standard.Properties.Resources.MachineStateColorPickEdit_TabText;
            systemColorsTabPage.Controls.Clear();

            _machineStatesColorListControl = new ImageListBoxControl {Dock = DockStyle.Fill, ImageList = _images, HotTrackItems = true, HotTrackSelectMode = HotTrackSelectMode.SelectItemOnHotTrackEx, HorizontalScrollbar = true};
            systemColorsTabPage.Controls.Add(_machineStatesColorListControl);

            _machineStatesColorListControl.SelectedValueChanged += OnMachineStatesColorListControlSelectedValueChanged;

            UpdateMachineStatesColorListControl();
            UpdateSelectedMachineStateColor();

            popupColorPickEditForm.TabControl.SelectedTabPage = systemColorsTabPage;

            return popupColorPickEditForm;
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();

            // Forwards only changes not made by the Value setter; with no subscriber nothing is
            // raised.
            if (!_editValueChangingForBinding && ValueChanged != null)
            {
                ValueChanged.Invoke(this, new BindableValueChangedArgs(EditValue));
            }
        }

        protected override void OnPopupShown()
        {
            // Resyncs the selection and tab because EditValue may have changed while the popup was
            // closed.
            base.OnPopupShown();

            UpdateSelectedMachineStateColor();
        }

        #endregion

        #endregion

        #region Methods

        private void UpdateMachineStatesColorListControl()
        {
            if (_machineStatesColorListControl != null)
            {
                // The handler is detached while items are rebuilt, so selection changes from Clear
                // and Add neither close the popup nor overwrite EditValue.
                _machineStatesColorListControl.SelectedValueChanged -= OnMachineStatesColorListControlSelectedValueChanged;

                _machineStatesColorListControl.Items.Clear();

                foreach (var machineStateColorItem in _machineStateColorItems.OrderBy(i => i.DisplayName))
                {
                    // Items are sorted by DisplayName. The map lookup finds every color, because
                    // SetAlreadyUsedColors adds each item's color to the map.
                    var imageListBoxItem = new ImageListBoxItem {Description = machineStateColorItem.DisplayName, ImageIndex = _imageIndexes[machineStateColorItem.Color], Tag = machineStateColorItem, Value = machineStateColorItem.Color};
                    _machineStatesColorListControl.Items.Add(imageListBoxItem);
                }

                _machineStatesColorListControl.SelectedValueChanged += OnMachineStatesColorListControlSelectedValueChanged;
            }
        }

        private void UpdateSelectedMachineStateColor()
        {
            // Does nothing until EditValue holds a Color and the popup has built the list control.
            if (EditValue is Color editValue && _machineStatesColorListControl != null)
            {
                if (_imageIndexes.TryGetValue(editValue, out var index))
                {
                    if (_machineStatesColorListControl.SelectedIndex != index)
                    {
                        // The handler is detached so this programmatic selection does not close
                        // the popup and reassign EditValue.
                        _machineStatesColorListControl.SelectedValueChanged -= OnMachineStatesColorListControlSelectedValueChanged;
                        _machineStatesColorListControl.SelectedIndex = index;
                        _machineStatesColorListControl.SelectedValueChanged += OnMachineStatesColorListControlSelectedValueChanged;
                    }
                }

                if (PopupForm is PopupColorPickEditForm popupColorPickEditForm)
                {
                    // With no used colors the list tab is not forced, and ShowSystemColors is
                    // turned off.
                    if (_machineStatesColorListControl.Items.Count > 0)
                    {
                        popupColorPickEditForm.TabControl.SelectedTabPage = popupColorPickEditForm.TabControl.TabPages[SYSTEM_TAB_INDEX];
                    }

                    popupColorPickEditForm.Properties.ShowSystemColors = _machineStatesColorListControl.Items.Count > 0;
                }
            }
        }

        private static Image BuildColorIcon(Color color)
        {
            // Fills a 15x12 rectangle at (0,1) and outlines it in black; the outline spans x 0–15
            // and y 1–13, so it fits inside the 16x16 bitmap.
            var image = new Bitmap(16, 16);
            using (var graphics = Graphics.FromImage(image))
            {
                graphics.FillRectangle(new SolidBrush(color), 0, 1, 15, 12);
                graphics.DrawRectangle(new Pen(Color.Black), 0, 1, 15, 12);
            }

            return image;
        }

        #region EventHandlers

        private void OnMachineStatesColorListControlSelectedValueChanged(object sender, EventArgs e)
        {
            // Closes the popup, then sets EditValue to the selected item's Value, which is its
            // Color. The guard flag is false here, so ValueChanged fires.
            ClosePopup();

            EditValue = _machineStatesColorListControl.SelectedValue;
        }

        private void OnCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Only the color swatch is shown; the color name or value is never shown as text.
            e.DisplayText = string.Empty;
        }

        #endregion

        #endregion

        #region Nested Types

        private class MachineStateColorItem
        {
            #region Properties

            public Color Color { get; }

            public string MachineStateName { get; }

            public string[] MachineNames { get; }

            /// <summary>
            /// Up to three machine names are shown in full, and beyond that only a count follows.
            /// With five names, for example, the More pattern gets the first three names and 5 - 3
            /// = 2.
            /// </summary>
            public string DisplayName
            {
                get
                {
                    switch (MachineNames.Length)
                    {
                        case 0: return MachineStateName;
                        case 1: return string.Format(Standard.Properties.Resources.MachineStateColorPickEdit_DisplayNamePattern_1, MachineStateName, MachineNames[0]);
                        case 2: return string.Format(Standard.Properties.Resources.MachineStateColorPickEdit_DisplayNamePattern_2, MachineStateName, MachineNames[0], MachineNames[1]);
                        case 3: return string.Format(Standard.Properties.Resources.MachineStateColorPickEdit_DisplayNamePattern_3, MachineStateName, MachineNames[0], MachineNames[1], MachineNames[2]);
                        default: return string.Format(Standard.Properties.Resources.MachineStateColorPickEdit_DisplayNamePattern_More, MachineStateName, MachineNames[0], MachineNames[1], MachineNames[2], MachineNames.Length - 3);
                    }
                }
            }

            #endregion

            #region Constructors

            public MachineStateColorItem(Color color, string machineStateName, string[] machineNames)
            {
                Color = color;
                MachineStateName = machineStateName;
                MachineNames = machineNames;
            }

            #endregion
        }

        #endregion
    }
}
