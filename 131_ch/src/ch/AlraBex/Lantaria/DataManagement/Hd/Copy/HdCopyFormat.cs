using System;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy;

/// <summary>
/// Definition of the HD copy format
/// </summary>
public static class HdCopyFormat
{
    /// <summary>
    /// <see cref="CopyFormat"/> definition for HD Format. 
    /// </summary>
    public static readonly CopyFormat HdFormat = new(new Guid("72E78F5D-874B-42A7-9A3B-6AF3D33DCF4E"),
                                                                       "HD",
                                                                       50);
}
