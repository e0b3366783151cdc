namespace CyreLia.DepthQPlayerController.Model.Configuration
{
    /// <summary>
    /// A version as major.release.minor.
    /// </summary>
    public interface IConfigVersion
    {
        int Major { get; }

        int Release { get; }

        int Minor { get; }
    }
}
