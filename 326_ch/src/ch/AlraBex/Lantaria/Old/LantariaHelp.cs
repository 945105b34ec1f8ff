using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Winform.Properties;

namespace ch.AlraBex.Lantaria.Old
{
	using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;
	/// <summary>
	/// Wrapper class for the System.Windows.Forms.Help class
	/// used for context sensitive help for the Lantaria applications.
	/// </summary>
	/// <seealso cref="System.Windows.Forms.Help"/>
	public class LantariaHelp
	{
		#region Methods

		#region ShowHelp

		public static void HandleOnHelpActionAsked(ch.AlraBex.Lantaria.Actions.HelpAction helpAction)
		{
			ShowHelp(null, helpAction.FilePath);
		}

		/// <summary>
		/// Launches the specified Help file.
		/// </summary>
		/// <param name="parent">The control that is calling this method</param>
		/// <param name="url">The name of the Help file to display.</param> 
		/// <seealso cref="System.Windows.Forms.Help.ShowHelp(System.Windows.Forms.Control,System.String)"/>
		public static void ShowHelp(Control parent, string url)
		{
			// Each entry point checks the file first; on failure the user has already been shown
			// an error, so nothing more is done.
			if (!IsValidUrl(parent, url))
			{
				return;
			}
			
			Help.ShowHelp(parent, url);
		}
		
		/// <summary>
		/// Launches the specified Help file and navigator.
		/// </summary>
		/// <param name="parent">The control that is calling this method</param>
		/// <param name="url">The name of the Help file to display.</param> 
		/// <param name="navigator">One of the HelpNavigator values.</param> 
		/// <seealso cref="System.Windows.Forms.Help.ShowHelp(System.Windows.Forms.Control,System.String,System.Windows.Forms.HelpNavigator)"/>
		public static void ShowHelp(Control parent, string url, HelpNavigator navigator)
		{
			if (!IsValidUrl(parent, url))
			{
				return;
			}
			Help.ShowHelp(parent, url, navigator);
		}

		/// <summary>
		/// Launches the specified Help file and navigator using the specified
		/// keyword.
		/// </summary>
		/// <param name="parent">The control that is calling this method</param>
		/// <param name="url">The name of the Help file to display.</param> 
		/// <param name="keyword">The keyword what does the search in K mode.</param> 
		/// <seealso cref="System.Windows.Forms.Help.ShowHelp(System.Windows.Forms.Control,System.String,System.String)"/>
		public static void ShowHelp(Control parent, string url, string keyword)
		{
			if (!IsValidUrl(parent, url))
			{
				return;
			}
#pragma warning disable CA1416 // Validate platform compatibility.
			Help.ShowHelp(parent, url, keyword);
#pragma warning restore CA1416 // Validate platform compatibility.
		}

		/// <summary>
		/// Launches the specified Help file and navigator using the specified
		/// parameter. This is used to show topics that are specific to topic
		/// files that have been created independently of Visual Studio.
		/// </summary>
		/// <param name="parent">The control that is calling this method</param>
		/// <param name="url">The name of the Help file to display.</param> 
		/// <param name="command">One of the HelpNavigator values.</param> 
		/// <param name="parameter">An object representing additional information about what to display (depends on the value of the command parameter).</param>
		/// <seealso cref="System.Windows.Forms.Help.ShowHelp(System.Windows.Forms.Control,System.String,System.Windows.Forms.HelpNavigator,System.Object)"/>
		public static void ShowHelp(Control parent, string url, HelpNavigator command, object parameter)
		{
			if (!IsValidUrl(parent, url))
			{
				return;
			}
			try
			{
#pragma warning disable CA1416 // Validate platform compatibility.
				Help.ShowHelp(parent, url, command, parameter);
#pragma warning restore CA1416 // Validate platform compatibility.
			}
			catch (ArgumentException argumentEx)
			{
				// Only the HH_HELP_CONTEXT argument error becomes a message box; every other
				// ArgumentException is rethrown unchanged.
				if (argumentEx.ParamName == "HH_HELP_CONTEXT")
				{
					LantariaMessageBox.ShowError(Resources.Error_HelpArgumentException);
				}
				else
				{
					throw;
				}
			}
		}
		#endregion ShowHelp

		/// <summary>
		/// Launches the specified Help file on the index.
		/// </summary>
		/// <param name="parent">The control that is calling this method</param>
		/// <param name="url">The name of the Help file to display.</param>
		/// <seealso cref="System.Windows.Forms.Help.ShowHelpIndex(System.Windows.Forms.Control,System.String)"/>
		public static void ShowHelpIndex(Control parent, string url)
		{
			if (!IsValidUrl(parent, url))
			{
				return;
			}
#pragma warning disable CA1416 // Validate platform compatibility.
			Help.ShowHelpIndex(parent, url);
#pragma warning restore CA1416 // Validate platform compatibility.
		}

		/// <summary>
		/// Displays pop-up text in the specified control's parent. This is typically used to
		/// implement What's This help, a method of accessing traditional Microsoft® Windows® Help
		/// that does not require a help file. A descriptive string (for example, a control's tag)
		/// is converted into an idstr() type numeric topic identifier, which is then looked up in
		/// the help file. If the topic is found, the pop-up window is displayed; otherwise, the window
		/// is not displayed.
		/// </summary>
		/// <param name="parent">The control that is calling this method.</param>
		/// <param name="caption">The ID of the pop-up text to display.</param> 
		/// <param name="location">
		/// A System.Drawing.Point structure that identifies where
		/// to display the text within the client area of the control.
		/// </param>
		/// <seealso cref="System.Windows.Forms.Help.ShowPopup(System.Windows.Forms.Control,System.String,System.Drawing.Point)"/>
		public static void ShowPopup(Control parent, string caption, Point location)
		{
			// No file check here, because pop-up text needs no help file.
			Help.ShowPopup(parent, caption, location);
		}
		
		/// <summary>
		/// Checks that the specified help file name is a valid one that can be open by Windows.
		/// </summary>
		/// <param name="parent">The control raising the invalid url notification.</param>
		/// <param name="url">The name of the Help file to verify.</param>
		/// <returns>Returns whether the specified url is valid, and can be open by Windows.</returns>
		private static bool IsValidUrl(Control parent, string url)
		{
			// A null path is reported to the user and logged, and the help call is skipped.
			if (url == null)
			{
				LantariaMessageBox.ShowError(parent, Resources.Error_HelpFilePathNameNull);
				LoggerProvider.GetLogger("Application").Error(Resources.Error_HelpFilePathNameNull);
				return false;
			}
			// An empty or malformed path makes FileInfo throw instead of returning false.
			if (!new FileInfo(url).Exists)
			{
				string msg = string.Format(Resources.Error_HelpFileNotFound, url);
				LantariaMessageBox.ShowError(parent, msg);
				// The log entry is fixed English text while the user sees the localised message.
				LoggerProvider.GetLogger("Application").Error( "The specified help file (" + url + ") cannot be found.");
				return false;
			}
			return true;
		}
		#endregion Methods
	}
}
