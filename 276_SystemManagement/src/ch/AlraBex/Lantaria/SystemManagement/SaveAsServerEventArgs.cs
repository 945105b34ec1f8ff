/*
 * Carries a progress message that CheckUserCancellation copies into the current step's detail
 * text.
 */
namespace ch.AlraBex.Lantaria.SystemManagement
{
 public class  SaveAsServerEventArgs
    {
        #region Properties
        public string Message { get; }

        #endregion 

        #region Constructor
        public SaveAsServerEventArgs(string message)
        {
            Message = message;
        }
        #endregion
    }
}
