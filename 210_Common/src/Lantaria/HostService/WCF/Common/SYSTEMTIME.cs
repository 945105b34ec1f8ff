/*
 * Holds a year and month in two ints, laid out in declaration order.
 */
using System.Runtime.InteropServices;

namespace Lantaria.HostService.WCF.Common
{
  [StructLayout(LayoutKind.Sequential)]
  internal struct SYSTEMTIME
  {
    public int wYear;
    public int wMonth;
  }
}
