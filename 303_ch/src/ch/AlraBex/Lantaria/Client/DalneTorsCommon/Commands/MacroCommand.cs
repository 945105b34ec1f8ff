using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Commands
{
  /// <summary>
  ///   The macro command class.
  /// </summary>
  public class MacroCommand : BaseCommand
  {
    #region properties

    /// <summary>
    ///   The list of undoable commands which comprise this macro.
    /// </summary>
    public IList<BaseCommand> Commands
    {
      get { return m_operations; }
    }

    #endregion

    #region functions

    /// <summary>
    ///   Execute the command.
    /// </summary>
    public override void Execute()
    {
      // A second Execute after success does nothing, so child commands never run twice. If a child
      // throws, Executed stays false and a retry reruns the children that already ran.
      if (Executed == false)
      {
        for (Int32 i = 0; i < m_operations.Count; ++i)
        {
          m_operations[i].Execute();
        }
        Executed = true;
      }
    }

    /// <summary>
    ///   Undo the operation executed by this command.
    /// </summary>
    public override void Undo()
    {
      // Children are undone in reverse order, so each one sees the state its Execute left behind.
      // Unlike Execute there is no Executed guard, so Undo runs even if nothing was executed.
      for (Int32 i = m_operations.Count - 1; i >= 0; --i)
      {
        m_operations[i].Undo();
      }

      Executed = false;
    }

    /// <summary>
    ///   Termiates the connection of the member variables of this class.
    /// </summary>
    /// <param name="target">The target instance.</param>
    public override void TerminateConnection(object target)
    {
      // Matches are first collected and then removed, because removing from m_operations while
      // enumerating it would throw.
      List<BaseCommand> cmds = new List<BaseCommand>();
      foreach (BaseCommand cmd in m_operations)
      {
        // The check is by reference equality, not Equals.
        if (cmd.Target == target)
        {
          cmds.Add(cmd);
        }
      }

      foreach (BaseCommand cmd in cmds)
      {
        m_operations.Remove(cmd);
      }

      // The command stays in place, but the call cascades so nested macros also drop commands
      // bound to the target.
      for (Int32 i = 0; i < m_operations.Count; i++)
      {
        m_operations[i].TerminateConnection(target);
      }
    }

    #endregion

    #region data

    readonly List<BaseCommand> m_operations = new List<BaseCommand>();

    #endregion
  }
}
