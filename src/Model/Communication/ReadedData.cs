namespace CyreLia.DepthQPlayerController.Model.Communication
{
    /// <summary>
    /// Struct for holding received  data data in communication
    /// </summary>
    public struct ReadedData
    {
        /// <summary>
        /// Value type: assigning or passing it copies both fields, so changes to a copy do not
        /// affect the original.
        /// </summary>
        private ReadPhase readPhase;

        /// <summary>
        /// Get readed message text
        /// </summary>
        private string msgText;

        #region Accessor methods

        /// <summary>
        /// Get or set read phase
        /// </summary>
        public ReadPhase ReadPhase
        {
            get { return this.readPhase; }
            set { this.readPhase = value; }
        }

        /// <summary>
        /// Get received text
        /// </summary>
        public string MsgText
        {
            get { return this.msgText; }
            set { this.msgText = value; }
        }
        #endregion
    }
}
