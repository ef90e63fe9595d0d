	/// <summary>
	/// Contract for three message sinks at rising severity plus a call that returns a stack trace
	/// as text.
	/// </summary>
	public interface ILogger
	{
		void Log(string msg);
		void LogWarning(string msg);
		void LogError(string msg);

		string GetStackTrace();
	}
