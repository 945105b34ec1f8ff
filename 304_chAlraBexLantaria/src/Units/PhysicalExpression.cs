/*
 * Represents a product of unit groups raised to integer exponents, such as m^1 * s^-2, kept as one
 * term per unit group Id. Parse builds it from an Expression tree made only of names, *, / and
 * powers with constant integer exponents. Multiply and Divide return a new instance that combines
 * two expressions. All merging goes through Add, which expands composed unit groups into their
 * base terms, and then AddBase, which sums exponents per group and drops any group whose exponent
 * reaches zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace ch.AlraBex.Lantaria.Units
{
  [Serializable]
  internal class PhysicalExpression : IEnumerable<PhysicalExpressionTerm>, IEquatable<PhysicalExpression>
  {
    /// <summary>
    /// Keyed by unit group Id, so each group appears at most once; the value holds that group's
    /// accumulated exponent.
    /// </summary>
    private readonly Dictionary<Guid, PhysicalExpressionTerm> m_terms;

    public bool IsComposed
    {
      // True only when more than one unit group remains after merging; a single group is not
      // composed, whatever its exponent.
      get { return m_terms.Count > 1; }
    }

    public PhysicalExpressionTerm this[UnitsGroupDefinition unitGroup]
    {
      get
      {
        if (unitGroup == null)
        {
          throw new ArgumentNullException();
        }

        // The dictionary throws KeyNotFoundException when the group is absent, so check Contains
        // first.
        return m_terms[unitGroup.Id];
      }
    }

    private PhysicalExpression()
    {
      m_terms = new Dictionary<Guid, PhysicalExpressionTerm>();
    }

    internal PhysicalExpression(UnitsGroupDefinition unitsGroup)
      : this()
    {
      m_terms.Add(unitsGroup.Id, new PhysicalExpressionTerm(unitsGroup));
    }

    /// <summary>
    /// Converts recursively: a name becomes its unit group with exponent 1, * merges both sides, /
    /// merges the left side with the inverted right side, and ^ scales the exponents. Example:
    /// "m/s^2" gives m^1 and s^-2. A bare number, or a + or - node, raises FormatException.
    /// </summary>
    public static PhysicalExpression Parse(Expression expression)
    {
      PhysicalExpression res = new PhysicalExpression();
      if (expression is SingleExpression)
      {
        throw new FormatException();
      }
      if (expression is StringExpression)
      {
        res.Add(new PhysicalExpressionTerm(UnitManager.GetUnitsGroup(((StringExpression)expression).Value)));
        return res;
      }
      if (expression is OperationExpression)
      {
        OperationExpression oExpr = (OperationExpression)expression;
        switch (oExpr.Operator)
        {
          case ExpressionOperator.Pow:
            PhysicalExpression tmp1 = PhysicalExpression.Parse(oExpr.ExpressionA);
            // The exponent side is evaluated with no variables, so it must reduce to a numeric
            // constant; a name there throws KeyNotFoundException. A fractional result such as 0.5
            // is rejected below.
            float cExponent = oExpr.ExpressionB.Evaluate();
            if (cExponent % 1 != 0f)
            {
              throw new FormatException("Exposent must be an integer");
            }
            else
            {
              int exponent = (int)cExponent;
              tmp1.ApplyExposent(exponent);
              return tmp1;
            }
          case ExpressionOperator.Mul:
            PhysicalExpression tmp2 = PhysicalExpression.Parse(oExpr.ExpressionA);
            tmp2.Add(PhysicalExpression.Parse(oExpr.ExpressionB));
            return tmp2;
          case ExpressionOperator.Div:
            PhysicalExpression tmp3A = PhysicalExpression.Parse(oExpr.ExpressionA);
            PhysicalExpression tmp3B = PhysicalExpression.Parse(oExpr.ExpressionB);
            tmp3B.Invert();
            tmp3A.Add(tmp3B);
            return tmp3A;
          default:
            throw new FormatException("Only *, /, ^ operators are permitted");
        }
      }
      throw new ArgumentException(expression.GetType().Name + " is not a valid expression");
    }

    /// <summary>
    /// Starts from a deep copy of this instance and merges every term of expr into it.
    /// </summary>
    public PhysicalExpression Multiply(PhysicalExpression expr)
    {
      if (expr == null)
      {
        throw new ArgumentNullException();
      }

      PhysicalExpression res = Copy();
      foreach (var term in expr)
      {
        res.Add(term);
      }
      return res;
    }

    public PhysicalExpression Divide(PhysicalExpression expr)
    {
      if (expr == null)
      {
        throw new ArgumentNullException();
      }

      // expr is copied before inversion so its own terms keep their signs; for example, m^1
      // divided by s^1 gives m^1 * s^-1.
      PhysicalExpression res = Copy();
      PhysicalExpression temp2 = expr.Copy();
      temp2.Invert();
      foreach (var term in temp2)
      {
        res.Add(term);
      }
      return res;
    }

    public bool Contains(UnitsGroupDefinition unitGroup)
    {
      if (unitGroup == null)
      {
        return false;
      }
      return m_terms.ContainsKey(unitGroup.Id);
    }

    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();
      foreach (PhysicalExpressionTerm term in m_terms.Values)
      {
        sb.Append(term);
        sb.Append(" * ");
      }
      string res = sb.ToString();
      // Drops the trailing " * " separator; with no terms the result is an empty string.
      return res.Length >= 3 ? res.Substring(0, res.Length - 3) : res;
    }

    /// <summary>
    /// Equal when both hold the same set of unit groups with the same exponents; dictionary order
    /// does not matter.
    /// </summary>
    public bool Equals(PhysicalExpression other)
    {
      if (other != null)
      {
        if (m_terms.Count != other.m_terms.Count)
        {
          return false;
        }
        foreach (PhysicalExpressionTerm term in m_terms.Values)
        {
          if (!other.Contains(term.UnitsGroup))
          {
            return false;
          }
          if (!term.Equals(other[term.UnitsGroup]))
          {
            return false;
          }
        }
        return true;
      }
      return false;
    }

    public override bool Equals(Object obj)
    {
      PhysicalExpression expr = obj as PhysicalExpression;
      return expr != null && Equals(expr);
    }

    public override int GetHashCode()
    {
      // XOR of the term hashes does not depend on enumeration order, which matches the order-free
      // Equals.
      int res = 0;
      foreach (PhysicalExpressionTerm term in m_terms.Values)
      {
        res ^= term.GetHashCode();
      }
      return res;
    }

    IEnumerator<PhysicalExpressionTerm> IEnumerable<PhysicalExpressionTerm>.GetEnumerator()
    {
      return m_terms.Values.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return m_terms.Values.GetEnumerator();
    }

    public static bool operator ==(PhysicalExpression a, PhysicalExpression b)
    {
      try
      {
        // A null a makes a.Equals throw; the exception is caught and reported as not equal, while
        // two nulls are equal through ReferenceEquals.
        return ReferenceEquals(a, b) || a.Equals(b);
      }
      catch (NullReferenceException)
      {
        return false;
      }
    }

    public static bool operator !=(PhysicalExpression a, PhysicalExpression b)
    {
      return !(a == b);
    }


    /// <summary>
    /// Copies each term, so later exponent changes on the copy leave this instance's terms
    /// untouched.
    /// </summary>
    private PhysicalExpression Copy()
    {
      PhysicalExpression res = new PhysicalExpression();
      foreach (PhysicalExpressionTerm term in m_terms.Values)
      {
        res.Add(term.Copy());
      }
      return res;
    }

    /// <summary>
    /// Inverses the current physical expression term (= y-1)
    /// </summary>
    private void Invert()
    {
      // Negates each exponent in place, so m^1 * s^-2 becomes m^-1 * s^2.
      foreach (PhysicalExpressionTerm term in m_terms.Values)
      {
        term.Invert();
      }
    }

    private void Add(PhysicalExpression expression)
    {
      foreach (PhysicalExpressionTerm term in expression)
      {
        Add(term);
      }
    }

    /// <summary>
    /// A term whose group is composed is replaced by that group's own terms, with their exponents
    /// multiplied by this term's exponent: a group composed of m^1 * s^-1, added with exponent 2,
    /// contributes m^2 and s^-2.
    /// </summary>
    private void Add(PhysicalExpressionTerm term)
    {
      if (term.UnitsGroup.Composition != null && term.UnitsGroup.Composition.IsComposed)
      {
        foreach (PhysicalExpressionTerm t in term.UnitsGroup.Composition)
        {
          PhysicalExpressionTerm scaled = t.Copy();
          scaled.Exponent *= term.Exponent;
          AddBase(scaled);
        }
      }
      else
      {
        AddBase(term);
      }
    }

    private void AddBase(PhysicalExpressionTerm baseTerm)
    {
      // Zero-exponent terms are ignored, and a sum that cancels to zero removes the group, so the
      // exponents left in the dictionary are non-zero.
      if (baseTerm.Exponent != 0)
      {
        if (m_terms.ContainsKey(baseTerm.UnitsGroup.Id))
        {
          m_terms[baseTerm.UnitsGroup.Id].Exponent += baseTerm.Exponent;
          if (m_terms[baseTerm.UnitsGroup.Id].Exponent == 0)
          {
            m_terms.Remove(baseTerm.UnitsGroup.Id);
          }
        }
        else
        {
          m_terms.Add(baseTerm.UnitsGroup.Id, baseTerm);
        }
      }
    }

    private void ApplyExposent(int value)
    {
      // Iterates over a snapshot of the keys because removing entries while enumerating the
      // dictionary itself would throw; an exponent of 0 empties the expression.
      foreach (var id in new List<Guid>(m_terms.Keys))
      {
        m_terms[id].Exponent *= value;
        if (m_terms[id].Exponent == 0)
        {
          m_terms.Remove(id);
        }
      }
    }
  }
}
