/*
 * Bundles a target object, a value and a property name into one struct.
 */
#define TRACE
using System.Windows.Forms;
using System.Windows.Forms.Design;

internal struct PropertyAssignment
{
internal object control;

internal object value;

internal string property;
}
