/*
 * Gives a shared ILog that accepts every call and does nothing. Code can log, pause or dispose
 * without checking for a missing log.
 */
namespace CyreLia.DepthQPlayerController.Model.Diagnostic
{
    /// <summary>
    /// Null object pattern implemented as singleton ILog
    /// </summary>
    public sealed class NullLog : ILog
    {
        private static readonly NullLog singleton = new NullLog();

        private NullLog()
        {
        }

        public static NullLog Instance
        {
            get 
            {
                return NullLog.singleton;
            }
        }

        #region IDiagnostic Members

        /// <summary>
        /// The message is discarded.
        /// </summary>
        public void Write(string msg)
        {
        }

        public void Init()
        {
        }

        public void Dispose()
        {
        }

        public void Pause()
        {
        }

        public void Resume()
        {
        }
        #endregion
    }
}
