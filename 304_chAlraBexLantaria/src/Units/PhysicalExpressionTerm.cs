/*
 * Pairs one unit group with an integer exponent, the building block of a PhysicalExpression. The
 * exponent can be changed only inside the assembly, which is how PhysicalExpression merges,
 * inverts and scales terms in place; equality and hashing use the group Id and the exponent.
 */
using System;

namespace ch.AlraBex.Lantaria.Units
{
  [Serializable]
  internal class PhysicalExpressionTerm : IEquatable<PhysicalExpressionTerm>
  {
    private readonly UnitsGroupDefinition m_unitsGroup;
    private int m_exponent;

    public UnitsGroupDefinition UnitsGroup
    {
      get { return m_unitsGroup; }
    }

    public int Exponent
    {
      get { return m_exponent; }
      internal set
      {
        m_exponent = value;
      }
    }

    /// <summary>
    /// A null unit group throws ArgumentNullException; the one-argument overload uses exponent 1.
    /// </summary>
    internal PhysicalExpressionTerm(UnitsGroupDefinition unitsGroup, int exponent)
    {
      if (unitsGroup == null)
      {
        throw new ArgumentNullException();
      }
      m_unitsGroup = unitsGroup;
      m_exponent = exponent;
    }

    internal PhysicalExpressionTerm(UnitsGroupDefinition unitsGroup)
      : this(unitsGroup, 1)
    {
    }

    public void Invert()
    {
      m_exponent *= -1;
    }

    public PhysicalExpressionTerm Copy()
    {
      return new PhysicalExpressionTerm(m_unitsGroup, m_exponent);
    }

    public override string ToString()
    {
      return $"{m_unitsGroup.SystemName}^{m_exponent}";
    }

    public bool Equals(PhysicalExpressionTerm other)
    {
      // Groups are compared by Id, not by reference.
      return other != null && m_unitsGroup.Id.Equals(other.m_unitsGroup.Id) && m_exponent.Equals(other.m_exponent);
    }

    public override bool Equals(Object obj)
    {
      PhysicalExpressionTerm term = obj as PhysicalExpressionTerm;
      return term != null && Equals(term);
    }

    public override int GetHashCode()
    {
      return m_unitsGroup.Id.GetHashCode() ^ m_exponent.GetHashCode();
    }

    public static bool operator ==(PhysicalExpressionTerm a, PhysicalExpressionTerm b)
    {
      try
      {
        // Returns false when only a is null, by catching the NullReferenceException thrown by
        // a.Equals.
        return ReferenceEquals(a, b) || a.Equals(b);
      }
      catch (NullReferenceException)
      {
        return false;
      }
    }

    public static bool operator !=(PhysicalExpressionTerm a, PhysicalExpressionTerm b)
    {
      return !(a == b);
    }
  }
}
