using System;

namespace ch.AlraBex.Lantaria.DataRepository
{
  /// <summary>
  /// Identifies a kind of content stored in a data repository.
  /// </summary>
  public class DataRepositoryContentIdentifier : IEquatable<DataRepositoryContentIdentifier>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DataRepositoryContentIdentifier"/> class.
    /// </summary>
    /// <param name="identifier">The identifier.</param>
    /// <param name="name">The name.</param>
    public DataRepositoryContentIdentifier(Guid identifier, string name, bool needVariableSizeDataFile)
    {
      // The Guid alone decides equality and hashing; Name is used only for display.
      this.Identifier = identifier;
      // Null names are rejected.
      this.Name = name ?? throw new ArgumentNullException("name");
      this.NeedVariableSizeDataFile = needVariableSizeDataFile;
    }

    /// <summary>
    /// Gets the identifier.
    /// </summary>
    /// <value>
    /// The identifier.
    /// </value>
    public Guid Identifier { get; }

    /// <summary>
    /// Gets the name.
    /// </summary>
    /// <value>
    /// The name.
    /// </value>
    public string Name { get; }

    /// <summary>
    /// Set to true for orbit, spectrum and waveform content in the standard provider.
    /// </summary>
    public bool NeedVariableSizeDataFile { get; }

    /// <summary>
    /// Returns a <see cref="string" /> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="string" /> that represents this instance.
    /// </returns>
    public override string ToString()
    {
      return $"{this.Identifier} - {this.Name}";
    }

    /// <summary>
    /// Determines whether the specified <see cref="object" />, is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public override bool Equals(object obj)
    {
      if (obj is DataRepositoryContentIdentifier dataRepositoryContentIdentifier)
      {
        return this.Equals(dataRepositoryContentIdentifier);
      }

      return false;
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>
    /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
    /// </returns>
    public override int GetHashCode()
    {
      // Only the Guid enters the hash, matching Equals, so equal instances hash alike.
      return this.Identifier.GetHashCode();
    }

    /// <summary>
    /// Determines whether the specified <see cref="DataRepositoryContentIdentifier" />, is equal to this instance.
    /// </summary>
    /// <param name="other">The <see cref="DataRepositoryContentIdentifier" /> to compare with this instance.</param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="DataRepositoryContentIdentifier" /> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public bool Equals(DataRepositoryContentIdentifier other)
    {
      if (other != null)
      {
        // Names are ignored here, so content is identified by its Guid only.
        return other.Identifier.Equals(this.Identifier);
      }

      return false;
    }
  }
}
