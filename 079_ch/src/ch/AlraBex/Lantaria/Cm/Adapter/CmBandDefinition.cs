namespace ch.AlraBex.Lantaria.Cm.Adapter;

using System;

/// <summary>
/// A definition for a band peak or statistic frequency band peak.
/// </summary>
public class CmBandDefinition
{
    /// <summary>The bandname.</summary>
    private readonly string m_name;

    /// <summary>The bandstart.</summary>
    private readonly PhysicalValue m_bandStart;

    /// <summary>The bandstop.</summary>
    private readonly PhysicalValue m_bandStop;

    /// <summary>Gets the name of the band.</summary>
    /// <value>The name of the band.</value>
    public string Name
    {
        get
        {
            return this.m_name;
        }
    }

    /// <summary>Gets the start of the frequency band.</summary>
    /// <value>The band start.</value>
    public PhysicalValue BandStart
    {
        get
        {
            return this.m_bandStart;
        }
    }

    /// <summary>Gets the end of the frequency band.</summary>
    /// <value>The band stop.</value>
    public PhysicalValue BandStop
    {
        get
        {
            return this.m_bandStop;
        }
    }

    /// <summary>Initializes a new instance of the <see cref="CmBandDefinition" /> class.</summary>
    /// <param name="name">The bandname.</param>
    /// <param name="bandStart">The bandstart.</param>
    /// <param name="bandStop">The bandstop.</param>
    public CmBandDefinition(string name, PhysicalValue bandStart, PhysicalValue bandStop)
    {
        // No null checks here; a null name or bound makes Equals and GetHashCode throw a
        // NullReferenceException later.
        this.m_name = name;
        this.m_bandStart = bandStart;
        this.m_bandStop = bandStop;
    }

    /// <summary>Determines whether the specified <see cref="object" />, is equal to this instance.</summary>
    /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
    public override bool Equals(object obj)
    {
        // Any non-CmBandDefinition, including null, compares unequal.
        var definition = obj as CmBandDefinition;
        if (definition == null)
        {
            return false;
        }

        // Two definitions are equal only when name, start and stop all match, in line with the
        // hash code below.
        return this.m_name.Equals(definition.Name) && this.m_bandStart.Equals(definition.BandStart) && this.m_bandStop.Equals(definition.BandStop);
    }

    /// <summary>Returns a hash code for this instance.</summary>
    /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
    public override int GetHashCode()
    {
        // XOR-combining means swapped start and stop values give the same hash; Equals still tells
        // them apart, so this only costs hash distribution.
        return this.m_name.GetHashCode() ^ this.m_bandStart.GetHashCode() ^ this.m_bandStop.GetHashCode();
    }

    /// <summary>Returns a <see cref="string" /> that represents this instance.</summary>
    /// <returns>A <see cref="string" /> that represents this instance.</returns>
    public override string ToString()
    {
        // For example, a band "A" from 10 Hz to 20 Hz reads "A -> 10 Hz-20 Hz", provided
        // PhysicalValue prints that way.
        return $"{this.m_name} -> {this.m_bandStart}-{this.m_bandStop}";
    }
}
