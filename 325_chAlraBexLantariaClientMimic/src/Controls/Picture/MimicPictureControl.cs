/*
 * A panel that shows a picture in the mimic designer. When it is newly added rather than pasted,
 * it picks the image through a file dialog, and it posts navigation messages when clicked. Size,
 * dock, location and back color changes are re-raised as PropertyChanged under the property's
 * name. Group membership arrives as ids through GroupIds and stays pending until Bind resolves it
 * into group objects with a lookup function. Assigning NavigationTargets raises
 * ComponentChangedByDesigner with the old and new lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Mimic.Common;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.Picture.TypeEditor;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Navigation.PropertyEditor;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;
using System.ComponentModel.Design.Serialization;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.Navigation.PropertyEditor;


namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.Picture
{
    [Serializable()]
    [Designer("System.Windows.Forms.Design.PanelDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public class MimicPictureControl : Panel, IMimicComponent, INotifyPropertyChanged, IMimicDesignItem
    {
        private readonly ICustomTypeDescriptor m_typeDescriptor;
        private IContainer components;

        public MimicPictureControl()
        {
            Id=Utils.GetUniqueLongId();
            InitializeComponent();
            // The descriptor is created once per control, after InitializeComponent, and is
            // returned unchanged by CustomTypeDescriptor.
            m_typeDescriptor=new MimicPictureTypeDescriptor(this);
            Click += Navigate;

            // send a change message to the managed collection to update the navigation dialog
            SizeChanged+= (a, b) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Size)));
            DockChanged+= (a, b) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Dock)));
            LocationChanged+= (a, b) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Location)));
            BackColorChanged+= (a, b) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(BackColor)));

            // Double buffering with all painting done in WM_PAINT cuts flicker when the zoomed
            // background image is redrawn.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

        }

        public long Id { get; set; }

        public string ComponentName => Properties.Resources.MimicPictureToolLabel;

        public Color FillColor { get; set; }

        public Color OutlineColor { get; set; }

        [MimicUserProperty(nameof(Properties.Resources.MimicPictureControlImage))]
        [TypeConverter(typeof(ImageTypeConverter))]
        [Editor(typeof(SimpleImageUiTypeEditor), typeof(UITypeEditor))]
        [Category("Appearance")]
        public Image BackImage
        {
            // BackImage is only a view onto the panel's BackgroundImage, so the property grid and
            // the file dialog path change the same image.
            get => BackgroundImage;
            set => BackgroundImage=value;
        }

        public string InternalImageName { get; set; }
        public ICustomTypeDescriptor CustomTypeDescriptor => m_typeDescriptor;

        private List<IMimicComponent> m_children;

        public List<IMimicComponent> Children => m_children ?? (m_children=new List<IMimicComponent>());

        [MimicUserProperty(nameof(Properties.Resources.ValueIndicatorNavigationTarget))]
        [Editor(typeof(NavigationPropertyEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(NavigationPropertyConverter))]
        [Category("Link")]
        public List<IMimicNavigationTarget> NavigationTargets
        {
            // The getter never returns null. It creates an empty list when the field is unset,
            // including after null was assigned.
            get => m_navigationTargets ?? (m_navigationTargets=new List<IMimicNavigationTarget>());
            set
            {
                // The event carries the raw previous field, which may be null even though the
                // getter would have shown an empty list.
                var oldValue=m_navigationTargets;
                m_navigationTargets=value;

                ComponentChangedByDesigner?.Invoke(this,
                    new ComponentChangedEventArgs(this,
                        TypeDescriptor.GetProperties(this)[nameof(NavigationTargets)],
                        oldValue,
                        m_navigationTargets));
            }
        }
        public void SetValue(PropertyDescriptor descriptor, object value)
        {
            // Setting through the descriptor runs the property's own setter, so assigning
            // NavigationTargets this way also raises ComponentChangedByDesigner.
            descriptor.SetValue(this, value);
        }

        public bool IsNavigationAllowed => true;

        /// <summary>
        /// These flags report that OutlineColor and FillColor are not supported, even though both
        /// values are stored.
        /// </summary>
        public bool IsOutlineColorSupported => false;
        public bool IsFillColorSupported => false;

        private List<IMimicGroup> m_groups;
        private List<IMimicNavigationTarget> m_navigationTargets;
        private List<long> m_groupIds;

        /// <summary>
        /// Groups is hidden from designer serialization, and membership is carried by GroupIds
        /// instead.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<IMimicGroup> Groups
        {
            get => m_groups ?? (m_groups=new List<IMimicGroup>());
            set => m_groups=value;
        }

        public List<long> GroupIds
        {
            // The getter reads the resolved groups, not the pending ids. Setting GroupIds to [5]
            // and reading it back gives an empty list until Bind has resolved group 5.
            get => m_groups != null ? m_groups.Select(i => i.Id).ToList() : new List<long>();
            // The setter only stores ids for Bind to resolve later.
            set => m_groupIds = value;
        }

        private void Navigate(object sender, EventArgs e)
        {
            MimicHelper.PostNavigationMessages(this);
        }

        public void HandleComponentAdding(bool isPasting)
        {
            // A pasted copy keeps its existing image. Only a freshly placed control asks for a
            // file.
            if (!isPasting)
                LoadImageFromFileDialog();
        }

        public virtual void Bind(Func<long, IMimicComponent> findFunc)
        {
            // A null pending list means nothing is waiting to be bound, and Groups is left as it
            // is.
            if (m_groupIds != null)
            {
                // Groups is cleared first, so binding replaces the membership instead of appending
                // to it.
                Groups.Clear();
                foreach (var groupId in m_groupIds)
                {
                    var group=findFunc(groupId);
                    if (group is { })
                    {
                        // The cast expects the lookup to return a group. Any other component type
                        // throws InvalidCastException.
                        Groups.Add((IMimicGroup)group);
                    }
                    else
                    {
                        // An unresolved id aborts Bind. Groups added before it stay in the list,
                        // and the pending ids are not cleared.
                        throw new ArgumentNullException();
                    }
                }
            }

            // Clearing the pending ids makes later Bind calls leave Groups unchanged.
            m_groupIds = null;
        }

        public void Deserialized()
        {
            
        }

        public void Serializing()
        {
           
        }

        public void StartDesignMode()
        {
           
        }

        protected override void Dispose(bool disposing)
        {
            BackImage?.Dispose();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region public events

        public event ComponentChangedEventHandler ComponentChangedByDesigner;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion //public events

        #region private methods

        private void LoadImageFromFileDialog()
        {
            var openFileDialog=new OpenFileDialog
            {
                Filter = Properties.Resources.MimicPictureControl_AllImageFiles +
                         Properties.Resources.MimicPictureControl_SelectFileType
            };

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Image newImage;

                try
                {
                    // Any failure to load the file is turned into an ApplicationException with the
                    // resource message.
                    newImage = new Bitmap(openFileDialog.FileName);
                }
                catch (Exception)
                {
                    throw new ApplicationException(Properties.Resources.UnableToOpenCorruptedImage);
                }
                
                // The image is copied and the file-backed bitmap is disposed, because a GDI+
                // bitmap opened from a file keeps that file locked.
                BackgroundImage = new Bitmap(newImage);
                newImage.Dispose();

                // Only the file name is kept, without its directory.
                InternalImageName = Path.GetFileName(openFileDialog.FileName);

                // The control takes the image's pixel size. An 800x600 picture replaces the
                // default 256x256 with 800x600.
                Width = BackgroundImage.Width;
                Height = BackgroundImage.Height;
            }
        }

        private void InitializeComponent()
        {
            SuspendLayout();

            BackgroundImageLayout = ImageLayout.Zoom;
            Size = new Size(256, 256);

            ResumeLayout(false);
        }



        #endregion // private methods
    }
}
