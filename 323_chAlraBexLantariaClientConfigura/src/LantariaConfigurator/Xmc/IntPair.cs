/*
 * Groups two integers in a mutable value type, copied on assignment.
 */
namespace LantariaConfigurator.Xmc
{
internal struct IntPair
{
	public int First;
	public int Second;
}
}
