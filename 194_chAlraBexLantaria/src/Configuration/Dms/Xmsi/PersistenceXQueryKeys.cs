namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
	public static class PersistenceXQueryKeys
	{
		public const string CommunicationInterfaceRegisterQueryKey = "CommunicationInterfaceRegister:";
	}
}
