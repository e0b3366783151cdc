using CyreLia.DepthQPlayerController.Model.Configuration;

namespace CyreLia.DepthQPlayerController.Model.Communication
{
    /// <summary>
    /// A list of connection configs; RestoreDefault restores every entry.
    /// </summary>
    public interface IConnectionConfigS : IConfig
    {
        int Count { get; }

        IConnectionConfig this[int index] { get; }

        void Add(IConnectionConfig connectionConfig);
    }
}
