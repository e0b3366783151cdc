/*
 * Supplies fixed default connection values through one shared instance.
 * ConnectionConfig.RestoreDefault reads it.
 */
namespace CyreLia.DepthQPlayerController.Model.Communication
{
    /// <summary>
    /// Default connection configs. Used with singleton design pattern
    /// </summary>
    public sealed class DefaultConnectionConfig : IConnectionConfig
    {
        private static readonly DefaultConnectionConfig singleton = new DefaultConnectionConfig();

        private DefaultConnectionConfig()
        {
        }

        public static DefaultConnectionConfig Instance
        {
            get 
            {
                return DefaultConnectionConfig.singleton;
            }
        }

        #region IConnectionConfig Members

        public string IPAddress
        {
            get
            {
                // The local loopback address, so by default the player is looked for on the same
                // machine.
                return "127.0.0.1";
            }

            // The setters discard the value, so the defaults cannot be changed through the
            // IConnectionConfig interface.
            set
            {
            }
        }

        public int Port
        {
            get
            {
                return 10011;
            }

            set
            {
            }
        }
        #endregion

        #region IConfiguration Members

        /// <summary>
        /// There is nothing to restore, because the values are constants.
        /// </summary>
        public void RestoreDefault()
        {
        }
        #endregion
    }
}
