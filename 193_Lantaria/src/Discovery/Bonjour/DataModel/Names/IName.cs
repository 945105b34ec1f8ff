using System;
using System.Collections.Generic;
using Lantaria.Discovery.Bonjour.DataModel.Labels;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace Lantaria.Discovery.Bonjour.DataModel.Names
{
    /// <summary>
    /// A full name that can be split into labels for writing and also returned as one string.
    /// </summary>
    public interface IName: ISerializableToStream
    {
        IEnumerable<ILabel> ToLabels();
        String GetFullName();
    }
}
