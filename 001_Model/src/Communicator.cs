/*
 * Frames commands over a socket in both directions. AddSendCache wraps each command in a
 * CommandWrapper, serializes and compresses it, puts a 4-byte length in front, and appends the
 * frame to sendCache; RefreshSendCache later flushes that buffer with asynchronous sends. Socket
 * callbacks only append raw bytes to readCache under receiveLock, and RefreshReadCache, called
 * separately, cuts whole frames out of it and queues the decoded commands in ReadCommands. Socket
 * errors, zero-length transfers and out-of-range frame sizes lead to Close, which nulls the socket
 * so IsConnected becomes false.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// サーバやクライアントで通信を行うときに使うクラスです.
/// </summary>
public class Communicator
{
    /// <summary>バージョン.</summary>
    public static int VERSION = 75;

    /// <summary>デバッグモードかどうか.</summary>
    public static bool DEBUG_MODE = true;

    /// <summary>読み込みバッファの初期サイズ、1コマンドの最大サイズ.</summary>
    private const int MAX_READ_BUFFER = 1024 * 100;

    /// <summary>送信バッファの初期サイズ.</summary>
    private const int MAX_SEND_BUFFER = 1024 * 100;

    /// <summary>
    /// データの読み書きに使うSocket.
    /// </summary>
    public Socket Socket
    {
        get
        {
            return m_socket;
        }
    }

    /// <summary>
    /// 読み込まれたコマンド.
    /// </summary>
    public Queue<ICommand> ReadCommands
    {
        get
        {
            return m_readCommands;
        }
    }

    /// <summary>
    /// バージョン確認が済んでいるかどうか.
    /// </summary>
    public bool IsVerified
    {
        // Set by outside code; while false, AddSendCache drops every command except
        // Client.CheckVersionCommand.
        get;
        set;
    }

    /// <summary>接続できてるかどうか.</summary>
    public bool IsConnected
    {
        get
        {
            // Close nulls m_socket, so this reports false after any Close call, whatever caused
            // it.
            return (m_socket != null && m_socket.Connected);
        }
    }
	
	/// <summary>読み書きに使うSocket.</summary>
	private Socket m_socket = null;

	/// <summary>受信したコマンドのキャッシュ.</summary>
	private Queue<ICommand> m_readCommands = null;	
	
	/// <summary>送信バッファ.</summary>
	private Queue<ICommand> m_sendCache = new Queue<ICommand>();
	
	/// <summary>受信イベント処理に使うロック.</summary>
	private DataLock receiveLock = new DataLock();
	
	/// <summary>送信イベント処理に使うロック.</summary>
	private DataLock sendLock = new DataLock();
	
	/// <summary>次に来るであろう配列のサイズ.</summary>
	private int nextBodySize = 0;
	
	/// <summary>受信バッファ.</summary>
	private byte[] readCache = new byte[MAX_READ_BUFFER];
	
	/// <summary>受信バッファサイズ.</summary>
	private int readCacheLength = 0;
	
	/// <summary>送信バッファ.</summary>
	private byte[] sendCache = new byte[MAX_SEND_BUFFER];
	
	/// <summary>送信バッファサイズ.</summary>
	private int sendCacheLength = 0;
	
	/// <summary>
	/// 指定したソケットで通信できるようにします.
	/// </summary>
	/// <param name="socket">通信に使うソケット.</param>
	public Communicator(Socket socket)
	{
		m_socket = socket;
		m_socket.NoDelay = false;

		// メンバー初期化
		m_readCommands = new Queue<ICommand>();
		m_socket.NoDelay = true;
		
		m_socket.SendBufferSize = 65536;
		m_socket.ReceiveBufferSize = 65536;

		LogService.LogWarning("m_socket.Blocking:" + m_socket.Blocking.ToString());
		LogService.Log( "Start Communicator: " + m_socket.SendBufferSize + " / " + m_socket.ReceiveBufferSize);
		// 受信を開始
		StartReceive();
	}

	~Communicator()
	{
		LogService.LogWarning("Destroy Communicator");
	}
	
	/// <summary>
	/// 受信を始めます.
	/// </summary>
	private void StartReceive()
	{		
		// Each receive gets a new 1024-byte array passed as the async state, so ReadCallback
		// copies from the array that call filled; the next receive is posted only after that copy,
		// so one receive is outstanding at a time.
		var buffer = new byte[1024];
		
		m_socket.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, ReadCallback, buffer);
	}
	
	/// <summary>
	/// 受信時のイベント.
	/// </summary>
	/// <param name="ar">AsyncCallback.</param>
	private void ReadCallback(IAsyncResult ar)
	{
		var readBytes = (byte[])(ar.AsyncState);
		
		try
		{			
			SocketError error;
			int readSize = (m_socket.EndReceive(ar, out error));
			// A zero-byte EndReceive means the peer shut down the connection, so the receive is
			// not re-armed.
			if (readSize <= 0)
			{
				LogService.LogWarning("CLOSE? HEADER:" + m_socket.RemoteEndPoint + " ERR:" + error);
				Close();
				return;
			}

			receiveLock.ProcessWriter(() =>
			{
				// Grows readCache if pending plus new bytes overflow it, e.g. 102000 pending plus
				// 1024 read needs 103024, more than 102400, so it doubles to 204800.
				Reserve(ref readCache, readCacheLength + readSize);
    			Buffer.BlockCopy(readBytes, 0, readCache, readCacheLength, readSize);
    			readCacheLength += readSize;
			});
			
			StartReceive();
		}
		catch (Exception ex)
		{
			LogService.LogWarning("Close: " + ex.ToString());
			Close();
		}
	}

	/// <summary>バッファが指定の長さに足りなければ広げます.</summary>
	private static void Reserve(ref byte[] buffer, int length)
	{
		if (length > buffer.Length)
		{
			// At least doubles so repeated appends rarely resize; a request larger than double,
			// e.g. 102400 to 300000, gets exactly the requested length.
			Array.Resize(ref buffer, Math.Max(buffer.Length * 2, length));
		}
	}

	/// <summary>
	/// 受信バッファを整理して公開できる状態にします.
	/// </summary>
	public void RefreshReadCache()
	{
		int executeCount = 0;
		
		if (readCacheLength <= 0)
		{
			return;
		}
		
		receiveLock.ProcessWriter(() =>
		{			
			while (readCacheLength > 0)
			{
				// 次のサイズが0なら
				if (nextBodySize == 0)
				{
					// サイズ情報がすでに来ているか
					if (readCacheLength >= 4)
					{
						// サイズ情報を取得
						var head = new byte[4];
						Buffer.BlockCopy(readCache, 0, head, 0, head.Length);
						// The header is the body length in the machine's byte order, matching
						// BitConverter.GetBytes in AddSendCache; nextBodySize keeps it across
						// calls until the whole body has arrived.
						nextBodySize = BitConverter.ToInt32(head, 0);

						// キャッシュを詰める
						Buffer.BlockCopy(readCache, head.Length, readCache, 0, readCacheLength - head.Length);
						// Shifts the remaining bytes to the front so the next read always starts
						// at index 0.
						readCacheLength -= head.Length;

						// ありえないサイズなら続きを読めないので接続を閉じる
						if (nextBodySize < 0 || nextBodySize > MAX_READ_BUFFER)
						{
							// A negative length or one above 102400 gives no way to find the next
							// frame, so the connection is closed and all buffered input is
							// discarded.
							Close();
							readCacheLength = 0;
							nextBodySize = 0;
							break;
						}
					}
					else
					{
						break;
					}
				}
				
				// 次のサイズが0じゃないなら
				if (nextBodySize != 0)
				{
					// サイズに達しているか
					if (readCacheLength >= nextBodySize)
					{
						// 達しているならコマンドに変換に送る
						var buffer = new byte[nextBodySize];
						Buffer.BlockCopy(readCache, 0, buffer, 0, buffer.Length);			
						
						// 解凍して本体取得
						var command = CompressUtils.ConvertByteDecompress(buffer);							
						// Reverses AddSendCache: decompress, deserialize the wrapper, keep only
						// the inner command.
						ICommand com = SerializeUtils.Deserialize<CommandWrapper>(command).Command;
					
						// キューに入れて
						m_readCommands.Enqueue(com);

						// キャッシュを詰める
						Buffer.BlockCopy(readCache, nextBodySize, readCache, 0, readCacheLength - nextBodySize);
						readCacheLength -= nextBodySize;
						
						// 一周しちゃったら次のコマンドに備えてサイズを0でリセットしてあげる
						nextBodySize = 0;
					}
					else
					{
						// 足りない場合は次の配列を待つ
						break;
					}
				}
				
				executeCount++;
				// With a threshold of 1 the loop stops after its first pass, so each call decodes
				// at most one command; the method must be called repeatedly to drain several
				// buffered frames.
				if (executeCount >= 1)
				{
					break;
				}
			}
		});
	}
	

	/// <summary>送信キャッシュにコマンドを追加します.</summary>
	public void AddSendCache(ICommand command)
	{
		// Commands added while disconnected are discarded, not buffered.
		if (!IsConnected)
		{
			return;
		}

		if (!IsVerified)
		{
			if (!(command is Client.CheckVersionCommand))
			{
				return;
			}
		}
		
		sendLock.ProcessWriter(() =>
		{
			try
			{
				// 送信する情報のサイズを最初にヘッダーに配置して、その後に情報本体を配置する
				byte[] allBytes = null;
									
				byte[] bodyBytes = SerializeUtils.Serialize(new CommandWrapper(command));
				
				// 圧縮する
				bodyBytes = CompressUtils.ConvertByteCompress(bodyBytes);
				
				// サイズ情報を先頭に詰める
				var bodySize = BitConverter.GetBytes(bodyBytes.Length);
				// A frame is the 4-byte length followed by the compressed body, so a 300-byte body
				// yields a 304-byte frame.
				allBytes = new byte[sizeof(int) + bodyBytes.Length];
				bodySize.CopyTo(allBytes, 0);
				bodyBytes.CopyTo(allBytes, sizeof(int));
				
				// 送信キャッシュに積む
				Reserve(ref sendCache, sendCacheLength + allBytes.Length);
				Buffer.BlockCopy(allBytes, 0, sendCache, sendCacheLength, allBytes.Length);
				sendCacheLength += allBytes.Length;				
			}
			catch (Exception ex)
			{
				LogService.LogWarning(ex.ToString());					
				Close();
			}
		});
	}

	/// <summary>
	/// キャッシュしているコマンドを全部送る.
	/// </summary>
	public void RefreshSendCache()
	{
		sendLock.ProcessWriter(() =>
		{
			if (sendCacheLength > 0)
			{
				try
				{
					// 特定のサイズずつ送る
					int offset = 0;
					// Sends in slices of at most 2048 bytes, e.g. 5000 buffered bytes go out as
					// 2048, 2048 and 904, each copied into its own array so sendCache can be
					// reused afterwards.
					while (offset < sendCacheLength)
					{
						// 残り
						int availableSize = Math.Min(sendCacheLength - offset, 2048);						
						byte[] sendingBytes = new byte[availableSize];
						
						Buffer.BlockCopy(sendCache, offset, sendingBytes, 0, availableSize);
						
						// byte配列を送信
						m_socket.BeginSend(sendingBytes, 0, sendingBytes.Length, SocketFlags.None, new AsyncCallback(SendCallback), m_socket);
						offset += availableSize;
					}
					
					// The buffer is treated as empty once all sends are issued, not when they
					// complete; completion is checked only in SendCallback.
					sendCacheLength = 0;
				}
				catch (Exception ex)
				{
					LogService.LogWarning(ex.ToString());	
					Close();
				}
			}
		});
	}
	
	/// <summary>送信時のイベント処理.</summary>
	private void SendCallback(IAsyncResult ar)
	{
		// Takes the socket from the async state instead of m_socket, which Close may already have
		// nulled.
		var socket = (Socket)ar.AsyncState;
		
		try
		{
			int sentBytes = socket.EndSend(ar);
			if (sentBytes <= 0)
			{
				Close();
			}
		}
		catch (Exception ex)
		{
			LogService.Log(ex.ToString());
			Close();
		}
	}
	
	/// <summary>接続を閉じます.</summary>
	public void Close()
	{
		if (m_socket != null)
		{
			try
			{
				m_socket.Disconnect(false);
				m_socket.Close();
			}
			catch (Exception)
			{
				// ソケットが接続前に使われた場合の例外を落とす
			}
			
			m_socket = null;
		}
	}
}
