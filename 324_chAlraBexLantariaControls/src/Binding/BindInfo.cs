/*
 * Holds one binding request as an immutable record: the source object, the property name, the type
 * in which that name is looked up, the target bindable and a read-only flag. Binder builds one for
 * each Bind or Unbind call. It passes the record to its private Bind and Unbind, and uses it as
 * the dependency key on intermediate watchers of a dotted path. Equality and hashing cover only
 * object, property name, target and type.
 */
#region Using Directives

using System;

#endregion

namespace ch.AlraBex.Lantaria.Controls.Binding
{
    /// <summary>
    /// Class representing a binding request from a within the Binding mechanism.
    /// Contains the information about the source object, source property name,
    /// source property type, and target object.
    /// </summary>
    internal class BindInfo
    {
        #region Construction

        /// <summary>
        /// Arguments are stored as given and none is checked here; a null object, name, target or
        /// type only fails once Equals or GetHashCode is called.
        /// </summary>
        public BindInfo(object sourceObj, string sourceProp, Type sourceType, IBindable target, bool isReadOnly)
        {
            m_object = sourceObj;
            m_propertyName = sourceProp;
            m_type = sourceType;
            m_target = target;
            m_isReadOnly = isReadOnly;
        }

        #endregion

        #region Properties

        public object Object
        {
            get
            {
                return m_object;
            }
        }

        public string PropertyName
        {
            get
            {
                return m_propertyName;
            }
        }

        /// <summary>
        /// For the first segment of a path this is the caller's sourceType, which need not be
        /// Object.GetType().
        /// </summary>
        public Type Type
        {
            get
            {
                return m_type;
            }
        }

        public IBindable Target
        {
            get
            {
                return m_target;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return m_isReadOnly;
            }
        }

        #endregion

        #region Object Members

        public override bool Equals(object obj)
        {
            BindInfo info = (BindInfo)obj;
            // IsReadOnly is left out, matching GetHashCode, so two requests differing only in that
            // flag are equal; obj must be a BindInfo or the cast throws.
            return info.Object.Equals(m_object)
                && info.PropertyName.Equals(m_propertyName)
                && info.Target.Equals(m_target)
                && info.Type.Equals(m_type);
        }

        public override int GetHashCode()
        {
            return m_object.GetHashCode() ^ m_propertyName.GetHashCode() ^ m_target.GetHashCode() ^ m_type.GetHashCode();
        }
        #endregion

        #region Fields

        private readonly object m_object;
        private readonly string m_propertyName;
        private readonly Type m_type;

        private readonly IBindable m_target;
        private readonly bool m_isReadOnly; // True if the target is read-only (i.e. it will not change the object).
        #endregion
    }
}
