using System;
using System.Linq.Expressions;

namespace ch.AlraBex.Lantaria
{
    public static class ExpressionAnalyser
    {
        public static string SymbolicNameofMemberAccess<T, TResult>(Expression<Func<T, TResult>> memberAccess)
        {
            Expression body = memberAccess.Body;
            if (body is UnaryExpression unaryExpression && unaryExpression.NodeType == ExpressionType.Convert)
            {
                body = unaryExpression.Operand;
            }

            if (!(body is MemberExpression memberExpression))
            {
                throw new ArgumentException("The expression must access a member", nameof(memberAccess));
            }

            return memberExpression.Member.Name;
        }
    }
}
