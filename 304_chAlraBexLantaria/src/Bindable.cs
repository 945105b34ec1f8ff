/*
 * Stores property values in a per-instance dictionary keyed by property name, raises
 * PropertyChanged for each write and for the dependents that DependsOnRegistry reports, and keeps
 * per-property validation errors for INotifyDataErrorInfo. The constructor scans the concrete
 * type's properties once per type name and caches which ones carry validation or child-error
 * attributes; each instance then copies that cache into its own error state and validates. Every
 * write from SetValue or ForceSetValue goes through the private SetValue. That method unhooks
 * watchers from the old value, stores the new one, rewires child error subscriptions, revalidates
 * and raises notifications. Errors from child INotifyDataErrorInfo values are merged into the
 * owning property's errors, and any change raises ErrorsChanged plus PropertyChanged for HasErrors
 * and Error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ch.AlraBex.Lantaria;

public partial class Bindable : INotifyPropertyChanged, INotifyDataErrorInfo
{
    #region Fields

    /// <summary>
    /// Keyed by Type.FullName, this holds the template list of tracked properties for each
    /// subclass, built by the first instance of that type while holding _errorFieldInformationLock.
    /// </summary>
    private static readonly Dictionary<string, List<ErrorFieldInformation>> _errorFieldInformation = new Dictionary<string, List<ErrorFieldInformation>>();
    /// <summary>
    /// Keyed by Type.FullName, this holds the names of properties marked
    /// ValidateOnPropertyChangedAttribute. When such a property holds a Bindable, that object's
    /// PropertyChanged makes this object revalidate.
    /// </summary>
    private static readonly Dictionary<string, List<string>> _propertiesToWatchForValidation = new Dictionary<string, List<string>>();
    private static readonly object _errorFieldInformationLock = new object();
    private static readonly object _propertiesToWatchForValidationLock = new object();

    /// <summary>
    /// A missing key means the property was never written, so GetValue returns default(T) and
    /// IsDefined returns false.
    /// </summary>
    private readonly Dictionary<string, object> _backingFields = new Dictionary<string, object>();
    /// <summary>
    /// Points at the shared static list for this type and is only read after construction.
    /// </summary>
    private readonly List<string> _currentPropertiesToWatchForValidation;
    /// <summary>
    /// Per-instance copies of the type's templates, so LastErrors is tracked separately for each
    /// object.
    /// </summary>
    private readonly Dictionary<string, ErrorFieldInformation> _instanceErrorsFieldInformation = new Dictionary<string, ErrorFieldInformation>();
    /// <summary>
    /// Keeps the exact delegate subscribed to a child's ErrorsChanged so it can be removed when the
    /// child is replaced.
    /// </summary>
    private readonly Dictionary<string, EventHandler<DataErrorsChangedEventArgs>> _childrenAwareErrorChangedEventHandlers = new Dictionary<string, EventHandler<DataErrorsChangedEventArgs>>();

    #endregion

    #region Public Events

    public event PropertyChangedEventHandler PropertyChanged;
    public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

    #endregion

    #region Public Methods

    /// <summary>
    /// A null or empty name flattens messages from all tracked properties. Null rather than an
    /// empty array comes back when no non-empty message exists, e.g. when the only result has a
    /// null ErrorMessage.
    /// </summary>
    public virtual IEnumerable GetErrors(string propertyName)
    {
        if (string.IsNullOrEmpty(propertyName))
        {
            var errors = _instanceErrorsFieldInformation
                        .SelectMany(e => e.Value.LastErrors)
                        .Where(e => !string.IsNullOrEmpty(e.ErrorMessage));

            return errors.Any()
                        ? errors.Select(e => e.ErrorMessage).ToArray()
                        : null;
        }

        if (_instanceErrorsFieldInformation.TryGetValue(propertyName, out var errorFieldInformation))
        {
            if (errorFieldInformation.LastErrors.Any(e => !string.IsNullOrEmpty(e.ErrorMessage)))
            {
                var lastErrors = errorFieldInformation
                                .LastErrors
                                .Where(e => !string.IsNullOrEmpty(e.ErrorMessage))
                                .Select(r => r.ErrorMessage)
                                .ToArray();
                return lastErrors;
            }
        }

        return null;
    }

    #endregion

    #region Interface INotifyDataErrorInfo

    /// <summary>
    /// Counts every stored ValidationResult, including those with empty messages, so this can be
    /// true while GetErrors(null) returns null.
    /// </summary>
    public bool HasErrors => _instanceErrorsFieldInformation.Any(e => e.Value.LastErrors.Any());

    /// <summary>
    /// Joins all messages with newlines, one per ValidationResult, or gives null when HasErrors is
    /// false.
    /// </summary>
    public string Error => HasErrors ? string.Join(Environment.NewLine, _instanceErrorsFieldInformation.Values.SelectMany(v => v.LastErrors).Select(e => e.ErrorMessage)) : null;

    #endregion

    #region Constructors

    public Bindable()
    {
        var type = GetType();
        // The runtime type is used here and as the cache key, so each subclass gets its own
        // registration and caches.
        DependsOnRegistry.Instance.Register(type);

        List<ErrorFieldInformation> childErrorFieldInformationList;
        lock (_errorFieldInformationLock)
        {
            // Only the first instance of a type builds the list; the lock keeps concurrent
            // constructors from building it twice.
            if (!_errorFieldInformation.TryGetValue(type.FullName, out childErrorFieldInformationList))
            {
                childErrorFieldInformationList = new List<ErrorFieldInformation>();
                _errorFieldInformation[type.FullName] = childErrorFieldInformationList;

                foreach (var propertyInfo in type.GetProperties())
                {
                    var validationAttributes = (ValidationAttribute[])propertyInfo.GetCustomAttributes(typeof(ValidationAttribute), true);
                    var childErrorAwareAttributes = (ChildErrorAwareAttribute[])propertyInfo.GetCustomAttributes(typeof(ChildErrorAwareAttribute), true);

                    var isChildErrorAware = childErrorAwareAttributes.Length > 0;
                    var hasErrorAttributes = validationAttributes.Length > 0;

                    if (isChildErrorAware || hasErrorAttributes)
                    {
                        // The getter closes over propertyInfo and is later called with each
                        // instance. The two flags decide which checks ValidateProperty runs.
                        childErrorFieldInformationList.Add(new ErrorFieldInformation(propertyInfo.Name, o => propertyInfo.GetValue(o), isChildErrorAware, hasErrorAttributes));
                    }
                }
            }
        }

        lock (_propertiesToWatchForValidationLock)
        {
            if (!_propertiesToWatchForValidation.TryGetValue(type.FullName, out var propertiesToWatchForValidation))
            {
                propertiesToWatchForValidation = new List<string>();
                _propertiesToWatchForValidation.Add(type.FullName, propertiesToWatchForValidation);

                foreach (var propertyInfo in type.GetProperties())
                {
                    var validateOnPropertyChangedAttributes = (ValidateOnPropertyChangedAttribute[])propertyInfo.GetCustomAttributes(typeof(ValidateOnPropertyChangedAttribute), true);

                    if (validateOnPropertyChangedAttributes.Length > 0)
                    {
                        propertiesToWatchForValidation.Add(propertyInfo.Name);
                    }
                }
            }

            _currentPropertiesToWatchForValidation = propertiesToWatchForValidation;
        }

        foreach (var errorFieldInformation in childErrorFieldInformationList)
        {
            // Keyed by property name; ValidateProperty replaces LastErrors in these entries, never
            // in the shared templates.
            _instanceErrorsFieldInformation.Add(errorFieldInformation.PropertyName, new ErrorFieldInformation(errorFieldInformation));
        }

        // Runs inside the base constructor, so property getters and any ValidateProperties
        // override execute before derived constructors have set their fields.
        ValidateProperties();
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Compares with object.Equals against the stored value, or default(T) when unset. Setting 0 on
    /// an unset int property returns false and stores nothing, so IsDefined stays false.
    /// </summary>
    public bool SetValue<T>(T newValue, [CallerMemberName] string propertyName = null)
    {
        if (propertyName == null)
        {
            throw new ArgumentNullException(nameof(propertyName));
        }

        if (!_backingFields.TryGetValue(propertyName, out var value))
        {
            value = default(T);
        }

        // Throws InvalidCastException if the name was earlier stored with an incompatible type.
        if (!Equals((T)value, newValue))
        {
            SetValue<T>(newValue, propertyName, value);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Runs the full write pipeline even when the value is unchanged, re-raising validation and
    /// PropertyChanged.
    /// </summary>
    public void ForceSetValue<T>(T newValue, [CallerMemberName] string propertyName = null)
    {
        if (propertyName == null)
        {
            throw new ArgumentNullException(nameof(propertyName));
        }

        if (!_backingFields.TryGetValue(propertyName, out var value))
        {
            value = default(T);
        }
        SetValue<T>(newValue, propertyName, value);
    }

    public T GetValue<T>([CallerMemberName] string propertyName = null)
    {
        if (propertyName == null)
        {
            throw new ArgumentNullException(nameof(propertyName));
        }

        return _backingFields.TryGetValue(propertyName, out var value) ? (T)value : default(T);
    }

    /// <summary>
    /// Unlike the other accessors there is no explicit null check; Dictionary.ContainsKey throws
    /// ArgumentNullException for a null key.
    /// </summary>
    public bool IsDefined([CallerMemberName] string propertyName = null)
    {
        return _backingFields.ContainsKey(propertyName);
    }

    #endregion

    #region Protected Methods

    /// <summary>
    /// The private SetValue passes the previous value typed as object, so T is inferred as object
    /// when this hook is called from there.
    /// </summary>
    protected virtual void HandleBeforeNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
    }

    /// <summary>
    /// Rewires child error tracking before revalidating. An override that skips base stops both
    /// child tracking and revalidation on writes.
    /// </summary>
    protected virtual void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        RegisterChildAwareProperty(propertyName, previousValue, newValue);

        if (propertyName is nameof(HasErrors) or nameof(Error))
        {
            return;
        }

        ValidateProperties();
    }

    /// <summary>
    /// Dependencies are raised after the property itself, recursively, so dependents of dependents
    /// are notified too.
    /// </summary>
    protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
    {
        var dependingProperties = DependsOnRegistry.Instance.GetDependencies(GetType(), propertyName);
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        foreach (var dependingProperty in dependingProperties)
        {
            RaisePropertyChanged(dependingProperty);
        }
    }

    #endregion

    #region Virtual Methods

    /// <summary>
    /// Every tracked property is revalidated, and HasErrors and Error are raised once at the end
    /// only if at least one property's errors changed.
    /// </summary>
    protected virtual void ValidateProperties()
    {
        var globalErrorChange = false;

        foreach (var errorInformation in _instanceErrorsFieldInformation.Values)
        {
            ValidateProperty(errorInformation, out var localErrorChange);
            globalErrorChange |= localErrorChange;
        }

        if (globalErrorChange)
        {
            UpdateGlobalErrors();
        }
    }

    /// <summary>
    /// LastErrors is replaced and ErrorsChanged raised only when the new results differ from the
    /// stored ones by ContentEquals; otherwise nothing is signalled.
    /// </summary>
    protected void ValidateProperty(ErrorFieldInformation errorFieldInformation, out bool hasErrorChanges)
    {
        hasErrorChanges = false;
        var errors = new List<ValidationResult>();

        var currentFieldValue = errorFieldInformation.PropertyGetter(this);

        if (errorFieldInformation.HasErrorAttributes)
        {
            // MemberName selects which property's validation attributes the Validator applies.
            var validationContext = new ValidationContext(this) { MemberName = errorFieldInformation.PropertyName };
            Validator.TryValidateProperty(currentFieldValue, validationContext, errors);
        }

        if (errorFieldInformation.ChildErrorAware)
        {
            if (currentFieldValue is INotifyDataErrorInfo notifyDataErrorInfo)
            {
                if (notifyDataErrorInfo.HasErrors)
                {
                    var childErrors = notifyDataErrorInfo.GetErrors(null);
                    if (childErrors != null)
                    {
                        // Each child message becomes a ValidationResult tagged with this
                        // property's name. The Cast requires the child's GetErrors to yield
                        // strings.
                        errors.AddRange(childErrors.Cast<string>().Select(e => new ValidationResult(e, new List<string> { errorFieldInformation.PropertyName })));
                    }
                }
            }
        }

        if (!_instanceErrorsFieldInformation[errorFieldInformation.PropertyName].LastErrors.ContentEquals(errors))
        {
            _instanceErrorsFieldInformation[errorFieldInformation.PropertyName].LastErrors = errors;
            HandleErrorsChanged(errorFieldInformation.PropertyName);
            hasErrorChanges = true;
        }
    }

    protected virtual void HandleErrorsChanged(string propertyName)
    {
        ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Detaches from the old child, revalidates the property, then attaches to the new child.
    /// </summary>
    private void RegisterChildAwareProperty<T>(string propertyName, T previousValue, T newValue)
    {
        if (_instanceErrorsFieldInformation.TryGetValue(propertyName, out var errorField) && errorField.ChildErrorAware)
        {
            // If we already had a child set
            if (previousValue is INotifyDataErrorInfo previousChildDataErrorInfo)
            {
                previousChildDataErrorInfo.ErrorsChanged -= _childrenAwareErrorChangedEventHandlers[propertyName];
            }
            // Runs after the new value is stored, so the getter sees the new child. If that value
            // is not INotifyDataErrorInfo, nothing is revalidated here.
            UpdateChildAwarePropertyError(propertyName);

            // Now subscribe to any potential errors raised in the future
            if (newValue is INotifyDataErrorInfo childNotifyDataErrorInfo)
            {
                // One handler per property; it replaces any earlier one, so only the current child
                // is tracked.
                _childrenAwareErrorChangedEventHandlers[propertyName] = (_, _) => UpdateChildAwarePropertyError(propertyName);
                childNotifyDataErrorInfo.ErrorsChanged += _childrenAwareErrorChangedEventHandlers[propertyName];
            }
        }
    }

    private void UnregisterPropertyChanged(object previousValue, string propertyName)
    {
        // Only watched properties holding a Bindable were subscribed, so only those are detached.
        if (_currentPropertiesToWatchForValidation.Contains(propertyName) && previousValue is Bindable previousBindableValue)
        {
            previousBindableValue.PropertyChanged -= HandlePropertyChanged;
        }
    }

    private void RegisterPropertyChanged<T>(T newValue, string propertyName)
    {
        if (_currentPropertiesToWatchForValidation.Contains(propertyName) && newValue is Bindable newBindableValue)
        {
            newBindableValue.PropertyChanged += HandlePropertyChanged;
        }
    }

    private void UpdateChildAwarePropertyError(string propertyName)
    {
        if (_instanceErrorsFieldInformation[propertyName].PropertyGetter(this) is INotifyDataErrorInfo)
        {
            ValidateProperty(_instanceErrorsFieldInformation[propertyName], out var hasErrorChanges);
            if (hasErrorChanges)
            {
                UpdateGlobalErrors();
            }
        }
    }

    private void UpdateGlobalErrors()
    {
        RaisePropertyChanged(nameof(HasErrors));
        RaisePropertyChanged(nameof(Error));
    }

    /// <summary>
    /// Order matters: the old value is detached before the store, validation runs in the after hook
    /// before the new value is hooked up, and PropertyChanged for the property fires last.
    /// </summary>
    private void SetValue<T>(T newValue, string propertyName, object previousValue)
    {
        UnregisterPropertyChanged(previousValue, propertyName);
        HandleBeforeNewValueSet(propertyName, previousValue, newValue);
        _backingFields[propertyName] = newValue;

        HandleAfterNewValueSet(propertyName, previousValue, newValue);
        RegisterPropertyChanged(newValue, propertyName);
        RaisePropertyChanged(propertyName);
    }

    /// <summary>
    /// Any property change on a watched child Bindable revalidates all of this object's tracked
    /// properties, not just the owning one.
    /// </summary>
    private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        ValidateProperties();
    }

    #endregion
}
