/*
 * A single shared list of game log messages with their types; AddLog appends each message and then
 * passes it to every registered add observer.
 */
using System.Collections.Generic;

public class GameLog
{
    public static GameLog Instance { get { return instance; } }

    public static GameLog instance = new GameLog();

    private List<Pair<string, GameLogType>> logs = new List<Pair<string, GameLogType>>();
    /// <summary>
    /// Starting from an empty lambda keeps AddLog from invoking a null delegate when no observer
    /// has registered.
    /// </summary>
    private System.Action<Pair<string, GameLogType>> addObservers = (Pair<string, GameLogType> a) => { };

    private GameLog() { }

    public void AddLog(string message, GameLogType logType)
    {
        var logData = new Pair<string, GameLogType>(message, logType);
        logs.Add(logData);
        addObservers(logData);
    }

    public Pair<string, GameLogType> Get(int index)
    {
        // Any out-of-range index, negative ones included, returns null rather than throwing.
        if (index >= 0 && logs.Count > index)
            return logs[index];
        return null;
    }

    public List<Pair<string, GameLogType>> GetAll()
    {
        // Returns the live list, so messages added later by AddLog show up in it.
        return logs;
    }

    public void RegisterAddObservers(System.Action<Pair<string, GameLogType>> addObservers)
    {
        this.addObservers += addObservers;
    }

    public void UnregisterAddObservers(System.Action<Pair<string, GameLogType>> addObservers)
    {
        this.addObservers -= addObservers;
    }
}
