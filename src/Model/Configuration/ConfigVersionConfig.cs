namespace CyreLia.DepthQPlayerController.Model.Configuration
{
    /// <summary>
    /// Configuration version data store
    /// </summary>
    public class ConfigVersionConfig : IConfigVersionConfig
    {
        /// <summary>
        /// Used configuration version
        /// </summary>
        private IConfigVersion configVersion;

        /// <summary>
        /// Deafult constructor
        /// </summary>
        public ConfigVersionConfig()
        {
            // Starts from the default version.
            this.RestoreDefault();
        }

        #region IConfigVersionConfig Members

        /// <summary>
        /// Property ConfigVersion get / set method 
        /// </summary>
        public IConfigVersion ConfigVersion
        {
            get
            {
                return this.configVersion;
            }

            set
            {
                // Null is ignored, so ConfigVersion is never null.
                if (value != null)
                {
                    this.configVersion = value;
                }
            }
        }

        /// <summary>
        /// Restore default configuration version
        /// </summary>
        public void RestoreDefault()
        {
            this.configVersion = DefaultConfigVersion.Instance;
        }

        #endregion
    }
}
