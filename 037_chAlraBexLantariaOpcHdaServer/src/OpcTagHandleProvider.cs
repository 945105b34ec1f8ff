/*
 * Hands out tag ids counting up from 1, one per call.
 */
namespace ch.AlraBex.Lantaria.OpcHda.Server
{
    public class OpcTagHandleProvider
    {
        private int _lastProvidedTagHandle;
        
        public int GetNewTagId() => ++_lastProvidedTagHandle;
    }
}
