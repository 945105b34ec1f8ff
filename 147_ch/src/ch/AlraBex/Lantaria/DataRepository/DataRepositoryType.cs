/*
 * Names a kind of data repository by a Guid plus a system name. Equality and hashing use only the
 * Guid, so instances with the same Guid but different names match in factory lookup and as
 * dictionary keys; ToString returns the system name.
 */
using System;

namespace ch.AlraBex.Lantaria.DataRepository
{
  public sealed partial class DataRepositoryType : IEquatable<DataRepositoryType>
  {
    private readonly Guid m_identifier;
    private readonly string m_systemName;
    public DataRepositoryType(Guid identifier, string systemName)
    {

      this.m_identifier = identifier;
      this.m_systemName = systemName;
    }

    public bool Equals(DataRepositoryType other)
    {
      return other!=null && this.m_identifier.Equals(other.m_identifier);
    }

    public override bool Equals(object? obj) => Equals(obj as DataRepositoryType);

    /// <summary>
    /// Only the Guid enters the hash, matching equality; the system name is ignored.
    /// </summary>
    public override int GetHashCode() => m_identifier.GetHashCode();

    public override string ToString()
    {
      return m_systemName;
    }
  }
}
