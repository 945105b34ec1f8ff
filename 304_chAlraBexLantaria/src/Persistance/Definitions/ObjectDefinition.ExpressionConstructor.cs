using System;
using System.Linq.Expressions;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public partial class ObjectDefinition<T, TU>
    {
        public ObjectDefinition(Expression<Func<T, TU>> getItem, Action<T, TU> setItem)
            : this(GetMemberName(getItem), getItem.Compile(), setItem)
        {
        }

        private static string GetMemberName(Expression<Func<T, TU>> getItem)
        {
            Expression body = getItem.Body;
            if (body is UnaryExpression unaryExpression && unaryExpression.NodeType == ExpressionType.Convert)
            {
                body = unaryExpression.Operand;
            }

            if (!(body is MemberExpression memberExpression))
            {
                throw new ArgumentException("The expression must select a property", nameof(getItem));
            }

            return memberExpression.Member.Name;
        }
    }
}
