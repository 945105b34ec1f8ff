namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu
{
	/// <summary>
	/// Status word used in cu protocol return sequence.
	/// </summary>
	public enum CommandStatus
	{
		/// <summary>
		/// command successfully executed.
		/// </summary>
		Success = 0,
		/// <summary>
		/// System error during socket read.
		/// </summary>
		SocketReadError,
		/// <summary>
		/// command length to big.
		/// </summary>
		CmdTooBig,
		/// <summary>
		/// invalid operation.
		/// </summary>
		InvalidCommand,
		/// <summary>
		/// an argument was missing or defined for an operation without need.
		/// </summary>
		UnexpectedArgument,

		/// <summary>
		/// parsing error in command string.
		/// </summary>
		ParsingError = 10,
		/// <summary>
		/// operation out of sequence.
		/// </summary>
		SyncError,
		/// <summary>
		/// PCAS compliance, can't rename the equipment.
		/// </summary>
		RenameError,
		/// <summary>
		/// File not found on the equipment.
		/// </summary>
		FileNotFound,
		/// <summary>
		/// The specified file name is not valid.
		/// </summary>
		InvalidFileName,
		/// <summary>
		/// The CPU is already granted by another client.
		/// </summary>
		CpuLocked,

		/// <summary>
		/// Time-out during socket read operation
		/// </summary>
		TimeOut,
		/// <summary>
		/// Card not found for backup or restore operations
		/// </summary>
		CardNotFound,
	}

	/// <summary>
	/// List of port numbers used for VM600 CPU protocol commands.
	/// </summary>
	public static class CpuProtocolPortNumber
	{
		/// <summary>
		/// Port number for the PciSlot (former slot 1) controlling card or the RackView controlling rack.
		/// </summary>
		public const int CARD_ACQUISITION_SERVER_SERVICE = 16001;

		/// <summary>
		/// Port number for the PciSlot (former slot 1) controlling card or the RackView controlling rack.
		/// </summary>
		public const int FIELDBUS_SERVER_SERVICE = 16002;
	}
}
