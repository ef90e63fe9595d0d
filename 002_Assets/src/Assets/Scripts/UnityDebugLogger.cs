/*
 * Sends ILogger messages to Unity's console at the matching level: info, warning or error; no
 * stack trace is produced.
 */
using UnityEngine;

public class UnityDebugLogger : ILogger
{
    public void Log(string message)
    {
        Debug.Log(message);
    }

    public void LogWarning(string message)
    {
        Debug.LogWarning(message);
    }

    public void LogError(string message)
    {
        Debug.LogError(message);
    }

    public string GetStackTrace()
    {
        return "";
    }
}
