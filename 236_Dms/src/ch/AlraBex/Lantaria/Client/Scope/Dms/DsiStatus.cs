namespace ch.AlraBex.Lantaria.Client.Scope.Dms
{
  /// <summary>
  /// Contains the combined information about the whole DSI status of a device.
  /// </summary>
  public struct DsiStatus
  {
    /// <summary>
    /// Represents an unknown status.
    /// </summary>
    public static readonly DsiStatus Unknown = new DsiStatus(true);

    /// <summary>
    /// Initializes a new instance of the <see cref="DsiStatus"/> struct.
    /// </summary>
    /// <param name="isUnknown">Indicates that the status is unknown.</param>
    private DsiStatus(bool isUnknown)
        : this()
    {
      // The other properties keep their default of false, so an unknown status also reads as all
      // statuses false.
      this.IsUnknown = isUnknown;
    }

    internal DsiStatus(bool combinedStatus, bool dsiMasterReceivedStatus, bool localContacts, bool xnpCommands)
        : this()
    {
      // CombinedStatus is taken as passed, not computed from the three individual statuses, so
      // callers must keep them consistent.
      this.CombinedStatus = combinedStatus;
      this.DsiMasterReceivedStatus = dsiMasterReceivedStatus;
      this.LocalContacts = localContacts;
      this.XnpCommands = xnpCommands;
      // A status built from values is always known; only the shared Unknown instance has IsUnknown
      // set.
      this.IsUnknown = false;
    }

    /// <summary>
    /// Gets the accumulated status.
    /// </summary>
    public bool CombinedStatus { get; private set; }

    /// <summary>
    /// Gets the status on DSI received from DSI Master.
    /// </summary>
    public bool DsiMasterReceivedStatus { get; private set; }

    /// <summary>
    /// Gets the status on DSI local contacts.
    /// </summary>
    public bool LocalContacts { get; private set; }

    /// <summary>
    /// Gets the status on DSI XNP commands.
    /// </summary>
    public bool XnpCommands { get; private set; }

    /// <summary>
    /// Gets a value indicating whether the status is unknown.
    /// </summary>
    public bool IsUnknown { get; private set; }
  }
}
