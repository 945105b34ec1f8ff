#region Using Directives

using System;
using System.Resources;

using ch.AlraBex.Lantaria.Common.Configuration;

#endregion

namespace ch.AlraBex.Lantaria.Controls.Binding
{
    /// <summary>
    /// Static class for binding of the values of arbitrary objects.
    /// </summary>
    public static class Binder
    {
        #region Fields

        private static readonly ResourceManager m_resourceManager = new ResourceManager(typeof(ch.AlraBex.Lantaria.Controls.Properties.Resources));

        #endregion

        #region Public Methods

        /// <summary>
        /// Binds the specified source object and property to a bindable object.
        /// If the property is an instance of a class, you can specify the children using the dot '.' notation.
        /// Ex : m_model, Daq.Channels.Physical, ... 
        /// </summary>
        /// <param name="sourceObj">Source object.</param>
        /// <param name="sourceProp">Source property. If the property is an instance of a class,
        /// you can specify the children using the dot '.' notation.</param>
        /// <param name="sourceType">Type that defines PropertyName.</param>
        /// <param name="target">Target bindable object.</param>
        /// <param name="readOnly">True if the target is read-only.</param>
        ///        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static void Bind(object sourceObj, string sourceProp, Type sourceType, IBindable target, bool readOnly)
        {
            // The request as given by the caller. For a dotted path it becomes the dependency
            // registered on the intermediate watchers.
            BindInfo info = new BindInfo(sourceObj, sourceProp, sourceType, target, readOnly);

            // single property
            if (sourceProp.IndexOf('.') == -1)
            {
                Bind(info);
                return;
            }
            // several properties, separated with dots
            string[] sourceProps = sourceProp.Split('.');
            // Example: "Daq.Channels.Physical" gives three watchers. Daq is read on sourceObj
            // using sourceType. Channels is read on the value of Daq, using that value's runtime
            // type. Physical is read on the value of Channels.
            PropertyBindable[] watchers = new PropertyBindable[sourceProps.Length];
            object currentObj = sourceObj;
            // The walk stops at the first intermediate value that is null. The target is then not
            // bound now, but the dependencies registered so far stay in place.
            for (int i = 0; (i < sourceProps.Length) && (currentObj != null); ++i)
            {
                watchers[i] = (i == 0) ? PropertyBindable.GetProperty(currentObj, sourceType, sourceProps[i])
                                       : PropertyBindable.GetProperty(currentObj, currentObj.GetType(), sourceProps[i]);
                // Only the intermediate watchers get the dependency. In the example, these are Daq
                // and Channels.
                if (i < sourceProps.Length - 1)
                {
                    watchers[i].AddDependency(info);
                }
                if (i > 0)
                {
                    // Links each watcher to the next one, keyed by the previous segment name.
                    watchers[i - 1].AddChildProperty(watchers[i], sourceProps[i - 1]);
                }
                currentObj = watchers[i].Value;
            }
            // bind the last watcher
            int last = sourceProps.Length - 1;
            // The last slot stays null when the walk stopped early.
            if (watchers[last] != null)
            {
                // The final binding uses the object that owns the last property and that object's
                // runtime type, not sourceType.
                Bind(new BindInfo(watchers[last].Object, watchers[last].PropertyName, watchers[last].Object.GetType(), target, readOnly));
            }
        }

        /// <summary>
        /// Binds the specified source object and property to a bindable object.
        /// If the property is an instance of a class, you can specify the children using the dot '.' notation.
        /// Ex : m_model, Daq.Channels.Physical, ... 
        /// </summary>
        /// <param name="sourceObj">Source object.</param>
        /// <param name="sourceProp">Source property. If the property is an instance of a class,
        /// you can specify the children using the dot '.' notation.</param>
        /// <param name="target">Target bindable object.</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static void Bind(object sourceObj, string sourceProp, IBindable target)
        {
            Bind(sourceObj, sourceProp, sourceObj.GetType(), target);
        }

        /// <summary>
        /// Binds the specified source object and property to a bindable object.
        /// If the property is an instance of a class, you can specify the children using the dot '.' notation.
        /// Ex : m_model, Daq.Channels.Physical, ... 
        /// </summary>
        /// <param name="sourceObj">Source object.</param>
        /// <param name="sourceProp">Source property. If the property is an instance of a class,
        /// you can specify the children using the dot '.' notation.</param>
        /// <param name="target">Target bindable object.</param>
        /// <param name="readOnly">True if the target is read-only.</param>
        ///        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static void Bind(object sourceObj, string sourceProp, IBindable target, bool readOnly)
        {
            Bind(sourceObj, sourceProp, sourceObj.GetType(), target, readOnly);
        }

