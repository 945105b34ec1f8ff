/*
 * Base WinForms user control for mimic components: it gets a unique id, turns size, location, dock
 * and color changes into PropertyChanged notifications, and keeps a flattened list of child
 * controls that navigation and context-menu mouse handlers are attached to. The child list is
 * first taken in the constructor and taken again in OnLoad, so the Prepare methods attach handlers
 * to whichever list is current when they run. Designer edits to NavigationTargets are reported
 * through ComponentChangedByDesigner with old and new values. Fill and outline colors map onto
 * BackColor and ForeColor, so setting them raises the same notifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Controls;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.Navigation.PropertyEditor;
using ch.AlraBex.Lantaria.Client.Mimic.Navigation.PropertyEditor;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Base
{
    [Serializable]
    public class BaseMimicComponent : UserControl, IMimicComponent, INotifyPropertyChanged, IMimicCloneableContent, IMimicDesignItem
    {
        #region Private fields

        private long m_Id;

        /// <summary>
        /// These fields stay null until their property getters first read them; they are then
        /// created as empty lists.
        /// </summary>
        private List<IMimicGroup> m_Groups = null;
        private List<IMimicNavigationTarget> m_NavigationTargets = null;
        private INotifyPropertyChanged m_Model = null;

        /// <summary>
        /// Flattened child controls from MimicHelper.GetAllChildren, replaced in OnLoad and cleared
        /// in Dispose.
        /// </summary>
        private List<Control> _controls;

        /// <summary>
        /// Raised when NavigationTargets is assigned or NotifyChangeByDesigner is called, always
        /// with this component as sender.
        /// </summary>
        public event ComponentChangedEventHandler ComponentChangedByDesigner;
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructors

        protected BaseMimicComponent()
        {
            Id = Utils.GetUniqueLongId();
            // Forwards the standard WinForms change events into PropertyChanged under the Control
            // property names, so listeners watch a single event.
            this.SizeChanged += (a, b) =>
            {
                NotifyPropertyChange(nameof(Size));
            };
            this.LocationChanged += (a, b) =>
            {
                NotifyPropertyChange(nameof(Location));
            };
            this.DockChanged += (a, b) =>
            {
                NotifyPropertyChange(nameof(Dock));
            };
            this.ForeColorChanged += (a, b) =>
            {
                NotifyPropertyChange(nameof(ForeColor));
            };
            this.BackColorChanged += (a, b) =>
            {
                NotifyPropertyChange(nameof(BackColor));
            };
            // This first list is taken before child custom controls are initialized; OnLoad
            // replaces it.
            _controls = MimicHelper.GetAllChildren(this);

        }
        #endregion

        #region IMimicComponent Members

        #region FillColor$
        /// <summary>
        /// Setting this raises BackColorChanged, so listeners receive a PropertyChanged for
        /// "BackColor", not "FillColor".
        /// </summary>
        public virtual Color FillColor
        {
            get
            {
                return BackColor;
            }

            set
            {
                BackColor = value;
            }
        }
        #endregion

        #region OutlineColor$
        /// <summary>
        /// Setting this raises ForeColorChanged, so the notification carries "ForeColor".
        /// </summary>
        public virtual Color OutlineColor
        {
            get
            {
                return ForeColor;
            }

            set
            {
                ForeColor = value;
            }
        }
        #endregion

        #region IsOutlineColorSupported$

        /// <summary>
        /// The base returns false; derived components override it to declare support.
        /// </summary>
        public virtual bool IsOutlineColorSupported
        {
            get { return false; }
        }
        #endregion

        #region IsFillColorSupported$

        public virtual bool IsFillColorSupported
        {
            get { return false; }
        }
        #endregion

        #region Id$
        public long Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        #endregion

        #region NavigationTargets$

        [MimicUserProperty("ValueIndicatorNavigationTarget")]
        [Editor(typeof(NavigationPropertyEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(NavigationPropertyConverter))]
        [CategoryAttribute("Link")]
        [BrowsableAttribute(true)]
        public virtual List<IMimicNavigationTarget> NavigationTargets
        {
            // The getter never returns null, even after null was assigned, because it creates an
            // empty list on demand.
            get
            {
                if (m_NavigationTargets == null)
                    m_NavigationTargets = new List<IMimicNavigationTarget>();

                return m_NavigationTargets;
            }
            set
            {
                // The previous list is kept so the change event carries both the old and the new
                // value; the descriptor is looked up by the literal name "NavigationTargets".
                var property = m_NavigationTargets;
                m_NavigationTargets = value;

                ComponentChangedByDesigner?.Invoke(this, new ComponentChangedEventArgs(this, TypeDescriptor.GetProperties(this)["NavigationTargets"], property, m_NavigationTargets));
            }
        }

        #endregion

        #region Groups$
        /// <summary>
        /// Hidden from designer serialization, so group membership is not written out by the
        /// designer.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<IMimicGroup> Groups
        {
            get
            {
                if (m_Groups == null)
                    m_Groups = new List<IMimicGroup>();

                return m_Groups;
            }
            set { m_Groups = value; }
        }
        #endregion

        #region GroupLabel$
        [MimicUserProperty("BaseMimicComponentGroup")]
        [CategoryAttribute("Grouping")]
        public string GroupLabel
        {
            get
            {
                // Read-only: always returns the default label from resources.
                return Mimic.Properties.Resources.BaseMimicComponentGroupLabelDefault;
            }
        }
        #endregion

        #region Model$
        public INotifyPropertyChanged Model
        {
            get
            {
                return m_Model;
            }

            set
            {
                m_Model = value;
            }
        }

        #endregion

        #region ComponentName$
        public virtual string ComponentName { get { return null; } }
        #endregion

        #region CustomTypeDescriptor$

        public virtual ICustomTypeDescriptor CustomTypeDescriptor => null;
        #endregion

        #region HasLmbContextMenu$

        public virtual bool HasLmbContextMenu
        {
            get { return false; }
        }

        #endregion

        #region HasRmbContextMenu$

        public virtual bool HasRmbContextMenu
        {
            get { return false; }
        }

        #endregion

        public virtual void HandleComponentAdding(bool isPasting)
        { }

        /// <summary>
        /// Adds the handler to MouseClick of every listed child that passes the filter; nothing
        /// detaches it, so calling this twice makes the handler run twice per click.
        /// </summary>
        public void PrepareNavigationEvents(MouseEventHandler handler, Func<Control, bool> filter)
        {
            foreach (var control in _controls)
            {
                if (filter(control))
                {
                    control.MouseClick += handler;
                }
            }
        }

        /// <summary>
        /// Same wiring as PrepareNavigationEvents, also on MouseClick; only the handler passed in
        /// differs.
        /// </summary>
        public void PrepareContextMenuEvents(MouseEventHandler handler, Func<Control, bool> filter)
        {
            foreach (var control in _controls)
            {
                if (filter(control))
                {
                    control.MouseClick += handler;
                }
            }
        }

        /// <summary>
        /// Posts the menu only when the pressed button matches a menu the component declares; for
        /// example, a right click with HasRmbContextMenu false does nothing.
        /// </summary>
        protected internal void PostShowContextMenuMessages(object sender, MouseEventArgs e)
        {
            // If there is an LMB context menu on the control and LMB is pressed, or
            // if there is an RMB context menu on the control and RMB is pressed, we should 
            //show the context menu
            if ((e.Button == MouseButtons.Right && HasRmbContextMenu)
                || (e.Button == MouseButtons.Left && HasLmbContextMenu))
            {
                if (sender is Control control)
                {
                    // The click position is relative to the clicked child, so it is converted to
                    // screen coordinates before posting.
                    MimicHelper.PostShowContextMenuMessages(this, e.Button, control.PointToScreen(e.Location));
                }
            }
        }

        public void CloneContent()
        {
            // Replaces the list with clones of each target, so this component no longer shares
            // target objects with its source; a null list stays null.
            m_NavigationTargets = m_NavigationTargets?.Select((target) => (IMimicNavigationTarget)target.Clone()).ToList();
        }

        public virtual void SetValue(PropertyDescriptor descriptor, object value)
        {
            // Going through the descriptor runs the property setter, so for NavigationTargets
            // ComponentChangedByDesigner is raised.
            descriptor.SetValue(this, value);
        }

        #endregion

        #region Serialization

        public virtual void Deserialized()
        { }

        public virtual void Serializing()
        { }

        #endregion

        #region Public methods

        public virtual void StartDesignMode()
        {
        }

        #endregion

        #region Internal methods

        internal void PostNavigationMessages(object sender, MouseEventArgs e)
        {
            // Only a left click triggers navigation; other buttons are ignored.
            if (e.Button == MouseButtons.Left)
            {
                MimicHelper.PostNavigationMessages(this);
            }
        }

        internal void NotifyChangeByDesigner(object sender, ComponentChangedEventArgs args)
        {
            // The sender argument is dropped and this component is reported as the sender.
            ComponentChangedByDesigner?.Invoke(this, args);
        }

        #endregion

        #region Protected methods
        #region OnLoad

        /// <summary>
        /// We need to obtain the child controls here instead of in the constructor because during
        /// constructor the custom controls are not initialized yet
        /// </summary>
        /// <param name="args"></param>
        protected override void OnLoad(EventArgs args)
        {
            base.OnLoad(args);
            _controls = MimicHelper.GetAllChildren(this);
        }
        #endregion
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Empties the child list before the base dispose so the component keeps no references
            // to its children.
            _controls.Clear();
            base.Dispose(disposing);
        }
        #endregion

        protected void NotifyPropertyChange(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void NotifyPropertyChange(Expression<Func<BaseMimicComponent, object>> property)
        {
            // A value-type member such as x => x.Size is boxed to object, which wraps it in a
            // Convert node; unwrapping reaches the member access.
            Expression body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            // The cast throws if the lambda is not a member access, for example x => x.ToString();
            // x => x.Size.Width yields "Width".
            NotifyPropertyChange(((MemberExpression)body).Member.Name);
        }
        #endregion
    }
}
