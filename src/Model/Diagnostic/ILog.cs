namespace CyreLia.DepthQPlayerController.Model.Diagnostic
{
    /// <summary>
    /// Where Log writes its diagnostic messages.
    /// </summary>
    public interface ILog
    {
        void Write(string msg);

        void Init();

        void Dispose();

        void Pause();

        void Resume();
    }
}
