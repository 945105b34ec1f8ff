/*
 * Groups a reflected method, a target object and an argument array into one struct.
 */
#define TRACE
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;

internal struct ProviderMethodCall
{
public MethodInfo mi;

public object provider;

public object[] param;
}
