/*
 * Base for the typed validation rules. It compiles the value getter, records the chain of
 * properties that leads to the checked value, and turns a failure into a ValidationResult with the
 * level, the sources and a parametrized message. Subclasses implement Validate and call
 * GenerateResult when a check fails. GenerateResult fills message arguments through the virtual
 * PopulateErrorMessageArgument and only then reads ErrorTemplate, so a subclass may pick the
 * template in either step. The non-generic overloads cast the node to TNode, which throws for a
 * node of another type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using ch.AlraBex.Lantaria.Localization.Common;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using IConfigurationValidable = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable;
namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;

public abstract class ValidationRule<TNode, TProperty> : IValidationRule
        where TNode : IConfigurationValidable
{
    private readonly Func<TNode, bool> _isApplicable;

    /// <summary>
    /// These are filled on first use. Each rule instance keeps the names from the first node it
    /// reports, whatever the type of later nodes.
    /// </summary>
    private string _className;
    private string _propertyName;
    private string _fullName;

    protected List<PropertyInfo> ValueGetterPropertiesChain { get; }

    public ValidationResultLevel Level { get; }
    public Func<TNode, string> ErrorTemplate { get; protected set; }
    public Func<TNode, TProperty> ValueGetter { get; }

    protected ValidationRule(
            ValidationResultLevel level,
            Func<TNode, string> errorTemplate,
            Expression<Func<TNode, TProperty>> valueGetter,
            Func<TNode, bool> isApplicable,
            Expression<Func<TNode, object>> propertyChainGetterOverride)
    {
        _isApplicable = isApplicable;
        Level = level;
        ErrorTemplate = errorTemplate;
        ValueGetter = valueGetter.Compile();
        // An override changes only the chain used for sources and names; the value still comes
        // from valueGetter.
        ValueGetterPropertiesChain = ExtractPropertiesChain((LambdaExpression)propertyChainGetterOverride ?? valueGetter);
    }

    public abstract bool Validate(TNode validable, ValidationContext validationContext, out ValidationResult error);

    public bool IsApplicable(IConfigurationValidable validable)
    {
        return IsApplicable((TNode)validable);
    }

    public bool IsApplicable(TNode validable)
    {
        // With no applicability check, the rule applies to every node.
        if (_isApplicable == null)
        {
            return true;
        }

        return _isApplicable(validable);
    }

    public bool Validate(IConfigurationValidable validable, ValidationContext validationContext, out ValidationResult error)
    {
        return Validate((TNode)validable, validationContext, out error);
    }

    /// <summary>
    /// Both sources are built first because the message arguments take property names from the
    /// value source.
    /// </summary>
    protected ValidationResult GenerateResult(TNode validable)
    {
        ValidationResultSource validationSource = CreateValidationSource(validable);
        ValidationResultSource valueSource = CreateValueSource(validable);
        IValidationResultMessage errorMessage = CreateErrorMessage(validable, validationSource, valueSource);
        return new ValidationResult(Level, errorMessage, validationSource, valueSource);
    }

    /// <summary>
    /// The base arguments are the class name at index 0, the last property's name at index 1 and
    /// the full path name at index 2. Subclasses append after them.
    /// </summary>
    protected virtual void PopulateErrorMessageArgument(TNode validable, ValidationResultSource validationSource, ValidationResultSource valueSource, List<object> errorMessageArguments)
    {
        errorMessageArguments.Add(GetLocalizedClassName(validable));
        errorMessageArguments.Add(GetLocalizedPropertyName(valueSource));
        errorMessageArguments.Add(GetFullLocalizedName(validable, valueSource));
    }

    protected ValidationResultSource CreateValidationSource(TNode validable)
    {
        // With no property chain, the source points at the node itself; otherwise it points at the
        // first property.
        if (!ValueGetterPropertiesChain.Any())
        {
            return new ValidationResultSource((IConfigurationNode)validable);
        }

        return new ValidationResultSource((IConfigurationNode)validable, ValueGetterPropertiesChain[0]);
    }


    protected List<PropertyInfo> ExtractPropertiesChain(LambdaExpression expression)
    {
        List<PropertyInfo> result = new List<PropertyInfo>();
        // A Convert node wraps a member boxed to object, as in an override typed Func<TNode,
        // object>, so it is unwrapped first.
        MemberExpression memberExpression = expression.Body switch
        {
                { NodeType: ExpressionType.Convert or ExpressionType.ConvertChecked } => (expression.Body as UnaryExpression)?.Operand as
                        MemberExpression,
                _ => expression.Body as MemberExpression
        };

        // Walks from the outermost member inward, inserting at the front, so x => x.A.B.C yields
        // [A, B, C]. The walk stops at a field or at anything that is not a member access, so x =>
        // x.F.B with field F yields [B].
        while (memberExpression != null)
        {
            if (memberExpression.Member is PropertyInfo property)
            {
                result.Insert(0, property);
                memberExpression = memberExpression.Expression as MemberExpression;
            }
            else
            {
                memberExpression = null;
            }
        }

        return result;
    }

    protected string GetLocalizedName(PropertyInfo propertyInfo)
    {
        string name = string.Empty;
        if (propertyInfo != null)
        {
            name = LantariaLocalizationHelper.GetPropertyDisplayName(propertyInfo);
        }

        return name;
    }

    private ValidationResultSource CreateValueSource(TNode validable)
    {
        return new ValidationResultSource((IConfigurationNode)validable, ValueGetterPropertiesChain.ToArray());
    }

    private IValidationResultMessage CreateErrorMessage(TNode validable, ValidationResultSource validationSource, ValidationResultSource valueSource)
    {
        List<object> errorMessageArguments = new List<object>();
        PopulateErrorMessageArgument(validable, validationSource, valueSource, errorMessageArguments);

        // Arguments are filled before ErrorTemplate is called, so a template set during
        // PopulateErrorMessageArgument takes effect here.
        return new ParametrizedValidationResult(ErrorTemplate(validable), errorMessageArguments);
    }

    private string GetLocalizedClassName(TNode validable)
    {
        if (string.IsNullOrEmpty(_className))
        {
            Type classType = validable.GetType();
            _className = LantariaLocalizationHelper.GetClassDisplayName(classType);
        }

        return _className;
    }

    private string GetLocalizedPropertyName(ValidationResultSource valueSource)
    {
        // An empty chain returns empty without caching, so the check repeats on each call.
        if (string.IsNullOrEmpty(_propertyName))
        {
            if (!valueSource.PropertyInfos.Any())
            {
                return string.Empty;
            }

            PropertyInfo lastProperty = valueSource.PropertyInfos.Last();
            _propertyName = LantariaLocalizationHelper.GetPropertyDisplayName(lastProperty);
        }

        return _propertyName;
    }

    private string GetFullLocalizedName(TNode validable, ValidationResultSource valueSource)
    {
        if (_fullName == null)
        {
            string name = GetLocalizedClassName(validable);
            // Each property wraps the name built so far, starting from the root. For chain [A, B],
            // the result is the format applied to B and to the format of A with the class name.
            foreach (PropertyInfo property in valueSource.PropertyInfos)
            {
                string localizedName = LantariaLocalizationHelper.GetPropertyDisplayName(property);
                name = string.Format(Base.Of_Separator, localizedName, name);
            }

            _fullName = name;
        }

        return _fullName;
    }
}
