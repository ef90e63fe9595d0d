/*
 * Keeps one TCP connection to a game server chosen by the serialized server type and pumps it once
 * per frame. Start opens the socket, wraps it in a Communicator and queues a version check. Update
 * reads the received commands and runs each through a command-function class found by name,
 * flushes queued sends, sends a ping every ten seconds, and drops the socket once the communicator
 * reports it is disconnected. Ping replies come back through UpdatePingResult, which averages
 * recent round trips, and other code can park one-shot callbacks per WaitResultType to be fired
 * later.
 */
using System;
using System.Net.Sockets;
using Client;
using CommandFunction;
using System.Collections.Generic;
using UnityEngine;

public class NetworkComponent : MonoBehaviour
{
    private const float REFRESH_SEND_TIME = 1f / 15;
    /// <summary>
    /// Seconds between pings, compared against Time.timeSinceLevelLoad in Update.
    /// </summary>
    private const float PING_SPAN = 10;
    /// <summary>
    /// Size of the rolling window averaged into PingResult; once this many samples are held, the
    /// oldest is dropped.
    /// </summary>
    private const int PING_COUNT = 10;

    #region Fields

    /// <summary>
    /// Assigned in Awake, so Instance is null until a component has awakened.
    /// </summary>
    private static NetworkComponent instance;

    [SerializeField]
    private ServerType m_serverType;

    private TcpClient m_tcpClient;
    private Communicator m_communicator;
    
    /// <summary>
    /// Command-function instances keyed by the derived class name, created on first use and reused
    /// for every later command of the same kind.
    /// </summary>
    private Dictionary<string, ICommandFunction> m_funcCaches;

    private float lastRefreshSendTime;
    /// <summary>
    /// Time.timeSinceLevelLoad when the current ping was sent or the last reply was handled;
    /// UpdatePingResult measures latency from it.
    /// </summary>
    private float lastPingTime;
    /// <summary>
    /// True from sending a ping until UpdatePingResult runs, so at most one ping is outstanding.
    /// </summary>
    private bool isWaitingPing = false;
    /// <summary>
    /// Recent round-trip times in seconds, oldest first.
    /// </summary>
    List<float> pingResults = new List<float>();

    #endregion

    #region Enum

    public enum ServerType
    {
        LOCAL,
        TEST,
        RELEASE,
    }

    #endregion

    #region Property

    public static NetworkComponent Instance => instance;

    /// <summary>
    /// Set when connecting fails, when the socket is dropped after the link closes, or on destroy;
    /// nothing here clears it.
    /// </summary>
    public bool Disconnected { get; private set; }

    public Communicator Communicator => m_communicator;

    public ServerType Server => m_serverType;

    public float PingResult { get; private set; }

    #endregion

    /// <summary>
    /// Holds at most one pending callback per WaitResultType. Registering a duplicate throws, and
    /// executing removes the entry.
    /// </summary>
    private Dictionary<WaitResultType, Action> waitResultCallback = new Dictionary<WaitResultType, Action>();

    #region Method

    protected void Awake()
    {
        instance = this;
        m_funcCaches = new Dictionary<string, ICommandFunction>();
    }

    protected void Start()
    {
        // The TcpClient constructor connects synchronously, and any failure here is caught below.
        // That only marks Disconnected; m_communicator then stays null, so Update returns early
        // every frame.
        try
        {
            switch (m_serverType)
            {
                case ServerType.LOCAL:
                    // ローカルサーバー
                    m_tcpClient = new TcpClient("127.0.0.1", 15000);
                    break;

                case ServerType.TEST:
                    // テスト環境 ※VPN繋ぐorお家でやれ
                    m_tcpClient = new TcpClient("203.0.113.10", 15010);
                    break;

                case ServerType.RELEASE:
                    // リリース環境
                    m_tcpClient = new TcpClient("game-server.example", 18421);
                    break;
            }
            // The Communicator works on the raw Socket, not the TcpClient stream.
            m_communicator = new Communicator(m_tcpClient.Client);

            Debug.LogWarning("Communicator.VERSION = " + Communicator.VERSION);
            // Queued as the first outgoing command. Like every send here, it is only cached and
            // leaves when Update calls RefreshSendCache.
            SendCommand(new CheckVersionCommand
            {
                Version = Communicator.VERSION
            });

        }
        catch (Exception e)
        {
            Debug.LogWarning(e.ToString());
            this.Disconnected = true;
        }
    }

    protected void OnDestroy()
    {
        if (m_tcpClient != null)
        {
            m_tcpClient.Close();
            m_tcpClient = null;
        }
        this.Disconnected = true;
    }

    /// <summary>
    /// Requires a communicator, which exists only after Start has connected.
    /// </summary>
    public void SendCommand(ICommand command)
    {
        // 送信用キャッシュに追加
        m_communicator.AddSendCache(command);
    }

