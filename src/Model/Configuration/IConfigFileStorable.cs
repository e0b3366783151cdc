namespace CyreLia.DepthQPlayerController.Model.Configuration
{
    /// <summary>
    /// A configuration kept in a file.
    /// </summary>
    public interface IConfigFileStorable : IConfig
    {
        void Save(string fileName);

        void Load(string fileName);
    }
}
