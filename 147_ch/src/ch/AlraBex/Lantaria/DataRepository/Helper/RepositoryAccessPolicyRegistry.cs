/*
 * Process-wide singleton mapping each DataRepositoryType to a predicate that decides whether an
 * identifier may be opened with a given FileAccess and FileShare. CanAccessRepository looks up the
 * identifier's type and calls its predicate; with none registered it returns true.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Helper
{
  using System;
  using System.Collections.Generic;

  public class RepositoryAccessPolicyRegistry
  {
  // Private constructor to prevent multiple instances
  private RepositoryAccessPolicyRegistry() { }

  public static RepositoryAccessPolicyRegistry Instance { get; } = new();

  public void RegisterAccessPolicy(DataRepositoryType type, Func<IDataRepositoryIdentifier,FileAccess, FileShare, bool> policy)
  {
    // Indexer assignment replaces any earlier policy for the same type instead of throwing.
    this.m_policies[type] = policy;
  }
  
  public bool CanAccessRepository(IDataRepositoryIdentifier identifier, FileAccess requestedAccess, FileShare requestedFileShare)
  {
    if (this.m_policies.TryGetValue(identifier.Type,out var policy))
    {
      return policy(identifier, requestedAccess, requestedFileShare);
    }
    return true; // Default to allowing access if no policy is registered
  }
  
    private readonly Dictionary<DataRepositoryType, Func<IDataRepositoryIdentifier, FileAccess, FileShare, bool>> m_policies = new();
  }
}
