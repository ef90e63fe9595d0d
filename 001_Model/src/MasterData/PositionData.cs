using ProtoBuf;

/// <summary>
/// 位置(x, y)ごとにデータを持ちます.
/// </summary>
[ProtoContract]
public class PositionData<T>
{
    /// <summary>横幅.</summary>
    [ProtoMember(1)]
    public int Width
    {
        get;
        private set;
    }

    /// <summary>高さ.</summary>
    [ProtoMember(2)]
    public int Height
    {
        get;
        private set;
    }

    /// <summary>データ. 横一列ずつ並べます.</summary>
    [ProtoMember(3)]
    private T[] m_data;

    /// <summary>
    /// デフォルトコンストラクタ.
    /// </summary>
    public PositionData()
    {
    }

    /// <summary>
    /// サイズを指定して初期化するコンストラクタ.
    /// </summary>
    /// <param name="w">横幅.</param>
    /// <param name="h">高さ.</param>
    public PositionData(int w, int h)
    {
        Width = w;
        Height = h;
        m_data = new T[w * h];
    }

    /// <summary>データを取得します.</summary>
    public T GetData(int x, int y)
    {
        return m_data[x + y * Width];
    }

    /// <summary>データを設定します.</summary>
    public void SetData(int x, int y, T value)
    {
        m_data[x + y * Width] = value;
    }
}
