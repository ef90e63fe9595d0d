using UnityEngine;
using UnityEngine.StandIn;

/// <summary>
/// ゲームの開始. シーンにあった物(マネージャー、キャンバス、カメラ)を Resources/Scene から作り、フレームを回します.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        CreateScene();
        Host.Run();
    }

    /// <summary>
    /// シーンを作ります.
    /// </summary>
    public static GameObject CreateScene()
    {
        return Object.Instantiate(Resources.Load<GameObject>("Scene"));
    }
}
