/*
 * Holds a current value and its maximum, serialized with protobuf-net; both change only through
 * its methods. Add and SetMax clamp to the maximum and Subtract clamps at zero, while SetValue,
 * Initialize and the constructors store values as given.
 */
using ProtoBuf;

/// <summary>
/// ステータスの最大値現在値.
/// </summary>
[ProtoContract]
public class Status
{
    /// <summary>値.</summary>
    [ProtoMember(1)]
    public int Value
    {
        get;
        private set;
    }
    
    /// <summary>上限値.</summary>
    [ProtoMember(2)]
    public int Max
    {
        get;
        private set;
    }

    /// <summary>
    /// デフォルトコンストラクタ.
    /// </summary>
    public Status()
    {
    }
    
    /// <summary>
    /// 最大値指定コンストラクタ.
    /// </summary>
    /// <param name="max">最大値.</param>
    public Status(int max) : this(max, max)
    {
    }
    
    /// <summary>
    /// 全格納コンストラクタ.
    /// </summary>
    /// <param name="value">値.</param>
    /// <param name="max">最大値.</param>
    public Status(int value, int max)
    {
        Value = value;
        Max = max;
    }

    /// <summary>初期化.</summary>
    public void Initialize(int max)
    {
        Initialize(max, max);
    }
    
    /// <summary>値と最大値を指定して初期化.</summary>
    public void Initialize(int value, int max)
    {
        Value = value;
        Max = max;
    }

    /// <summary>0にします.</summary>
    public void Clear()
    {
        Value = 0;
    }
    
    /// <summary>値を増やします. 最大値を超える場合は最大値になります.</summary>
    /// <param name="value">増やす値.</param>
    public void Add(int value)
    {
        // Value 90, Max 100, Add(30) gives Min(100, 120) = 100.
        Value = System.Math.Min(Max, Value + value);
    }

    /// <summary>値を減らします. 0未満にはなりません.</summary>
    public void Subtract(int value)
    {
        // Value 10, Subtract(25) gives Max(0, -15) = 0.
        Value = System.Math.Max(0, Value - value);
    }

    /// <summary>強制的に状態を最大にするのだ.</summary>
    public void ForceMax()
    {
        Value = Max;
    }

    /// <summary>値を変更するよ...</summary>
    public void SetValue(int value)
    {
        Value = value;
    }

    /// <summary>最大値を変更します. 値は最大値以下に抑えます.</summary>
    public void SetMax(int max)
    {
        Max = max;
        // Lowering Max pulls Value down, e.g. Value 80 with SetMax(50) becomes 50; raising Max
        // leaves Value where it was.
        Value = System.Math.Min(Value, Max);
    }
}
