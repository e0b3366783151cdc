using CyreLia.DepthQPlayerController.Model.Configuration;

namespace CyreLia.DepthQPlayerController.Model.Communication
{
    /// <summary>
    /// Where the player listens: its address and port.
    /// </summary>
    public interface IConnectionConfig : IConfig
    {
        string IPAddress { get; set; }

        int Port { get; set; }
    }
}
