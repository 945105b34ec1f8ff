using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Common;

/// <inheritdoc />
public class AnalysisParameterLockIdentifier : LockIdentifier<Guid>
{
    /// <summary>
    /// Creates new instance of <see cref="AnalysisParameterLockIdentifier"/>
    /// </summary>
    /// <param name="identifier">the id tied to this lock identifier</param>
    public AnalysisParameterLockIdentifier(Guid identifier) : base(new Guid("FD22C9B0-FF08-4554-8465-B97E3E242452"), identifier)
    {
    }
}
