using ch.AlraBex.Lantaria.Client.DalneTorsCommon.Interfaces;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Commands
{
  /// <summary>
  ///   The intermediate class implementing the IUndoableCommand class.
  /// </summary>
  public abstract class BaseCommand : IUndoableCommand
  {
    #region properties

    /// <summary>
    ///   The target object which the command will operate.
    /// </summary>
    public object Target
    {
      get { return m_target; }
      set { m_target = value; }
    }

    /// <summary>
    ///   Indication of whether the command has been executed.
    /// </summary>
    public bool Executed { get; set; }

    #endregion

    #region functions

    /// <summary>
    ///   Execute the command.
    /// </summary>
    public abstract void Execute();

    /// <summary>
    ///   Undo the operation executed by this command.
    /// </summary>
    public abstract void Undo();

    #endregion

    #region construction / destruction

    /// <summary>
    ///   The default constructor.
    /// </summary>
    protected BaseCommand()
      : this(null) { }

    /// <summary>
    ///   The constructor with a target object.
    /// </summary>
    /// <param name="target">The target object of this command.</param>
    protected BaseCommand(object target) { m_target = target; }

    #endregion

    /// <summary>
    ///   Termiates the connection of the member variables of this class.
    /// </summary>
    /// <param name="target">The target instance.</param>
    public virtual void TerminateConnection(object target) { }

    #region data

    object m_target;

    #endregion
  }
}
