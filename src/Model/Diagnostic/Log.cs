/*
 * Static logging front end. Messages go to a replaceable ILog sink, which does nothing until
 * SetLog installs a sink, and are filtered by the configured diagnostic level.
 */
namespace CyreLia.DepthQPlayerController.Model.Diagnostic
{
	public class Log
	{
		private static IDiagnosticConfig diagnosticConfig;
		private static ILog log = NullLog.Instance;

		static Log()
		{
			diagnosticConfig = new DiagnosticConfig();
		}

		private Log()
		{
		}

		public static void LogMessage(int lvl, string msg)
		{
			// Level 0 turns off all logging. Otherwise, with level 2, messages at levels 1 and 2
			// are written and level 3 is dropped.
			if(diagnosticConfig.DiagnosticLevel == 0)
				return;

			if(lvl <= diagnosticConfig.DiagnosticLevel)
				log.Write(msg);
		}

		public static void Init()
		{
			log.Init();
		}

		public static void Dispose()
		{
			log.Dispose();
		}

		#region Properties

		public static IDiagnosticConfig DiagnosticConfig
		{
			get{ return diagnosticConfig; }
		}

		#endregion /Properties

		#region Methods

		public static void SetLog(ILog newLog)
		{
			// A null sink is ignored, so log is never null.
			if(newLog != null)
			    log = newLog;
		}

		public static void Pause()
		{
			log.Pause();
		}

		public static void Resume()
		{
			log.Resume();
		}

		#endregion /Methods
	}
}
