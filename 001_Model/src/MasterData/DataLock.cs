/*
 * Runs each write action while holding one private lock, so ProcessWriter calls on the same
 * instance never overlap.
 */
using System;

/// <summary>
/// 複数のスレッドから触るデータを守るロック.
/// </summary>
public class DataLock
{
    /// <summary>ロック対象.</summary>
    private readonly object m_lock = new object();

    /// <summary>ロックをかけた状態で書き込み処理を行います.</summary>
    /// <param name="action">処理.</param>
    public void ProcessWriter(Action action)
    {
        lock (m_lock)
        {
            // An exception from the action propagates, and the lock statement still releases the
            // lock.
            action();
        }
    }
}
