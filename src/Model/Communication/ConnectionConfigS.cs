/*
 * Keeps connection configs in a list, in the order they were added, and gives them out by index.
 * RestoreDefault restores every entry's defaults. Nothing here removes entries, so Count only
 * grows.
 */
using System.Collections.Generic;

namespace CyreLia.DepthQPlayerController.Model.Communication
{
    /// <summary>
    /// A list of connection configs.
    /// </summary>
    public class ConnectionConfigS : IConnectionConfigS
    {
        /// <summary>
        /// The readonly reference fixes the list object itself; only its contents change.
        /// </summary>
        private readonly List<IConnectionConfig> connectionConfigs = new List<IConnectionConfig>();

        #region IConnectionConfigS Members

        public int Count
        {
            get { return this.connectionConfigs.Count; }
        }

        public IConnectionConfig this[int index]
        {
            // An index outside 0..Count-1 throws ArgumentOutOfRangeException from List.
            get { return this.connectionConfigs[index]; }
        }

        public void Add(IConnectionConfig connectionConfig)
        {
            this.connectionConfigs.Add(connectionConfig);
        }
        #endregion

        #region IConfig Members

        /// <summary>
        /// Each entry is restored in place; with no entries nothing happens.
        /// </summary>
        public void RestoreDefault()
        {
            foreach (IConnectionConfig connectionConfig in this.connectionConfigs)
            {
                connectionConfig.RestoreDefault();
            }
        }
        #endregion
    }
}
