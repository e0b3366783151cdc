namespace CyreLia.DepthQPlayerController.Model.Configuration
{
    /// <summary>
    /// Holds the version of the program that wrote the configuration.
    /// </summary>
    public interface IConfigVersionConfig : IConfig
    {
        IConfigVersion ConfigVersion { get; set; }
    }
}
