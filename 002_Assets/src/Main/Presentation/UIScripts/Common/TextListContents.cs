/*
 * Shows a fixed, non-scrolling list in a top-left window. OnCreate instantiates count element
 * objects under the contents object and fills each one through refreshCallback with its index. A
 * selection passes the element index, together with this instance, to selectCallback.
 */
using UnityEngine;

namespace NewUI
{
    public class TextListContents : BaseUI
    {
        private GameObject contents;
        private readonly string title;
        private string elementPrefabPath;
        private int count;
        private System.Action<int, GameObject> refreshCallback;
        private System.Action<int, TextListContents> selectCallback;

        public TextListContents(string title, string elementPrefabPath, int count, System.Action<int, GameObject> refreshCallback, System.Action<int, TextListContents> selectCallback)
        {
            this.title = title;
            this.elementPrefabPath = elementPrefabPath;
            this.count = count;
            this.refreshCallback = refreshCallback;
            this.selectCallback = selectCallback;
        }

        protected override void OnCreate()
        {
            var window = AddWindow<NormalWindow>(this.title, Window.Position.TOP_LEFT, new NormalWindow());
            this.contents = window.CreateContents("prefabs/NewUI/Contents/TextListContents");

            var prefab = ResourceLoader.Load<GameObject>(this.elementPrefabPath);
            // Each item gets its own object, and refreshCallback runs once per item, only here.
            for (int i = 0; i < this.count; i++)
            {
                var elem = ResourceLoader.CreateObject(prefab);
                elem.transform.SetParent(this.contents.transform, false);
                this.refreshCallback(i, elem);
            }

            this.RegisterSelector(window.AddItemSelector(OnSelectItem));
        }

        private void OnSelectItem(SelectElementComponent elem)
        {
            // No offset is added because every item has its own element, so elem.Index is already
            // the item index.
            this.selectCallback(elem.Index, this);
        }

        protected override void OnReturn() {}
    }
}
