/*
 * Holds a version as three integers fixed at construction; the getters only return them, so an
 * instance never changes after it is made.
 */
namespace CyreLia.DepthQPlayerController.Model.Configuration
{
    /// <summary>
    /// Read-only version major.release.minor.
    /// </summary>
    public class ConfigVersion : IConfigVersion
    {
        private readonly int major;
        private readonly int release;
        private readonly int minor;

        /// <summary>
        /// Values are stored as given, with no range check, so negative numbers are kept too.
        /// </summary>
        public ConfigVersion(int major, int release, int minor)
        {
            this.major = major;
            this.release = release;
            this.minor = minor;
        }

        #region IConfigVersion Members

        public int Major
        {
            get { return this.major; }
        }

        public int Release
        {
            get { return this.release; }
        }

        public int Minor
        {
            get { return this.minor; }
        }

        #endregion
    }
}
