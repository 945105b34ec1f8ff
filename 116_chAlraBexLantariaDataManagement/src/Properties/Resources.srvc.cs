namespace ch.AlraBex.Lantaria.DataManagement.Properties
{
	internal partial class Resources
	{
		internal static string ExceptionDuringTheCopyProcess
		{
			get { return ResourceManager.GetString("ExceptionDuringTheCopyProcess", resourceCulture); }
		}

		internal static string ExceptionDuringTheDownloadFileCreationProcess
		{
			get { return ResourceManager.GetString("ExceptionDuringTheDownloadFileCreationProcess", resourceCulture); }
		}

		internal static string ExceptionWhenCancellingRemoteCopy
		{
			get { return ResourceManager.GetString("ExceptionWhenCancellingRemoteCopy", resourceCulture); }
		}

		internal static string LantariaCommunicationExceptionOccurredDuringRemoteCopy
		{
			get { return ResourceManager.GetString("LantariaCommunicationExceptionOccurredDuringRemoteCopy", resourceCulture); }
		}

		internal static string RemoteDataManagementCopyJobWorker_Cancel
		{
			get { return ResourceManager.GetString("RemoteDataManagementCopyJobWorker_Cancel", resourceCulture); }
		}

		internal static string RemoteDataManagementCopyJobWorker_Ctor_dataCopyOptionsCannotBeNull
		{
			get { return ResourceManager.GetString("RemoteDataManagementCopyJobWorker_Ctor_dataCopyOptionsCannotBeNull", resourceCulture); }
		}

		internal static string RemoteDataManagementCopyJobWorker_EndRoutine
		{
			get { return ResourceManager.GetString("RemoteDataManagementCopyJobWorker_EndRoutine", resourceCulture); }
		}

		internal static string RemoteDataManagementCopyJobWorker_ExplicitClose
		{
			get { return ResourceManager.GetString("RemoteDataManagementCopyJobWorker_ExplicitClose", resourceCulture); }
		}

		internal static string RemoteDataManagementCopyJobWorker_RemoteCopyCancelSubTaskName
		{
			get { return ResourceManager.GetString("RemoteDataManagementCopyJobWorker_RemoteCopyCancelSubTaskName", resourceCulture); }
		}

		internal static string RemoteDataManagementCopyJobWorker_RemoteLogger
		{
			get { return ResourceManager.GetString("RemoteDataManagementCopyJobWorker_RemoteLogger", resourceCulture); }
		}

		internal static string RemoteDataManagementCopyJobWorker_RemoteServerDisconnected
		{
			get { return ResourceManager.GetString("RemoteDataManagementCopyJobWorker_RemoteServerDisconnected", resourceCulture); }
		}

		internal static string RemoteDataManagementCopyJobWorker_StartROutine
		{
			get { return ResourceManager.GetString("RemoteDataManagementCopyJobWorker_StartROutine", resourceCulture); }
		}

		internal static string RemoteDataManagementCopyJobWorker_TaskName
		{
			get { return ResourceManager.GetString("RemoteDataManagementCopyJobWorker_TaskName", resourceCulture); }
		}

		internal static string RemoteDataManagementCopyJobWorker_TaskNameCancel
		{
			get { return ResourceManager.GetString("RemoteDataManagementCopyJobWorker_TaskNameCancel", resourceCulture); }
		}

		internal static string RemoteDataManagementCopyJobWorker_WorkCompleted
		{
			get { return ResourceManager.GetString("RemoteDataManagementCopyJobWorker_WorkCompleted", resourceCulture); }
		}

		internal static string RemoteServerNotFound
		{
			get { return ResourceManager.GetString("RemoteServerNotFound", resourceCulture); }
		}

		internal static string RemoteServerNotFoundWithin
		{
			get { return ResourceManager.GetString("RemoteServerNotFoundWithin", resourceCulture); }
		}

		internal static string StartingCopy
		{
			get { return ResourceManager.GetString("StartingCopy", resourceCulture); }
		}
	}
}
