namespace CyreLia.DepthQPlayerController.Model.Configuration
{
    /// <summary>
    /// A part of the configuration that can go back to its default values.
    /// </summary>
    public interface IConfig
    {
        void RestoreDefault();
    }
}
