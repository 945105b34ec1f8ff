/*
 * Compares a property with another property of the same node named by the definition. A null on
 * either side passes, and if only one side is a PhysicalValue it is first reduced to its
 * reference-unit value. Equal and NotEqual use Equals, while ordered operations call a public
 * CompareTo found by reflection on either value's runtime type.
 */
using System;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
  public class OtherPropertyComparisonValidator : Validator
  {
    private readonly IOtherPropertyComparisonValidationDefinition m_definition;

    public OtherPropertyComparisonValidator(IOtherPropertyComparisonValidationDefinition definition)
    {
      m_definition = definition;
    }

    public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
    {
      var val = property.GetValue(configurationNode, null);

      if (val == null)
      {
        return true;
      }

      var comparatorVal = GetPropertyValue(m_definition.OtherPropertyName, configurationNode);

      if (comparatorVal == null)
      {
        return true;
      }

      PhysicalValue valPv = val as PhysicalValue;
      PhysicalValue comparatorValPv = comparatorVal as PhysicalValue;
      // A PhysicalValue compared with a plain number is compared by its value in reference units,
      // not in its displayed unit.
      if (valPv != null && comparatorValPv == null)
      {
        val = valPv.ConvertToReference().Value;
      }
      else if (valPv == null && comparatorValPv != null)
      {
        comparatorVal = comparatorValPv.ConvertToReference().Value;
      }

      if (m_definition.Operation == LogicalOperation.Equal)
      {
        return val.Equals(comparatorVal);
      }
      else if (m_definition.Operation == LogicalOperation.NotEqual)
      {
        return !val.Equals(comparatorVal);
      }

      var type1 = val.GetType();
      var type2 = comparatorVal.GetType();
      int? result = null;
      MemberInfo[] members = null;


      bool invert = false;

      // The left value's own CompareTo is tried first. The right value is asked only if the left
      // type has no CompareTo accepting the right value's type.
      if ((members = type1.FindMembers(MemberTypes.Method, BindingFlags.Public | BindingFlags.Instance, IsCompareToMehod, type2)).Length != 0)
      {
        result = (int?)((MethodInfo)members[0]).Invoke(val, new[] { comparatorVal });
      }
      else if ((members = type2.FindMembers(MemberTypes.Method, BindingFlags.Public | BindingFlags.Instance, IsCompareToMehod, type1)).Length != 0)
      {
        result = (int?)((MethodInfo)members[0]).Invoke(comparatorVal, new[] { val });
        // Here result compares right to left, so its sign is read reversed: result 1 means the
        // right value is greater, so Less holds.
        invert = true;
      }

      if (result != null)
      {
        switch (m_definition.Operation)
        {
          case LogicalOperation.Less:
            return invert ? result.Value > 0 : result.Value < 0;

          case LogicalOperation.LessOrEqual:
            return invert ? result.Value >= 0 : result.Value <= 0;

          case LogicalOperation.More:
            return invert ? result.Value < 0 : result.Value > 0;

          case LogicalOperation.MoreOrEqual:
            return invert ? result.Value <= 0 : result.Value >= 0;

          default:
            throw new NotSupportedException();
        }
      }

      throw new NotSupportedException("Binary operator was not implemented for the specified type pair.");
    }

    /// <summary>
    /// FindMembers filter that matches a method named CompareTo returning int with one parameter
    /// whose type accepts the other value's type. A CompareTo(object) overload therefore matches
    /// any type.
    /// </summary>
    private static bool IsCompareToMehod(MemberInfo memberInfo, object filterCriteria)
    {
      MethodInfo methodInfo = memberInfo as MethodInfo;
      Type parameterType = filterCriteria as Type;
      if (methodInfo == null || parameterType == null)
        return false;

      if (methodInfo.Name == "CompareTo"
          && methodInfo.ReturnType.Equals(typeof(int)))
      {
        ParameterInfo[] pars = methodInfo.GetParameters();
        if (pars.Length == 1)
          return pars[0].ParameterType.IsAssignableFrom(parameterType);
      }
      return false;
    }
  }
}
