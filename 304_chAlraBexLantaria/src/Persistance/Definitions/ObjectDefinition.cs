/*
 * Implements a single-valued property definition around a typed getter and setter, plus flags that
 * say how the property is treated. SetObject and GetObject cast their object arguments to T and TU
 * and call those delegates.
 */
using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public partial class ObjectDefinition<T, TU> : PropertyDefinition, IObjectDefinition<T, TU> where T : IDefinedObject
    {
        #region Properties

        public bool IsOwned { get; protected set; }

        public Func<T, TU> GetItem { get; protected set; }

        public Action<T, TU> SetItem { get; protected set; }

        public bool IsAttribute { get; protected set; }

        public bool IsMandatory { get; set; }

        public bool IsPersisted { get; protected set; }

        public bool IsInObjectModel { get; protected set; }

        public bool IsPublic { get; protected set; }

        public bool IsComplexValue { get; protected set; }

        #endregion

        #region Constructor

        public ObjectDefinition(string name, Func<T, TU> getItem, Action<T, TU> setItem, bool isOwned = true, bool isAttribute = false, bool isMandatory = false, bool isPersisted = true,
            bool isRequired = false, bool mandatory = false, bool isInObjectModel = false, bool isPublic = false, bool isComplexValue = false, bool isDesignModeOnly = false, bool readOnly = false, bool validateForNull = false)
            : base(name)
        {
            ValidateForNull = validateForNull;
            IsDesignModeOnly = isDesignModeOnly;
            IsReadOnly = readOnly;
            IsAttribute = isAttribute;
            IsInObjectModel = isInObjectModel;
            IsPublic = isPublic;
            IsComplexValue = isComplexValue;
            // Any one of the three flags makes the property mandatory; for example, isRequired
            // true with the other two false still gives IsMandatory true.
            IsMandatory = isMandatory || isRequired || mandatory;
            IsPersisted = isPersisted;
            IsOwned = isOwned;
            GetItem = getItem;
            SetItem = setItem;
        }

        /// <summary>
        /// Same as the long constructor with every flag at its default: owned, persisted, not an
        /// attribute and not mandatory.
        /// </summary>
        public ObjectDefinition(string persistanceKey, Func<T, TU> getValue, Action<T, TU> setValue)
            : this(persistanceKey, getValue, setValue, true)
        {
        }

        #endregion

        #region IObjectDefinition

        public void SetObject(IDefinedObject currentObject, object deserializeValue)
        {
            // With ValidateForNull on, a null value leaves the property untouched and never
            // reaches the setter.
            if (ValidateForNull && deserializeValue == null)
            {
                return;
            }

            // Casting null to a non-nullable value type TU throws NullReferenceException.
            SetItem((T)currentObject, (TU)deserializeValue);
        }

        public object GetObject(IDefinedObject objectToPersist)
        {
            return GetItem((T)objectToPersist);
        }

        #endregion

        #region IDefinition

        public override Type GetValueType()
        {
            return typeof(TU);
        }

        #endregion
    }
}
