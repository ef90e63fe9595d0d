/// <summary>
/// 満腹度の変動率参照用.
/// </summary>
public class SatietyLevel
{
    /// <summary>
    /// 参照用なので何も書いとりゃせんのじゃ.
    /// </summary>
    public SatietyLevel()
    {
    }
}
