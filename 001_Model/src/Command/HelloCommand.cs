/// <summary>
/// こんにちはをする時に使います.
/// </summary>
public class HelloCommand : ICommand
{
    /// <summary>
    /// こんにちは時の文章！クライアント側で使います.
    /// </summary>
    public string Text
    {
        get
        {
            return m_text;
        }
    }

    /// <summary>文章.</summary>
    private readonly string m_text = "";

    /// <summary>
    ///  シリアライズ用なのでそっとしておいて.
    /// </summary>
    public HelloCommand()
    {
    }

    /// <summary>文章つきコンストラクタ.</summary>
    public HelloCommand(string text)
    {
        m_text = text;
    }
}
