/*
 * Declares part of an internal partial class whose public parameterless constructor does nothing.
 */
namespace Nevron.Nov.Internal
{
	internal partial class AssemblyTypeReferences
	{
		#region Constructors

		public AssemblyTypeReferences()
		{
		}

		#endregion
	}
}
