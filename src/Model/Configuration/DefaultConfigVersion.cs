/*
 * A single shared version of 0.0.0, used when a version string cannot be parsed or defaults are
 * restored.
 */
namespace CyreLia.DepthQPlayerController.Model.Configuration
{
	public sealed class DefaultConfigVersion : IConfigVersion
	{
		private static readonly DefaultConfigVersion singleton = new DefaultConfigVersion();

		private DefaultConfigVersion()
		{
		}

		public static DefaultConfigVersion Instance
		{
			get{ return singleton;}
		}

		public int Major
		{
			get { return 0; }
		}

		public int Release
		{
			get { return 0; }
		}

		public int Minor
		{
			get { return 0; }
		}
	}
}
