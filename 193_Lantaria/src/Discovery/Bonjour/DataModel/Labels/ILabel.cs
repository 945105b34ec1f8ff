using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace Lantaria.Discovery.Bonjour.DataModel.Labels
{
    /// <summary>
    /// A single part of a name. The string given by GetStringToSerialize is what gets written.
    /// </summary>
    public interface ILabel:ISerializableToStream 
    {
        int GetLength();
        bool IsEmpty();
        string GetStringToSerialize();
    }
}
