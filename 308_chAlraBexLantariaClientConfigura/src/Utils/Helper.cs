/*
 * Static helpers for the configurator UI. They manage a global dirty flag (HasChanges) that only
 * changes while IsListeningChanges is true, and they track which control was entered last. They
 * also recursively subscribe to value changes on bound controls, read property paths by
 * reflection, and run actions under a busy cursor with error reporting. Change tracking works like
 * this: RegisterChangeNotification walks a pane's control tree and attaches OnValueChanged to
 * every IBindable it finds. Any later value change then sets HasChanges. Register and Unregister
 * calls must be made on the same control tree so that the handlers are detached again.
 */
using ch.AlraBex.Lantaria.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Utils
{
    public static class Helper
    {
        #region Constants
        
        /// <summary>
        /// These names match the literals that BindableMultiEditProperty checks ("ActivationState")
        /// and pulses ("IsDisabled").
        /// </summary>
        public const string ACTIVATION_STATE = "ActivationState";
        public const string IS_DISABLED = "IsDisabled";

        #endregion

        #region Static Members

        /// <summary>
        /// Backing store for HasChanges. It is written only through the HasChanges setter.
        /// </summary>
        private static bool _hasChanges;

        public static bool HasChanges
        {
            get => _hasChanges;
            // Writes are ignored while IsListeningChanges is false, and this includes resetting
            // the flag. For example, with listening off, HasChanges = false leaves a flag that was
            // already true at true.
            set
            {
                if (IsListeningChanges)
                {
                    _hasChanges = value;
                }
            }
        }

        /// <summary>
        /// Starts as true, so changes are recorded until a caller switches listening off.
        /// </summary>
        public static bool IsListeningChanges { get; set; } = true;

        /// <summary>
        /// Set only by ControlEnter. It stays null until a hooked control other than a toolbar dock
        /// is entered.
        /// </summary>
        public static Control LastEnteredControl
        {
            get;
            set;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Attaches the single static ControlEnter handler to the whole subtree. Registering the
        /// same control twice subscribes it twice. Child controls added after registration are not
        /// hooked.
        /// </summary>
        public static void RegisterEnterFocus(Control control)
        {
            control.Enter += ControlEnter;

            // An LantariaTextBox is treated as a leaf: its inner child controls are not hooked, so the
            // text box itself becomes the last entered control.
            if (!(control is LantariaTextBox))
            {
                foreach (Control child in control.Controls)
                {
                    RegisterEnterFocus(child);
                }
            }
        }

        /// <summary>
        /// Mirrors RegisterEnterFocus. It must stop at LantariaTextBox in the same way, or the text
        /// box's inner children would be visited although they were never hooked.
        /// </summary>
        public static void UnregisterEnterFocus(Control control)
        {
            control.Enter -= ControlEnter;

            if (!(control is LantariaTextBox))
            {
                foreach (Control child in control.Controls)
                {
                    UnregisterEnterFocus(child);
                }
            }
        }

        /// <summary>
        /// A null pane is ignored. The pane itself is never hooked; each child goes to the Control
        /// overload, which recurses through the rest of the tree.
        /// </summary>
        public static void RegisterChangeNotification(ParameterBasePane pane)
        {
            if (pane != null)
            {
                foreach (Control child in pane.Controls)
                {
                    RegisterChangeNotification(child);
                }
            }
        }

        /// <summary>
        /// This method has no null check. A null pane throws NullReferenceException when Controls
        /// is read.
        /// </summary>
        public static void UnregisterChangeNotification(ParameterBasePane pane)
        {
            foreach (Control child in pane.Controls)
            {
                UnregisterChangeNotification(child);
            }
        }

        /// <summary>
        /// Controls that do not implement IBindable arrive here as null, through the as-cast in the
        /// Control overload, and are skipped.
        /// </summary>
        public static void RegisterChangeNotification(IBindable boundControl)
        {
            if (boundControl != null)
            {
                boundControl.ValueChanged += OnValueChanged;
            }
        }

        public static void UnregisterChangeNotification(IBindable boundControl)
        {
            if (boundControl != null)
            {
                boundControl.ValueChanged -= OnValueChanged;
            }
        }

        /// <summary>
        /// Compares the runtime type of each wrapped node with the type of the first one. An empty
        /// collection returns true. A null entry ends the scan, so entries after it are never
        /// compared. For example, [NodeA, null, NodeB] returns true.
        /// </summary>
        public static bool CollectionObjectsTypeIsSame(ICollection<MultiEditConfigurationNodeWrapper> collection)
        {
            Type currentObjectType = null;

            foreach (var item in collection)
            {
                if (item == null)
                {
                    break;
                }

                if (currentObjectType == null)
                {
                    currentObjectType = item.ConfigurationNode.GetType();
                }
                else if (currentObjectType != item.ConfigurationNode.GetType())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reads propertyName from every node and compares each value with the first non-null value
        /// using Equals. A null or empty collection returns true. With [null, q1, q2], the first
        /// value leaves the reference null, q1 becomes the reference, and q2 is compared with q1. A
        /// value that is not a PhysicalQuantity makes the cast throw InvalidCastException.
        /// </summary>
        public static bool PhysicalQuantitiesAreSame(ICollection<MultiEditConfigurationNodeWrapper> collection, string propertyName)
        {
            PhysicalQuantity currentPhysicalQuantity = null;

            if (collection != null)
            {
                foreach (var configurationNode in collection)
                {
                    object propertyValue = GetPropertyValue(configurationNode.ConfigurationNode, propertyName);

                    if (currentPhysicalQuantity == null)
                    {
                        currentPhysicalQuantity = ((PhysicalQuantity)propertyValue);
                    }
                    else if (!currentPhysicalQuantity.Equals(((PhysicalQuantity)propertyValue)))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Resolves a dotted path one property at a time by recursing on the rest of the path. For
        /// example, "A.B.C" reads A, then resolves "B.C" on that value. The result is null when a
        /// property name is not found or when an intermediate value is null. Both public and
        /// non-public instance properties are found.
        /// </summary>
        public static object GetPropertyValue(object obj, string propertyPath)
        {
            string[] steps = propertyPath.Split('.');

            PropertyInfo property;
            // GetProperty throws AmbiguousMatchException when more than one property has the same
            // name, for example a derived property that hides a base one with new. The retry with
            // DeclaredOnly looks only at properties declared on the runtime type itself.
            try
            {
                property = obj.GetType().GetProperty(steps[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }
            catch (AmbiguousMatchException)
            {
                property = obj.GetType().GetProperty(steps[0], BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }

            if (property != null)
            {
                object value = property.GetValue(obj, null);

                if (steps.Length > 1 && value != null)
                {
                    return GetPropertyValue(value, string.Join(".", steps, 1, steps.Length - 1));
                }
                else
                {
                    return value;
                }
            }

            return null;
        }

        public static void Execute(IWin32Window owner, ThreadStart handler, Logger logger)
        {
            Execute(owner, handler, null, logger);
        }

        public static void Execute(IWin32Window owner, ThreadStart handler, Logger logger, Action finallyAction)
        {
            Execute(owner, handler, null, logger, finallyAction);
        }

        public static void Execute(IWin32Window owner, ThreadStart handler, Cursor executionCursor, Logger logger)
        {
            Execute(owner, handler, executionCursor, logger, null);
        }

        /// <summary>
        /// The three shorter overloads forward here and pass null for the cursor or finallyAction
        /// they omit. Exceptions are not rethrown. An ApplicationException is logged as a warning
        /// and shown as an error. Any other exception is logged as an error and shown as unhandled.
        /// </summary>
        public static void Execute(IWin32Window owner, ThreadStart handler, Cursor executionCursor, Logger logger, Action finallyAction)
        {
            // Saved so the cursor can be restored in finally, even when handler throws.
            Cursor currentCursor = Cursor.Current;

            if (executionCursor == null)
            {
                executionCursor = Cursors.WaitCursor;
            }

            try
            {
                if (executionCursor != null)
                {
                    Cursor.Current = executionCursor;
                }

                // Runs synchronously on the calling thread, even though handler is typed as
                // ThreadStart.
                handler();
            }
            catch (ApplicationException ex)
            {
                logger.Warning(ex, ex.Message);
                LantariaMessageBox.ShowError(owner, ex);
            }
            catch (Exception exception)
            {
                logger.Error(exception);
                LantariaMessageBox.ShowUnhandledError(owner, exception);
            }
            finally
            {
                if (finallyAction != null)
                {
                    finallyAction();
                }

                Cursor.Current = currentCursor;
            }
        }

        /// <summary>
        /// Only nodes whose Root is an LantariaConfiguration are removed. Any other node is left as it
        /// is, and HasChanges is not set.
        /// </summary>
        public static void DeleteObject(ConfigurationNode entity)
        {
            LantariaConfiguration configuration = entity.Root as LantariaConfiguration;

            if (configuration != null)
            {
                var deletedReferenced = new List<ConfigurationNode>();

                configuration.RemoveReference(entity, deletedReferenced);
                // Goes through the HasChanges setter, so nothing is recorded while
                // IsListeningChanges is false.
                HasChanges = true;
            }
        }
        #endregion

        #region Non-Public Methods

        /// <summary>
        /// Subscribes the control itself if it implements IBindable, then recurses into every
        /// child, so bound controls nested at any depth are covered.
        /// </summary>
        internal static void RegisterChangeNotification(Control control)
        {
            RegisterChangeNotification(control as IBindable);

            foreach (Control child in control.Controls)
            {
                RegisterChangeNotification(child);
            }
        }
        
        internal static void UnregisterChangeNotification(Control control)
        {
            UnregisterChangeNotification(control as IBindable);

            foreach (Control child in control.Controls)
            {
                UnregisterChangeNotification(child);
            }
        }

        #endregion

        #region Events Handlers


        /// <summary>
        /// When an NToolbarDock is entered, focus goes back to the previously entered control and
        /// LastEnteredControl stays as it was. Every other control becomes the new
        /// LastEnteredControl.
        /// </summary>
        private static void ControlEnter(object sender, EventArgs e)
        {
            var enteredControl = (Control)sender;
            if (enteredControl is Nevron.UI.WinForm.Controls.NToolbarDock)
            {
                LastEnteredControl?.Focus();
            }
            else
            {
                LastEnteredControl = enteredControl;
            }
        }

        /// <summary>
        /// Shared by every hooked bindable. The sender and the arguments are ignored.
        /// </summary>
        private static void OnValueChanged(object sender, EventArgs e)
        {
            HasChanges = true;
        }

        #endregion
    }
}
