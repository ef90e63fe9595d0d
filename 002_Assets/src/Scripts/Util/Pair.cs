/// <summary>
/// 2つの値の組.
/// </summary>
public class Pair<T1, T2>
{
    /// <summary>1つ目.</summary>
    public T1 t1;

    /// <summary>2つ目.</summary>
    public T2 t2;

    /// <summary>
    /// デフォルトコンストラクタ.
    /// </summary>
    public Pair()
    {
    }

    /// <summary>
    /// 値を指定するコンストラクタ.
    /// </summary>
    public Pair(T1 t1, T2 t2)
    {
        this.t1 = t1;
        this.t2 = t2;
    }
}
