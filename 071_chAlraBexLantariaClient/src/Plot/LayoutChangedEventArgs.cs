using System;

namespace ch.AlraBex.Lantaria.Client.Plot;

/// <summary>Class for the layout changed event args.</summary>
/// <seealso cref="T:System.EventArgs" />
public class LayoutChangedEventArgs : EventArgs
{
    /// <summary>Gets the columns.</summary>
    /// <value>The columns.</value>
    public int Columns { get; private set; }

    /// <summary>Gets the rows.</summary>
    /// <value>The rows.</value>
    public int Rows { get; private set; }

    /// <summary>Initializes a new instance of the LayoutChangedEventArgs class.</summary>
    /// <param name="rows">The rows.</param>
    /// <param name="columns">The columns.</param>
    public LayoutChangedEventArgs(int rows, int columns)
    {
        // Rows comes first in the constructor, the reverse of the property order; swapping
        // arguments silently transposes the layout.
        Rows = rows;
        // No range check is done here; zero or negative counts pass through unchanged.
        Columns = columns;
    }
}
