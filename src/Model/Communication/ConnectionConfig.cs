/*
 * Keeps the address and port used to reach the player. Both values start from the
 * DefaultConnectionConfig singleton and can be reset to it at any time.
 */
using CyreLia.DepthQPlayerController.Model.Configuration;

namespace CyreLia.DepthQPlayerController.Model.Communication
{
    public class ConnectionConfig : IConnectionConfig
    {
        /// <summary>
        /// Variable IPAddress backup
        /// </summary>
        private string iPAddress;

        /// <summary>
        /// Variable port backup
        /// </summary>
        private int port;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ConnectionConfig()
        {
            // The constructor calls RestoreDefault, so a new object never holds a null address or
            // port zero; it holds the default values.
            this.RestoreDefault();
        }

        #region IConnectionConfig Members

        /// <summary>
        /// Property IPAddress get / set method
        /// </summary>
        public string IPAddress
        {
            get
            {
                return this.iPAddress;
            }
            set
            {
                // A null address is ignored, so the previous value stays.
                if (value != null)
                {
                    this.iPAddress = value;
                }
            }
        }

        /// <summary>
        /// Property port get / set method
        /// </summary>
        public int Port
        {
            get
            {
                return this.port;
            }
            set
            {
                // The port is stored without range checks.
                this.port = value;
            }
        }
        #endregion

        #region IConfig Members

        public void RestoreDefault()
        {
            // Copies the values from the singleton rather than sharing it, so later changes
            // through these setters do not affect the defaults.
            this.iPAddress = DefaultConnectionConfig.Instance.IPAddress;
            this.port = DefaultConnectionConfig.Instance.Port;
        }
        #endregion
    }
}
