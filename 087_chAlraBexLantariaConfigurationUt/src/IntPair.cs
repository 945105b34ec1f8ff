/*
 * Two ints stored in declared order, First then Second, with sequential memory layout.
 */
using JetBrains.Annotations;
using System.Runtime.InteropServices;

#nullable disable
namespace ch.AlraBex.Lantaria.Configuration.Utils
{
  [StructLayout(LayoutKind.Sequential)]
  internal struct IntPair
  {
    [UsedImplicitly]
    public int First;
    [UsedImplicitly]
    public int Second;
  }
}
