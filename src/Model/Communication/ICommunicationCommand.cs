namespace CyreLia.DepthQPlayerController.Model.Communication
{
    /// <summary>
    /// A request to the communication module.
    /// </summary>
    public interface ICommunicationCommand
    {
        CommunicationCommandType CommandType { get; }

        string IP { get; }

        int Port { get; }

        ToPlayerCommand PlayerCommand { get; }

        string[] Param { get; }
    }
}
