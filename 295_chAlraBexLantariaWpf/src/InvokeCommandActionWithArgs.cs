using Microsoft.Xaml.Behaviors;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

namespace ch.AlraBex.Lantaria.Wpf
{
    /// <summary>
    /// An invoke command action that takes also a parameter. 
    /// </summary>
    public class InvokeCommandActionWithArgs : TriggerAction<DependencyObject>
    {
        /// <summary>
        /// Dependency property for the command.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(InvokeCommandActionWithArgs), new UIPropertyMetadata(null));

        /// <summary>
        /// Backing field for CommandName, guarded by the Freezable read and write preambles.
        /// </summary>
        private string m_commandName;

        /// <summary>
        /// Gets or sets the command to be invoked.
        /// </summary>
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary>
        /// Gets or sets the name of the command to invoke. This must be a command property
        /// on the associated object.
        /// </summary>
        public string CommandName
        {
            get
            {
                // ReadPreamble checks access before the field is read.
                ReadPreamble();
                return m_commandName;
            }
            set
            {
                // The comparison goes through the getter. Assigning an equal value skips the write
                // preamble and the change notification.
                if (CommandName != value)
                {
                    WritePreamble();
                    m_commandName = value;
                    WritePostscript();
                }
            }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="parameter">This is overridden to use the same parameter as the one passed to the action.</param>
        protected override void Invoke(object parameter)
        {
            // The action does nothing while it is not attached to an object.
            if (AssociatedObject != null)
            {
                ICommand command = ResolveCommand();
                // The trigger's argument is passed to both CanExecute and Execute.
                if (command != null && command.CanExecute(parameter))
                {
                    command.Execute(parameter);
                }
            }
        }

        private ICommand ResolveCommand()
        {
            ICommand command = null;
            // A bound Command takes precedence over CommandName.
            if (Command != null)
            {
                return Command;
            }
            if (AssociatedObject != null)
            {
                // Only public instance properties of type ICommand match, and the name comparison
                // is ordinal and case-sensitive.
                PropertyInfo[] props = AssociatedObject.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
                foreach (PropertyInfo p in props)
                {
                    if (typeof(ICommand).IsAssignableFrom(p.PropertyType) && string.Equals(p.Name, CommandName, StringComparison.Ordinal))
                    {
                        // The property is read on every invocation, so a replaced command object
                        // is picked up.
                        command = (ICommand)p.GetValue(AssociatedObject, null);
                    }
                }
            }
            // Null when neither Command nor a matching property exists, and Invoke then does
            // nothing.
            return command;
        }
    }
}
