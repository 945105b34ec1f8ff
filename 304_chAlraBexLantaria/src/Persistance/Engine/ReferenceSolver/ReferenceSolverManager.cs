using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Persistance.Engine.ReferenceSolver
{
	/// <summary>
	/// Tries registered solvers in registration order; the first one that succeeds wins.
	/// </summary>
	public class ReferenceSolverManager
	{
		private readonly List<IReferenceSolver> _referenceSolvers = new List<IReferenceSolver>();

		/// <summary>
		/// Registers the reference solver.
		/// </summary>
		/// <param name="referenceSolver">The reference solver.</param>
		public void RegisterReferenceSolver(IReferenceSolver referenceSolver)
		{
			// Duplicates are not checked, so one solver can be registered more than once.
			_referenceSolvers.Add(referenceSolver);
		}

		/// <summary>
		/// Unregisters the reference solver.
		/// </summary>
		/// <param name="referenceSolver">The reference solver.</param>
		public void UnregisterReferenceSolver(IReferenceSolver referenceSolver)
		{
			if (_referenceSolvers.Contains(referenceSolver))
			{
				// Removes only the first occurrence of a duplicated solver.
				_referenceSolvers.Remove(referenceSolver);
			}
		}

		/// <summary>
		/// Tries to resolve the reference.
		/// </summary>
		/// <param name="id">The id pointing to the object.</param>
		/// <param name="resolvedObject">The resolved object.</param>
		/// <returns>
		///   <c>true</c> if the object was resolved; otherwise, <c>false</c>.
		/// </returns>
		public bool TryResolveReference(Guid id, out object resolvedObject)
		{
			foreach (IReferenceSolver referenceSolver in _referenceSolvers)
			{
				if (referenceSolver.TryResolveReference(id, out resolvedObject))
				{
					return true;
				}
			}

			// Set explicitly because each failed solver may have left its own out value.
			resolvedObject = null;
			return false;
		}
	}
}
