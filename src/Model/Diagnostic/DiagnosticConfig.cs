/*
 * Holds the diagnostic level that controls how much debug output is produced. It is clamped to the
 * range 0 to MaxDiagnosticLvl and starts from DefaultDiagnosticConfig.
 */
namespace CyreLia.DepthQPlayerController.Model.Diagnostic
{
    using CyreLia.DepthQPlayerController.Model.Configuration;

    public class DiagnosticConfig : IDiagnosticConfig
    {
        /// <summary>
        /// Diagnostic level, if greater null => debug generated
        /// </summary>
        private int diagnosticLevel;
        /// <summary>
        /// The upper bound the setter clamps to.
        /// </summary>
        public static readonly int MaxDiagnosticLvl = 6;

        public DiagnosticConfig()
        {
            this.RestoreDefault();
        }

        #region IDiagnosticConfig Members

        /// <summary>
        /// If greater null => debug generated (diagnostic output)
        /// </summary>
        public int DiagnosticLevel
        {
            get
            {
                return this.diagnosticLevel;
            }

            set
            {
                // Values outside the range are clamped rather than rejected. For example, 9
                // becomes 6 and -2 becomes 0.
                if (value < 0)
                {
                    value = 0;
                }

                if (value > MaxDiagnosticLvl)
                {
                    value = MaxDiagnosticLvl;
                }

                this.diagnosticLevel = value;
                // Logs the value after clamping, so the log shows the level actually stored.
                Log.LogMessage(1, "  DiagnosticLevel = " + value);
            }
        }
        #endregion

        #region IConfiguration Members

        public void RestoreDefault()
        {
            // Writes the field directly, so a restore is neither clamped nor logged.
            this.diagnosticLevel = DefaultDiagnosticConfig.Instance.DiagnosticLevel;
        }
        #endregion
    }
}
