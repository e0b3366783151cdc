namespace CyreLia.DepthQPlayerController.Model.Diagnostic
{
    using CyreLia.DepthQPlayerController.Model.Configuration;

    public interface IDiagnosticConfig : IConfig
    {
        /// <summary>
        /// If greater null => debug generated (diagnostic output)
        /// </summary>
        int DiagnosticLevel { get; set; }
    }
}