        /// <summary>
        /// Binds the specified source object and property to a bindable object.
        /// If the property is an instance of a class, you can specify the children using the dot '.' notation.
        /// Ex : m_model, Daq.Channels.Physical, ... 
        /// </summary>
        /// <param name="sourceObj">Source object.</param>
        /// <param name="sourceProp">Source property. If the property is an instance of a class,
        /// you can specify the children using the dot '.' notation.</param>
        /// <param name="sourceType">Type that defines PropertyName.</param>
        /// <param name="target">Target bindable object.</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static void Bind(object sourceObj, string sourceProp, Type sourceType, IBindable target)
        {
            Bind(sourceObj, sourceProp, sourceType, target, false);
        }

        /// <summary>
        /// Binds the name of a configuration node to a bindable object.
        /// </summary>
        /// <param name="configurationNode">Configuration node to bind.</param>
        /// <param name="target">Target bindable object.</param>
        /// <param name="readOnly">True if the target is read-only.</param>
        /// <param name="configurationView">Configuration view of the node.</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static void BindName(IConfigurationNode configurationNode, IBindable target, bool readOnly, ConfigurationView configurationView)
        {
            // We get the watcher.
            NamePropertyBindable nameWatcher = PropertyBindable.GetNameProperty(configurationNode, configurationView);

            // We add the watcher to the list of bound target. An exception can be raised by the watcher.
            if (nameWatcher.ContainsBoundItem(target))
            {
                // A target may be bound only once to the same name watcher.
                throw new BindingException(m_resourceManager, "Binder.NameAlreadyBindExc");
            }
            nameWatcher.AddBoundItem(target, readOnly);

            // We notify the Bindable of the type and send its first value.
            target.NotifyType(nameWatcher.PropertyType);
            // The type is announced before the first value, so the target can set itself up for
            // that type.
            target.Value = nameWatcher.Value;
        }

        /// <summary>
        /// Binds the name of a configuration node to a bindable object.
        /// </summary>
        /// <param name="configurationNode">Configuration node to bind.</param>
        /// <param name="target">Target bindable object.</param>
        /// <param name="configurationView">Configuration view of the node.</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static void BindName(IConfigurationNode configurationNode, IBindable target, ConfigurationView configurationView)
        {
            BindName(configurationNode, target, false, configurationView);
        }

        /// <summary>
        /// Sets the value of the property found in the specified source object.
        /// Be sure that the writable property you are setting also does a "PulseValueChanged"
        /// at the end of its setter method.
        /// If the property is an instance of a class, you can specify the children using the dot '.' notation.
        /// Ex : m_model, Daq.Channels.Physical, ... 
        /// </summary>
        /// <param name="sourceObj">Source object.</param>
        /// <param name="sourceProp">Source property. If the property is an instance of a class,
        /// you can specify the children using the dot '.' notation.</param>
        /// <param name="value">Value to set.</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static void SetValue(object sourceObj, string sourceProp, object value)
        {
            SetValue(sourceObj, sourceProp, sourceObj.GetType(), value);
        }

        /// <summary>
        /// Sets the value of the property found in the specified source object.
        /// Be sure that the writable property you are setting also does a PulseValueChanged
        /// at the end of its setter method.
        /// If the property is an instance of a class, you can specify the children using the dot '.' notation.
        /// Ex : m_model, Daq.Channels.Physical, ... 
        /// </summary>
        /// <param name="sourceObj">Source object.</param>
        /// <param name="sourceProp">Source property name. If the property is an instance of a class, 
        /// you can specify the children using the dot '.' notation.</param>
        /// <param name="sourceType">Source property type.</param>
        /// <param name="value">Value to set.</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static void SetValue(object sourceObj, string sourceProp, Type sourceType, object value)
        {
            // We get the watcher.
            PropertyBindable watcher = null;
            // Each segment's current value becomes the owner object of the next segment. Only the
            // last watcher receives the value.
            string[] sourceProps = sourceProp.Split('.');
            for (int i = 0; i < sourceProps.Length; ++i)
            {
                watcher = (i == 0) ? PropertyBindable.GetProperty(sourceObj, sourceType, sourceProps[i])
                                   : PropertyBindable.GetProperty(sourceObj, sourceObj.GetType(), sourceProps[i]);
                sourceObj = watcher.Value;
            }
            // We can signal the value changed to the watcher.
            if (watcher != null)
            {
                watcher.Value = value;
            }
        }

