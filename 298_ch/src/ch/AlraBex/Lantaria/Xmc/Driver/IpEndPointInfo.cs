using System.Net;
using System.Threading;

namespace ch.AlraBex.Lantaria.Xmc.Driver;

/// <summary>
/// Represents a candidate for a device reference in LANTARIA.  
/// </summary>
public class IpEndPointInfo
{
    /// <summary>
    /// Creates the candidate for a device reference in LANTARIA.
    /// </summary>
    public IpEndPointInfo(IPEndPoint ipEndPoint)
    {
        IpEndPoint = ipEndPoint;
    }

    /// <summary>
    /// Source network entity.
    /// </summary>
    public IPEndPoint IpEndPoint { get; }

    /// <summary>
    /// Gets or sets a value indicating whether the candidate is accessible.
    /// </summary>
    public bool IsAccessible { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the candidate is used.
    /// </summary>
    public bool IsUsed { get; set; }

    /// <summary>
    /// Update the accessibility of the source IP endpoint.
    /// </summary>
    public void CheckIPEndPointAccessibility()
    {
        try
        {
            // IsAccessible on the endpoint is an extension from elsewhere; any exception it throws
            // counts as not accessible, so this method never throws.
            IsAccessible = ConnectivityUtil.IsAccessible(IpEndPoint, CancellationToken.None);
        }
        catch
        {
            IsAccessible = false;
        }
    }
}