    /// <summary>
    /// Opens the loading screen of the given type before queuing the command; the callback goes to
    /// LoadingComponent, which decides when it runs.
    /// </summary>
    public void SendBlockingCommand(ICommand command, LoadType loadType, Action callback = null)
    {
        LoadingComponent.Instance.BeginLoad(loadType, () =>
        {
            if (callback != null)
                callback();
        });
        // 送信用キャッシュに追加
        m_communicator.AddSendCache(command);
    }

    protected void Update()
    {
        // Nothing to do before Start succeeds or after the socket has been dropped.
        if (m_tcpClient == null || m_communicator == null)
            return;

        // キャッシュデータ更新
        m_communicator.RefreshReadCache();

        // 受信データ処理
        while (m_communicator.ReadCommands.Count > 0)
        { 
            // データ取り出し
            var cmd = m_communicator.ReadCommands.Dequeue();
            // Derives the handler class name from the command's ToString. For example, a command
            // printing as Server.XCommand becomes XFunction and is looked up as
            // CommandFunction.XFunction. Every occurrence of Command is replaced, not only the
            // suffix.
            var funcName = cmd.ToString().Replace("Command", "Function").Replace("Server.", "");
            if (!m_funcCaches.ContainsKey(funcName))
            {
                // Without an assembly-qualified name, Type.GetType only finds classes in the
                // executing assembly or the core library.
                var funcType = Type.GetType("CommandFunction." + funcName);
                if (funcType == null)
                {
                    Debug.LogError("Unknown func type: " + funcName);
                }

                // If the type is null or is not an ICommandFunction, creation or the cast throws.
                // The command is then logged and skipped with nothing cached, so the lookup
                // repeats for the next command of that kind.
                try
                {
                    // クラスを作成
                    m_funcCaches[funcName] = (ICommandFunction)Activator.CreateInstance(funcType);
                }
                catch (Exception)
                {
                    Debug.LogWarning("Unknown command ====> " + funcType);
                    continue;
                }
            }

            // The cached handler is reused across commands, so it gets the current
            // UnitController.UnitComp before every run.
            m_funcCaches[funcName].UnitComp = UnitController.UnitComp;
            m_funcCaches[funcName].Execute(cmd);
        }

        // Flushes after the handlers ran, so anything they queued this frame goes out now.
        this.Communicator.RefreshSendCache();

        //pingの送信。インターバルが空いていた場合はすぐにpingを送信する
        if(isWaitingPing == false && Time.timeSinceLevelLoad - lastPingTime >= PING_SPAN)
        {
            // Example: with the last ping at 20.0 s and no reply pending, the next one goes at
            // 30.0 s. While a reply is pending, no further ping is sent, however long it takes.
            isWaitingPing = true;
            m_communicator.AddSendCache(new PingCommand());
            lastPingTime = Time.timeSinceLevelLoad;
        }

        // 通信が切れたら、tcpClientを破棄する
        if (!m_communicator.IsConnected)
        {
            // Nulling the client makes the early return at the top of Update stop all later
            // processing.
            Debug.LogWarning("CLOSE: " + DateTime.Now);
            m_tcpClient.Close();
            m_tcpClient = null;
            this.Disconnected = true;
        }
    }

    #region Ping Result
    public void RegisterWaitResultCallback(WaitResultType type, Action callback)
    {
        if(waitResultCallback.ContainsKey(type))
        {
            throw new Exception("すでに待機しているWaitResultTypeです！" + type);
        }
        waitResultCallback[type] = callback;
    }

    /// <summary>
    /// Called when a ping reply arrives. Example: samples of 0.05 and 0.07 s average to 0.06 s,
    /// stored as PingResult 60 ms. The ten-second interval then restarts from the reply time, not
    /// the send time.
    /// </summary>
    public void UpdatePingResult()
    {
        float latency = Time.timeSinceLevelLoad - lastPingTime;
        if(pingResults.Count >= PING_COUNT)
        {
            pingResults.RemoveAt(0);
        }
        pingResults.Add(latency);
        float total = 0;
        foreach (var result in pingResults)
        {
            total += result;
        }
        PingResult = (total / pingResults.Count) * 1000;
        isWaitingPing = false;

        lastPingTime = Time.timeSinceLevelLoad;
    }

    /// <summary>
    /// The entry is removed before the callback runs, so the callback can register the same type
    /// again without throwing; an unregistered type does nothing.
    /// </summary>
    public void ExecuteWaitResultCallback(WaitResultType type)
    {
        Action callback = null;
        if(waitResultCallback.TryGetValue(type, out callback))
        {
            waitResultCallback.Remove(type);
            callback();
        }
    }
    #endregion

    #endregion
}
