/*
 * Lists three worker thread states; Stoppped is zero, so it is the default.
 */
namespace ML.Ipac.Serial.Services
{
    internal enum WorkerThreadState
    {
        Stoppped,
        Running,
        ErrorInThread
    }
}
