/*
 * Holds two integers as one mutable value with public fields.
 */
#define TRACE
using System.Windows.Forms;
using System.Windows.Forms.Design;

internal struct IntPair
{
public int First;

public int Second;
}
