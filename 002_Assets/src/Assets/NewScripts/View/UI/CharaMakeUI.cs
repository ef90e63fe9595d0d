/*
 * Character creation screen. It builds a window from a settings prefab, keeps the player's choices
 * in a RegisterCharaData, and cycles an option each time its menu entry is chosen. Every change
 * goes through Refresh, which rewrites the result labels, reloads the body, head and face sprite
 * sheets from paths built from the choices, and tints the hair. OnUpdate animates the preview from
 * those sheets. Registering sends the data once a name is entered, and leaving needs a yes/no
 * confirmation because CANCEL is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    public class CharaMakeUI : BaseUI
    {
        public const string REGISTER_CHARA_LABEL = "キャラクター登録";

        private readonly LobbyView lobby;
        private GameObject contents;

        private RegisterCharaData registerCharaData;

        public CharaMakeUI(LobbyView lobby)
        {
            this.lobby = lobby;
            // CANCEL is ignored on this screen; item 8 with its confirmation dialog is the way
            // out.
            IsLockBack = true;
        }

        protected override void OnCreate()
        {
            RootCanvas.SetBackGroundImage(ResourceLoader.Load<Sprite>("Sprites/Background/title"));

            var window = AddWindow(REGISTER_CHARA_LABEL, Window.Position.TOP_LEFT, new NormalWindow());
            contents = window.CreateContents("prefabs/NewUI/Contents/CharaMakeSettingContents");

            RegisterSelector(window.AddItemSelector(OnSelectItem));

            registerCharaData = new RegisterCharaData();
            // currentClassIndex is still 0 here, so the first class in the lobby list is the
            // default.
            registerCharaData.ClassType = lobby.ClassTypes[currentClassIndex];
            registerCharaData.Sex = 0;
            registerCharaData.HairNumber = 0;
            registerCharaData.HairColor = 0;
            registerCharaData.FaceNumber = 0;

            // The body path uses only the lowercased class name, the head path uses the sex letter
            // and hair number, and the face path uses the face number; Refresh rebuilds the same
            // paths.
            bodySprites = Resources.LoadAll<Sprite>("Sprites/Units/Player/Body/f_" + registerCharaData.ClassType.ToString().ToLower() + "_0");
            headSprites = Resources.LoadAll<Sprite>("Sprites/Units/Player/Head/" + (registerCharaData.Sex == 0 ? "m" : "f") + "_head_" + registerCharaData.HairNumber);
            faceSprites = Resources.LoadAll<Sprite>("Sprites/Units/Player/Face/face_" + registerCharaData.FaceNumber);

            // Children are looked up by name, so the prefab must contain objects with exactly
            // these names.
            nameInput = contents.GetComponentInNamedChild<InputField>("NameInput");
            nameInput.onEndEdit.AddListener(OnEndNameInput);

            faceImage = contents.GetComponentInNamedChild<Image>("FaceImage");
            hairImage = contents.GetComponentInNamedChild<Image>("HairImage");
            bodyImage = contents.GetComponentInNamedChild<Image>("BodyImage");

            classResultText   = contents.GetComponentInNamedChild<Text>("ClassResult");
            sexResultText     = contents.GetComponentInNamedChild<Text>("SexResult");
            hairResultText    = contents.GetComponentInNamedChild<Text>("HairResult");
            hairColorResultText = contents.GetComponentInNamedChild<Text>("HairColorResult");
            faceColorResultText = contents.GetComponentInNamedChild<Text>("FaceColorResult");
            selectClassNameText = contents.GetComponentInNamedChild<Text>("SelectClassName");
            selectClassCommentText = contents.GetComponentInNamedChild<Text>("SelectClassDetails");

            // Refresh needs the images and texts found above, so it must run last.
            Refresh();
        }

        /// <summary>
        /// imageIndex picks the pose, 0 to 2, shared by all three sheets; lastUpdateTime records
        /// when the pose last advanced.
        /// </summary>
        private int imageIndex;
        private float lastUpdateTime;

        protected override void OnUpdate()
        {
            base.OnUpdate();

            // Toggles between 0 and 1 every half second: Time.time 1.3 gives 2.6, so 0; Time.time
            // 1.6 gives 3.2, so 1.
            int bodyAnimCounter = (int)(Time.time * 2) % 2;

            // The body sheet holds two frames per pose, so pose 2 uses sprites 4 and 5; the body
            // sheet therefore needs at least six sprites, and the head and face sheets at least
            // three.
            bodyImage.sprite = bodySprites[imageIndex * 2 + bodyAnimCounter];

            // Every 2 seconds the pose advances 0, 1, 2 and then back to 0, and all three images
            // change together.
            if (Time.timeSinceLevelLoad - lastUpdateTime >= 2)
            {
                imageIndex++;
                if (imageIndex > 2)
                {
                    imageIndex = 0;
                }

                bodyImage.sprite  = bodySprites[imageIndex * 2 + bodyAnimCounter];
                hairImage.sprite  = headSprites[imageIndex];
                faceImage.sprite  = faceSprites[imageIndex];

                lastUpdateTime = Time.timeSinceLevelLoad;
            }
        }

        private int currentClassIndex;
        private InputField nameInput;

        private Image faceImage;
        private Image hairImage;
        private Image bodyImage;
        private Text classResultText;
        private Text sexResultText;
        private Text hairResultText;
        private Text hairColorResultText;
        private Text faceColorResultText;
        private Text selectClassNameText;
        private Text selectClassCommentText;

        private Sprite[] bodySprites;
        private Sprite[] headSprites;
        private Sprite[] faceSprites;
        
        private void Refresh()
        {
            classResultText.text = registerCharaData.ClassType.ToString();
            sexResultText.text = registerCharaData.Sex == 0 ? "男" : "女";
            hairResultText.text = registerCharaData.HairNumber.ToString();
            hairColorResultText.text = registerCharaData.HairColor.ToString();
            faceColorResultText.text = registerCharaData.FaceNumber.ToString();

            bodySprites = Resources.LoadAll<Sprite>("Sprites/Units/Player/Body/f_" + registerCharaData.ClassType.ToString().ToLower() + "_0");
            headSprites = Resources.LoadAll<Sprite>("Sprites/Units/Player/Head/" + (registerCharaData.Sex == 0 ? "m" : "f") + "_head_" + registerCharaData.HairNumber);
            faceSprites = Resources.LoadAll<Sprite>("Sprites/Units/Player/Face/face_" + registerCharaData.FaceNumber);

            // Uses the first animation frame of the current pose; OnUpdate switches to the second
            // frame within half a second.
            bodyImage.sprite = bodySprites[imageIndex * 2];
            hairImage.sprite = headSprites[imageIndex];
            faceImage.sprite = faceSprites[imageIndex];

            // The hair sprite is tinted by the color index rather than by loading another sheet.
            hairImage.color = UnitComponent.GetHairColor(registerCharaData.HairColor);

            var classNote = DetailNoteList.Instance.GetByType(DetailNoteType.PLAYER_CLASS);

            // The name and details come from the PLAYER_CLASS note whose id is the class enum's
            // integer value.
            selectClassNameText.text = "クラス「 " + classNote.GetById((int)registerCharaData.ClassType).Name + " 」";
            selectClassCommentText.text = classNote.GetById((int)registerCharaData.ClassType).Details;
        }

        private void OnSelectItem(SelectElementComponent elem)
        {
            switch (elem.Id)
            {
                // 名前入力
                case 1:
                    {
                        // The selector is locked while the field has focus, so arrow and ENTER
                        // keys go to the text field; OnEndNameInput unlocks it again.
                        LockSelector();
                        nameInput.ActivateInputField();
                        break;
                    }
                // クラス選択
                case 2:
                    {
                        // Cycles through lobby.ClassTypes and wraps to the first; with 3 classes
                        // the index runs 0, 1, 2, 0.
                        currentClassIndex++;
                        if (currentClassIndex >= lobby.ClassTypes.Length)
                        {
                            currentClassIndex = 0;
                        }
                        registerCharaData.ClassType = lobby.ClassTypes[currentClassIndex];

                        Refresh();

                        break;
                    }
                // 性別決定
                case 3:
                    {
                        // Sex alternates between 0 and 1; 0 shows the male label and loads the m
                        // head sheet.
                        registerCharaData.Sex++;
                        if (registerCharaData.Sex > 1)
                        {
                            registerCharaData.Sex = 0;
                        }
                        Refresh();
                        break;
                    }
                case 4:
                    {
                        // Hair style cycles from 0 to 3 inclusive, four styles in all, and the
                        // head sheet path uses this number.
                        registerCharaData.HairNumber++;
                        int MAX = 3;
                        if (registerCharaData.HairNumber > MAX)
                        {
                            registerCharaData.HairNumber = 0;
                        }
                        Refresh();
                        break;
                    }
                case 5:
                    {
                        // Hair color cycles from 0 to 7, giving eight tints passed to
                        // UnitComponent.GetHairColor.
                        registerCharaData.HairColor++;
                        if (registerCharaData.HairColor > 7)
                        {
                            registerCharaData.HairColor = 0;
                        }
                        Refresh();
                        break;
                    }
                case 6:
                    {
                        // Face cycles from 0 to 2, matching the face_ sheets.
                        registerCharaData.FaceNumber++;
                        if (registerCharaData.FaceNumber > 2)
                        {
                            registerCharaData.FaceNumber = 0;
                        }
                        Refresh();
                        break;
                    }
                case 7:
                    {
                        TryRegisterChara();
                        break;
                    }
                case 8:
                    {
                        // Only the yes branch calls Back; answering no leaves the screen as it is.
                        UIManager.Instance.CreateStackUI<YesNoMessageUI>(
                            new YesNoMessageUI(REGISTER_CHARA_LABEL,
                                               "キャラクター登録を中止しますか?",
                                               () =>
                                               {
                                                   Back();
                                               }));
                        break;
                    }
            }
        }

        private void TryRegisterChara()
        {
            // An empty name shows a hint naming the ENTER key instead of sending anything.
            if (nameInput.text.Length > 0)
            {
                // Loading starts before the command is sent; while loading, KeyManager resets and
                // ignores keys, so the menu stays inert until the load count drops back to zero.
                LoadingComponent.Instance.BeginLoad(LoadType.REGISTER_CHARA);

                registerCharaData.Name = nameInput.text;

                NetworkComponent.Instance.SendCommand(new Client.RegisterCharaCommand(registerCharaData));
            }
            else
            {
                UIManager.Instance.CreateStackUI<MessageUI>(new MessageUI(REGISTER_CHARA_LABEL,
                                                                          "名前を入力してください。\n" + KeyConfig.ENTER + "キーで入力できます。"));
            }
        }

        protected override void OnReturn()
        {
        }

        /// <summary>
        /// Called when editing ends; the typed text is read from nameInput later, at registration.
        /// </summary>
        private void OnEndNameInput(string text)
        {
            UnlockSelector();
        }
    }
}
