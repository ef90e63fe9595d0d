/*
 * Runs deferred work from a polling loop: callers register tasks, possibly from other threads, and
 * each LogicUpdate call runs whichever are due. New tasks wait in a locked list and move into the
 * active set at the start of the next LogicUpdate, so a task registered during a call is first
 * checked on the following one. TimeTask runs once at or after a UTC time, TimeSpanTask repeats
 * every Span for a set or unlimited number of runs, and CronTask runs once an hour at a given
 * minute and is never removed. Timing is only as fine as the rate LogicUpdate is called at.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// タスクを時間に応じて実行するスケジューラー.
/// </summary>
public class TaskScheduler
{
    /// <summary>スケジューラー.</summary>
    private HashSet<Task> m_task = null;

    /// <summary>登録待ちのタスクリスト.</summary>
    private List<Task> m_tmpTasks = null;

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    public TaskScheduler()
    {
        // m_task is touched only inside LogicUpdate; m_tmpTasks is the one collection shared with
        // RegisterTask and is always used under its own lock.
        m_task = new HashSet<Task>();
        m_tmpTasks = new List<Task>();
    }

    /// <summary>
    /// 実行します.
    /// </summary>
    public void LogicUpdate()
    {
        // One timestamp per tick: TimeTask due checks and LastExecuteTime use it, though IsOver
        // reads the clock again itself.
        DateTime now = DateTime.UtcNow;

        // 削除するタスク
        HashSet<Task> removeTasks = null;

        // リストからHashSetへ
        lock (m_tmpTasks)
        {
            foreach (Task t in m_tmpTasks)
            {
                m_task.Add(t);
            }

            m_tmpTasks.Clear();
        }

        foreach (Task task in m_task)
        {
            Task cleanTask = null;

            if (task is TimeTask)
            {
                TimeTask timeTask = task as TimeTask;
                // An ExecuteTime already in the past runs on the first tick, and the task is then
                // queued for removal.
                if (timeTask.ExecuteTime <= now)
                {
                    timeTask.TaskAction();
                    cleanTask = task;
                }
            }
            
            if (task is TimeSpanTask)
            {
                TimeSpanTask spanTask = task as TimeSpanTask;
                if (spanTask.IsOver)
                {
                    // isLast tells the action this is the final run: with ExecuteCount 3, the
                    // third run sees Count 2, and 2 + 1 >= 3 is true. Unlimited tasks always get
                    // false.
                    bool isLast = (spanTask.ExecuteCount > 0) && (spanTask.Count + 1 >= spanTask.ExecuteCount);
                    spanTask.TaskAction(isLast);

                    // The next interval counts from this tick, not from the previous due time, so
                    // late LogicUpdate calls push later runs back.
                    spanTask.LastExecuteTime = now;
                    // With ExecuteCount 0 or less, Count is never advanced and the task is never
                    // removed.
                    if (spanTask.ExecuteCount > 0)
                    {
                        spanTask.Count++;
                        if (spanTask.Count >= spanTask.ExecuteCount)
                        {
                            cleanTask = task;
                        }
                    }
                }
            }                   

            if (task is CronTask)
            {
                CronTask cronTask = task as CronTask;
                bool isExecute = false;
                // Compares the UTC minute: the first tick in minute Min runs the action and sets
                // IsExecuted, later ticks in that minute skip it, and any tick in another minute
                // clears the flag for the next hour. If no tick lands in minute Min, that hour is
                // missed.
                if (now.Minute == cronTask.Min)
                {
                    if (!cronTask.IsExecuted)
                    {
                        isExecute = true;
                        cronTask.IsExecuted = true;
                    }
                }
                else
                {
                    cronTask.IsExecuted = false;
                }
                
                if (isExecute)
                {
                    cronTask.TaskAction();
                }
            }
            
            if (removeTasks == null)
            {
                removeTasks = new HashSet<Task>();
            }

            // cleanTask is null when the task did not finish; null entries match nothing when
            // removed.
            removeTasks.Add(cleanTask);
        }

        // Removal waits until after the loop because changing a HashSet while enumerating it
        // throws InvalidOperationException.
        if (removeTasks != null)
        {
            foreach (Task task in removeTasks)
            {
                m_task.Remove(task);
            }
        }
    }
    
    /// <summary>
    /// タスクを登録します.
    /// </summary>
    public void RegisterTask(Task task)
    {
        // Only queues the task; it joins the active set at the next LogicUpdate.
        lock (m_tmpTasks)
        {
            m_tmpTasks.Add(task);
        }
    }

    /// <summary>
    /// タスクを削除します(何もしません).
    /// </summary>
    public void RemoveTask(Task task)
    {
    }

    /// <summary>
    /// タスクの基底クラス.
    /// </summary>
    public abstract class Task
    {
    }

    /// <summary>
    /// 時刻指定するタスク.
    /// </summary>
    public class TimeTask : Task
    {
        /// <summary>タスクアクション(終わった後は消滅する).</summary>
        public Action TaskAction
        {
            get;
            set;
        }

        /// <summary>実行する時刻.</summary>
        public DateTime ExecuteTime
        {
            get;
            set;
        }
    }

    /// <summary>
    /// 一定間隔で実行するタスク.
    /// </summary>
    public class TimeSpanTask : Task
    {
        /// <summary>タスクアクション(引数は最後の実行かどうか).</summary>
        public Action<bool> TaskAction
        {
            get;
            set;
        }

        /// <summary>前にした時刻.</summary>
        public DateTime LastExecuteTime
        {
            get;
            set;
        }
        
        /// <summary>間隔.</summary>
        public TimeSpan Span
        {
            get;
            set;
        }

        /// <summary>実行する回数(0以下なら無制限).</summary>
        public int ExecuteCount
        {
            get;
            set;
        }

        /// <summary>動いた回数.</summary>
        public int Count
        {
            get;
            set;
        }

        /// <summary>もう間隔は終わったか.</summary>
        public bool IsOver
        {
            // Reads the current UTC time on each call rather than the tick's timestamp.
            get
            {
                // 今の時間から前回実行時間を引いて、間隔以上か
                return (DateTime.UtcNow - LastExecuteTime >= Span);
            }
        }
        
        /// <summary>
        /// デフォルトコンストラクタ.
        /// </summary>
        public TimeSpanTask()
        {
            ExecuteCount = 0;
            Count = 0;
            // The first run therefore comes one Span after construction, not immediately.
            LastExecuteTime = DateTime.UtcNow;
        }
    }

    /// <summary>
    /// 1時間おきに指定した処理を実行するタスク.
    /// </summary>
    public class CronTask : Task
    {
        /// <summary>タスクアクション(終わった後は消滅しない).</summary>
        public Action TaskAction
        {
            get;
            set;
        }
        
        /// <summary>分設定.</summary>
        public int Min
        {
            get;
            set;
        }

        /// <summary>既に実行されているかどうか.</summary>
        public bool IsExecuted
        {
            get;
            set;
        }
    }
}
