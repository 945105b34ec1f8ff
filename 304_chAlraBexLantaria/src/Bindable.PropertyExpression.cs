using System;
using System.Linq.Expressions;

namespace ch.AlraBex.Lantaria;

public partial class Bindable
{
    protected void RaisePropertyChanged<TProperty>(Expression<Func<TProperty>> propertyExpression)
    {
        if (propertyExpression == null)
        {
            throw new ArgumentNullException(nameof(propertyExpression));
        }

        Expression body = propertyExpression.Body;
        if (body is UnaryExpression unaryExpression && unaryExpression.NodeType == ExpressionType.Convert)
        {
            body = unaryExpression.Operand;
        }

        if (!(body is MemberExpression memberExpression))
        {
            throw new ArgumentException("The expression must select a property", nameof(propertyExpression));
        }

        RaisePropertyChanged(memberExpression.Member.Name);
    }
}
