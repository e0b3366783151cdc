/*
 * Holds an immutable request for the communication layer: a request type, a target address and
 * port, a player command, and its string parameters. Every value is fixed in the constructor and
 * exposed only through getters.
 */
namespace CyreLia.DepthQPlayerController.Model.Communication
{
    public class CommunicationCommand : ICommunicationCommand
    {
        readonly CommunicationCommandType commandType;
        readonly string iP;
        readonly int port;
        readonly ToPlayerCommand playerCommand;
        readonly string[] param;

        public CommunicationCommand(CommunicationCommandType commandType, string iP, int port, ToPlayerCommand playerCommand, string[] param)
        {
            this.commandType = commandType;
            this.iP = iP;
            this.port = port;
            this.playerCommand = playerCommand;
            this.param = param;
        }

        /// <summary>
        /// Used for player commands without parameters. It passes an empty array, so Param is not
        /// null for these commands.
        /// </summary>
        public CommunicationCommand(CommunicationCommandType commandType, string iP, int port, ToPlayerCommand playerCommand)
            : this(commandType, iP, port, playerCommand, new string[0])
        { 
        }

        public CommunicationCommandType CommandType
        {
            get { return this.commandType; }
        }

        public string IP
        {
            get { return this.iP; }
        }

        public int Port
        {
            get { return this.port; }
        }

        public ToPlayerCommand PlayerCommand
        {
            get { return this.playerCommand; }
        }

        public string[] Param
        {
            get { return this.param; }
        }
    }
}
