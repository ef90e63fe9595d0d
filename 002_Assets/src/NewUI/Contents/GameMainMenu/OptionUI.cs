/*
 * Volume settings screen: the highlighted row picks master, BGM or SE volume, and left or right
 * changes it by 5 percent. OnUpdate runs through the window's update callback. It reads the keys,
 * applies the change through SoundManager and calls Refresh, which shows each volume as a whole
 * percentage.
 */
using UnityEngine.UI;

namespace NewUI
{
    public class OptionUI : BaseUI
    {
        private NormalWindow selectWindow;
        private NormalWindow detailsWindow;
        protected override void OnCreate()
        {
            selectWindow = AddWindow(
                "オプション",
                Window.Position.TOP_LEFT,
                new NormalWindow());

            selectWindow.CreateContents("prefabs/NewUI/Contents/GameMainMenu/OptionContents");

            RegisterSelector(
                selectWindow.AddItemSelector(OnSelect));

            selectWindow.WindowComponent.RegisterUpdateCallback(OnUpdate);
            // Fills the labels at creation; later changes are redrawn from OnUpdate.
            Refresh();
        }

        void OnSelect(SelectElementComponent selectElem)
        {
        }

        void Refresh()
        {
            // Volumes are fractions shown as truncated percentages, so 0.755 shows 75.
            selectWindow.Contents.GetComponentInNamedChild<Text>("MasterVolumeText", false).text = "" + (int)(SoundManager.Instance.MasterVolume * 100);
            selectWindow.Contents.GetComponentInNamedChild<Text>("BGMVolumeText", false).text = "" + (int)(SoundManager.Instance.BGMVolume * 100);
            selectWindow.Contents.GetComponentInNamedChild<Text>("SEVolumeText", false).text = "" + (int)(SoundManager.Instance.SEVolume * 100);
        }

        protected override void OnReturn()
        {

        }

        void OnUpdate()
        {
            float change = 0;
            // Right is checked first, so it wins when both keys register at once.
            if (KeyManager.Instance.IsPressedOnce(KeyConfig.RIGHT))
            {
                change += 1;
            }
            else if (KeyManager.Instance.IsPressedOnce(KeyConfig.LEFT))
            {
                change -= 1;
            }

            if (change != 0)
            {
                // Element Ids 1, 2 and 3 pick master, BGM and SE; any other Id changes nothing but
                // still refreshes the labels.
                switch (selector.Current.Id)
                {
                    case (1):
                        // change * 5 / 100 is ±0.05 per press, so one right press adds 0.05 to the
                        // volume.
                        SoundManager.Instance.ChangeMasterVolume(change * 5 / 100);
                        break;
                    case (2):
                        SoundManager.Instance.ChangeBGMVolume(change * 5 / 100);
                        break;
                    case (3):
                        SoundManager.Instance.ChangeSEVolume(change * 5 / 100);
                        break;
                }
                Refresh();
            }
        }
    }
}