        /// <summary>
        /// Pulses the value changed event of the property found in the specified source object.
        /// If the property is an instance of a class, you can specify the children using the dot '.' notation.
        /// Ex : m_model, Daq.Channels.Physical, ... 
        /// </summary>
        /// <param name="sourceObj">Source object.</param>
        /// <param name="sourceProp">Source property. If the property is an instance of a class,
        /// you can specify the children using the dot '.' notation.</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static void Pulse(object sourceObj, string sourceProp)
        {
            Pulse(sourceObj, sourceProp, sourceObj.GetType());
        }

        /// <summary>
        /// Pulses the value changed event of the property found in the specified source object.
        /// If the property is an instance of a class, you can specify the children using the dot '.' notation.
        /// Ex : m_model, Daq.Channels.Physical, ... 
        /// </summary>
        /// <param name="sourceObj">Source object.</param>
        /// <param name="sourceProp">Source property name. If the property is an instance of 
        /// a class, you can specify the children using the dot '.' notation.</param>
        /// <param name="sourceType">Source property type.</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static void Pulse(object sourceObj, string sourceProp, Type sourceType)
        {
            // We get the watcher.
            PropertyBindable watcher = null;
            // The path is walked the same way as in SetValue. Only the last property is pulsed.
            string[] sourceProps = sourceProp.Split('.');
            for (int i = 0; i < sourceProps.Length; ++i)
            {
                watcher = (i == 0) ? PropertyBindable.GetProperty(sourceObj, sourceType, sourceProps[i])
                                   : PropertyBindable.GetProperty(sourceObj, sourceObj.GetType(), sourceProps[i]);
                sourceObj = watcher.Value;
            }
            // We can signal the value changed to the watcher.
            if (watcher != null)
            {
                watcher.PulseValueChanged();
            }
        }

        /// <summary>
        /// Pulses all the properties of all the objects that have the same parent
        /// as the one specified.
        /// </summary>
        /// <param name="relatedObject">The related object.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public static void PulseAll(object relatedObject)
        {
            PropertyBindable.PulseAllProperties(relatedObject);
        }

