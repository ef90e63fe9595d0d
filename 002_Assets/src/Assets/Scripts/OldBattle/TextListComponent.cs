/// <summary>
/// string型のSelectListComponent
/// </summary>
public class TextListComponent : SelectListComponent<string, SelectTextComponent>
{
    /// <summary>
    /// prefab読み込みパスの初期値
    /// </summary>
    protected override string DefaultElementPrefabPath
    {
        get
        {
            return "Prefabs/UI/Battle/TextListElement";
        }
    }

    /// <summary>
    /// 生成時
    /// </summary>
    /// <param name="elemComp">elemから生成したコンポーネント</param>
    /// <param name="elem">アイテム</param>
    protected override void OnCreatedElement(SelectTextComponent elemComp, string elem)
    {
        elemComp.UpdateView(elem);
    }
}
