namespace ch.AlraBex.Lantaria.Wpf.WindowInterfaces
{
    /// <summary>
    /// Interface for windows to provide close functionality used by the WindowManager
    /// </summary>
    public interface IClosable
    {
        /// <summary>
        /// Lets a window manager close a window through this interface.
        /// </summary>
        void Close();
    }
}