        /// <summary>
        /// Unbinds the specified source object and property from the specified bindable object.
        /// If the property is an instance of a class, you can specify the children using the dot '.' notation.
        /// Ex : m_model, Daq.Channels.Physical, ... 
        /// </summary>
        /// <param name="sourceObj">Source object.</param>
        /// <param name="sourceProp">Source property name. If the property is an instance of a class,
        /// you can specify the children using the dot '.' notation.</param>
        /// <param name="sourceType">Source type.</param>
        /// <param name="target">Target bindable object.</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static void Unbind(object sourceObj, string sourceProp, Type sourceType, IBindable target)
        {
            // A null source object makes unbinding a no-op.
            if (sourceObj != null)
            {
                // BindInfo equality ignores the read-only flag, so passing false still describes
                // the binding that Bind created.
                BindInfo info = new BindInfo(sourceObj, sourceProp, sourceType, target, false);

                // single property
                if (sourceProp.IndexOf('.') == -1)
                {
                    Unbind(info);
                    return;
                }
                // several properties, separated with dots
                string[] sourceProps = sourceProp.Split('.');
                // The walk starts from the root watcher and follows the child links that Bind
                // added, instead of reading current property values.
                PropertyBindable watcher = PropertyBindable.GetProperty(sourceObj, sourceType, sourceProps[0]);
                for (int i = 0; i < sourceProps.Length; ++i)
                {
                    if (watcher != null)
                    {
                        if (i < sourceProps.Length - 1)
                            watcher.RemoveDependency(info);
                        if (i == sourceProps.Length - 1)
                        {
                            Unbind(new BindInfo(watcher.Object, watcher.PropertyName, watcher.Object.GetType(), target, false));
                        }
                        else
                        {
                            // When no child link exists, the watcher becomes null and the
                            // remaining segments are skipped.
                            watcher = watcher.GetChildProperty(sourceProps[i], sourceProps[i + 1]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unbinds the specified source object and property from the specified bindable object.
        /// If the property is an instance of a class, you can specify the children using the dot '.' notation.
        /// Ex : m_model, Daq.Channels.Physical, ... 
        /// </summary>
        /// <param name="sourceObj">Source object.</param>
        /// <param name="sourceProp">Source property. If the property is an instance of a class,
        /// you can specify the children using the dot '.' notation.</param>
        /// <param name="target">Target bindable object.</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static void Unbind(object sourceObj, string sourceProp, IBindable target)
        {
            Unbind(sourceObj, sourceProp, sourceObj.GetType(), target);
        }

        /// <summary>
        /// Unbinds the name of a configuration node to a bindable object.
        /// </summary>
        /// <param name="configurationNode">Configuration node to bind.</param>
        /// <param name="target">Target bindable object.</param>
        /// <param name="configurationView">Configuration view of the node.</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static void UnbindName(IConfigurationNode configurationNode, IBindable target, ConfigurationView configurationView)
        {
            // We get the watcher.
            NamePropertyBindable nameWatcher = PropertyBindable.GetNameProperty(configurationNode, configurationView);

            // We remove the target from the list of bound targets. An exception is raised if it is not bound.
            if (!nameWatcher.ContainsBoundItem(target))
            {
                // Unlike the private Unbind, unbinding a name that is not bound throws an
                // exception.
                throw new BindingException(m_resourceManager, "Binder.NameNotBoundExc");
            }
            nameWatcher.RemoveBoundItem(target);
            target.OnUnbind();
        }

        /// <summary>
        /// Clears all bindings.
        /// </summary>
        public static void Clear()
        {
            PropertyBindable.ClearAllProperties();
        }

        #endregion

        #region Private Methods

        private static void Bind(BindInfo info)
        {
            // We get the watcher.
            PropertyBindable watcher = PropertyBindable.GetProperty(info.Object, info.Type, info.PropertyName);

            // We add the target to the list of bound targets. An exception can be raised by the watcher.
            if (watcher.ContainsBoundItem(info.Target))
            {
                // Binding the same target twice to one property is rejected.
                throw new BindingException(m_resourceManager, "Binder.AlreadyBoundExc");
            }
            watcher.AddBoundItem(info.Target, info.IsReadOnly);

            // We notify the Bindable of the type and send its first value.
            info.Target.NotifyType(watcher.PropertyType);
            // The type is announced before the first value, so the target can set itself up for
            // that type.
            info.Target.Value = watcher.Value;
        }

        private static void Unbind(BindInfo info)
        {
            // We get the watcher.
            PropertyBindable watcher = PropertyBindable.GetProperty(info.Object, info.Type, info.PropertyName);

            // We try to remove the target from the list.
            if (watcher.ContainsBoundItem(info.Target))
            {
                // A target that is not bound is silently ignored.
                watcher.RemoveBoundItem(info.Target);
                // The target is told only after it has been removed from the watcher.
                info.Target.OnUnbind();
            }
        }
        #endregion
    }

    /// <summary>
    /// Exceptions resulting from the binding mechanism.
    /// </summary>
    [Serializable]
    public class BindingException : ch.AlraBex.Lantaria.LantariaLocalizedException
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="BindingException"/> class.
        /// Exceptions resulting from the binding mechanism.
        /// </summary>
        /// <param name="resourceManager">The resource manager containing the error message to construct the exception.</param>
        /// <param name="resourceKey">The resource key of the error message.</param>
        /// <param name="culture">The culture to use for the constructed error message.</param>
        /// <param name="args">The replacement arguments to apply to the error message.</param>
        public BindingException(System.Resources.ResourceManager resourceManager, string resourceKey,
                                System.Globalization.CultureInfo culture, params object[] args)
            : base(resourceManager, resourceKey, culture, args)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BindingException"/> class.
        /// Exceptions resulting from the binding mechanism.
        /// </summary>
        /// <param name="resourceManager">The resource manager containing the error message to construct the exception.</param>
        /// <param name="resourceKey">The resource key of the error message.</param>
        /// <param name="args">The replacement arguments to apply to the error message.</param>
        public BindingException(System.Resources.ResourceManager resourceManager, string resourceKey, params object[] args)
            : base(resourceManager, resourceKey, args)
        {
        }

        /// <summary>
        /// Runtime serialization constructor.
        /// Exceptions resulting from the binding mechanism.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Additional context.</param>
        protected BindingException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
