/*
 * Gives one shared diagnostic config whose level is always 0. It ignores both writes and
 * RestoreDefault.
 */
namespace CyreLia.DepthQPlayerController.Model.Diagnostic
{
    /// <summary>
    /// Default diagnostic config. Used with singleton design pattern
    /// </summary>
    public sealed class DefaultDiagnosticConfig : IDiagnosticConfig
    {
        /// <summary>
        /// Created once when the type is initialised; the private constructor stops any other
        /// instance.
        /// </summary>
        private static readonly DefaultDiagnosticConfig singleton = new DefaultDiagnosticConfig();

        private DefaultDiagnosticConfig()
        {
        }

        public static DefaultDiagnosticConfig Instance
        {
            get
            {
                return DefaultDiagnosticConfig.singleton;
            }
        }

        #region IDiagnosticConfig Members

        public int DiagnosticLevel
        {
            get
            {
                // Logging is off by default.
                return 0;
            }

            // Writes are dropped, so the getter keeps returning 0.
            set
            {
            }
        }
        #endregion

        #region IConfiguration Members

        /// <summary>
        /// Nothing to restore, as the values are fixed.
        /// </summary>
        public void RestoreDefault()
        {
        }
        #endregion
    }
}
