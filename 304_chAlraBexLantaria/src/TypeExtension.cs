/*
 * Reflection helpers that find a property through inherited interfaces, gather fields along the
 * base-type chain, and shorten an assembly-qualified name.
 */
#region Other Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

#endregion

namespace ch.AlraBex.Lantaria;

public static class TypeExtension
{
    #region Public Methods and Operators

    /// <summary>
    /// This method extends the GetProperty method provided by Reflection, as this does not consider interfaces.
    /// </summary>
    /// <param name="type"></param>
    /// <param name="propertyName"></param>
    /// <returns></returns>
    public static PropertyInfo GetPropertyInfo(this Type type, string propertyName)
    {
        PropertyInfo result = type.GetProperty(propertyName);

        if(result == null)
        {
            // When the direct lookup finds nothing, each interface is searched recursively, and
            // the first match in GetInterfaces order wins.
            foreach (Type intf in type.GetInterfaces())
            {
                result = GetPropertyInfo(intf, propertyName);
                if(result != null)
                {
                    return result;
                }
            }
        }

        return result;
    }

    public static PropertyInfo GetPropertyInfo(this Type type, string propertyName, Type returnType)
    {
        PropertyInfo result = type.GetProperty(propertyName, returnType);

        if(result == null)
        {
            // Same fallback as above, but matching the property's return type as well.
            foreach (Type intf in type.GetInterfaces())
            {
                result = GetPropertyInfo(intf, propertyName, returnType);
                if(result != null)
                {
                    return result;
                }
            }
        }

        return result;
    }

    public static IEnumerable<FieldInfo> GetAllFields(this Type type,
                                                      BindingFlags bindingAttr)
    {
        if (type == null)
        {
            return Enumerable.Empty<FieldInfo>();
        }

        // Recursion stops when BaseType becomes null at the top of the chain. Union removes fields
        // reported at more than one level.
        return type.GetFields(bindingAttr).Union(
            GetAllFields(type.BaseType, bindingAttr));
    }
    #endregion

    /// <summary>
    /// Gets the assembly qualified name without version and culture.
    /// </summary>
    /// <param name="type">The type.</param>
    /// <returns>The assembly qualified name without version and culture</returns>
    public static string GetAssemblyQualifiedNameWithoutVersionAndCulture(this Type type)
    {
        var assemblyQualifiedName = type.AssemblyQualifiedName;

        var builder = new StringBuilder(assemblyQualifiedName.Length);

        // The name has the form "Type, Assembly, Version=…, Culture=…, PublicKeyToken=…". Parts 0,
        // 1 and 4 keep the type, the assembly and the key token.
        var typeInfo = assemblyQualifiedName.Split(',');

        // The parts are split only on commas, so their leading spaces stay, giving for example
        // "A.B, Lib, PublicKeyToken=null".
        builder.Append(typeInfo[0]);
        builder.Append(",");
        builder.Append(typeInfo[1]);
        builder.Append(",");
        builder.Append(typeInfo[4]);

        var name = builder.ToString();

        return name;
    }
}
