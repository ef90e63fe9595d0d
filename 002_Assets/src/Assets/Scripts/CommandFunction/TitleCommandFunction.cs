/// <summary>
/// タイトルで使う関数の基底. 状態では絞りません.
/// </summary>
/// <typeparam name="T">処理するコマンド.</typeparam>
public abstract class TitleCommandFunction<T> : CommandFunction<T> where T : ICommand
{
}
