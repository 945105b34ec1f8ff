using System;
using System.Linq.Expressions;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
	public static class AccessProperty<T> where T : IDefinedObject
	{
		public static ObjectDefinition<T, TU> Create<TU>(Expression<Func<T, TU>> getItem, Action<T, TU> setItem, string name = null, PropertyDefinitionConstraint constraint = null)
		{
			if (getItem == null)
			{
				throw new ArgumentNullException(nameof(getItem));
			}
			Expression body = getItem.Body;
			if (body is UnaryExpression unaryExpression && unaryExpression.NodeType == ExpressionType.Convert)
			{
				body = unaryExpression.Operand;
			}
			if (name == null)
			{
				if (!(body is MemberExpression memberExpression))
				{
					throw new ArgumentException("The expression must select a property", nameof(getItem));
				}
				name = memberExpression.Member.Name;
			}
			if (constraint == null)
			{
				return new ObjectDefinition<T, TU>(name, getItem.Compile(), setItem);
			}
			return new ObjectDefinition<T, TU>(name, getItem.Compile(), setItem, true, false, constraint.IsMandatory, constraint.IsPersisted);
		}
	}
}
