/*
 * Drives a character creation screen: Awake finds labels and images by child name, Start builds
 * the child text list with OnSelect as its row callback, and Initialize takes the lobby and seeds
 * the character data. Each OnSelect row either starts name entry, cycles one attribute with
 * wraparound and redraws through UpdateView, or sends the registration command. UpdateView loads
 * the sprite sets that Update then animates, so Initialize has to run before those arrays hold
 * anything.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RegisterCharaComponent : MonoBehaviour {

    public TextListComponent ListComp {
        get { return m_listComp; }
    }

    private TextListComponent m_listComp;
    private InputField m_nameInputComp;
    private InputField m_currentInputComp;

    private LobbyView m_lobby;
    private RegisterCharaData m_charaData;
    /// <summary>
    /// Index into the lobby's ClassTypes; Initialize does not reset it, so initializing again keeps
    /// the class last chosen.
    /// </summary>
    private int m_currentClassIndex;

    private Sprite[] m_bodySprites;
    private Sprite[] m_headSprites;
    private Sprite[] m_faceSprites;
    private DateTime m_lastUpdateTime;
    /// <summary>
    /// Pose index from 0 to 2, shared by the body, head and face sprite sets.
    /// </summary>
    private int m_imageIndex;

    private Text m_classTypeText;
    private Text m_sexText;
    private Text m_hairNumberText;
    private Text m_hairColorText;
    private Text m_faceNumberText;
    private Text m_classDetailsText;
    private Image m_faceImage;
    private Image m_hairImage;
    private Image m_bodyImage;

    #region MonoBehaviour methods
    protected void Awake() {
        m_lastUpdateTime = TimeService.Now;
        m_nameInputComp = gameObject.GetComponentInNamedChild<InputField>("NameInputField");
        m_classTypeText = gameObject.GetComponentInNamedChild<Text>("ClassNameText");
        m_sexText = gameObject.GetComponentInNamedChild<Text>("SexText");
        m_hairNumberText = gameObject.GetComponentInNamedChild<Text>("HairNumberText");
        m_hairColorText = gameObject.GetComponentInNamedChild<Text>("HairColorText");
        m_faceNumberText = gameObject.GetComponentInNamedChild<Text>("FaceNumberText");
        m_classDetailsText = gameObject.GetComponentInNamedChild<Text>("ClassDetailsText");
        m_faceImage = gameObject.GetComponentInNamedChild<Image>("FaceImage");
        m_hairImage = gameObject.GetComponentInNamedChild<Image>("HairImage");
        m_bodyImage = gameObject.GetComponentInNamedChild<Image>("BodyImage");
    }

    protected void Start() {
        m_listComp = this.gameObject.GetComponentInChildren<TextListComponent>();
        m_listComp.IsKeyUp = true;
        // Each row selection in the list is routed to OnSelect with the row's index.
        m_listComp.CreateByDefault(OnSelect);
    }

    #endregion

    #region function methods
    /// <summary>
    /// 初期化処理.
    /// </summary>
    public void Initialize(LobbyView lobby) {
        m_lobby = lobby;
        m_charaData = new RegisterCharaData();
        // The other attributes start at 0, the first value of each cycle in OnSelect.
        m_charaData.ClassType = lobby.ClassTypes[m_currentClassIndex];
        m_charaData.Sex = 0;
        m_charaData.HairNumber = 0;
        m_charaData.HairColor = 0;
        m_charaData.FaceNumber = 0;
        UpdateView();
    }
    #endregion

    protected void Update() {

        // Flips between 0 and 1 every half second, e.g. Time.time 1.3 gives 2 & 1 = 0 and 1.6
        // gives 3 & 1 = 1.
        int loopNumber = (int)(Time.time * 2) & 1;

        // The body set holds two frames per pose, e.g. pose 2 with loop 1 shows body sprite 5.
        m_bodyImage.sprite = m_bodySprites[m_imageIndex * 2 + loopNumber];

        // Every two seconds of TimeService time, the pose advances through 0, 1, 2 and back to 0,
        // and all three images switch together.
        if (TimeService.Now - m_lastUpdateTime >= TimeSpan.FromSeconds(2)) {

            m_imageIndex++;
            if (m_imageIndex > 2) {
                m_imageIndex = 0;
            }

            m_bodyImage.sprite = m_bodySprites[m_imageIndex * 2 + loopNumber];
            m_hairImage.sprite = m_headSprites[m_imageIndex];
            m_faceImage.sprite = m_faceSprites[m_imageIndex];
            m_lastUpdateTime = TimeService.Now;
        }
    }

    private void UpdateView() {
        m_classTypeText.text = m_charaData.ClassType.ToString();
        // Sex 0 shows the first label and any other value shows the second.
        m_sexText.text = m_charaData.Sex == 0 ? "男" : "女";
        m_hairNumberText.text = m_charaData.HairNumber.ToString();
        m_hairColorText.text = m_charaData.HairColor.ToString();
        m_faceNumberText.text = m_charaData.FaceNumber.ToString();
        
        // The body path is built from the lowercased class name, so the resource folder names must
        // match the enum names in lower case.
        m_bodySprites = Resources.LoadAll<Sprite>("Sprites/Units/Player/Body/f_"
            + m_charaData.ClassType.ToString().ToLower() + "_0");

        // The head set is chosen by sex prefix and hair number, with one sprite per pose.
        m_headSprites = Resources.LoadAll<Sprite>("Sprites/Units/Player/Head/"
            + (m_charaData.Sex == 0 ? "m" : "f") + "_head_" + m_charaData.HairNumber);

        m_faceSprites = Resources.LoadAll<Sprite>("Sprites/Units/Player/Face/face_" + m_charaData.FaceNumber);

        // Only the first frame of the current pose is set here, and Update takes over the
        // alternation.
        m_bodyImage.sprite = m_bodySprites[m_imageIndex * 2];
        m_hairImage.sprite = m_headSprites[m_imageIndex];
        m_faceImage.sprite = m_faceSprites[m_imageIndex];

        // Hair colour is a tint on the hair image rather than a separate sprite set.
        m_hairImage.color = UnitComponent.GetHairColor(m_charaData.HairColor);

        var table = DetailNoteList.Instance.GetByType(DetailNoteType.PLAYER_CLASS);
        // The class description is found by the class type's integer value in the player class
        // note table.
        m_classDetailsText.text = table.GetById((int)m_charaData.ClassType).Details;
    }

    public void OnEndEdit() {
        // Unlocks the list that StartInput locked when name editing began.
        m_listComp.IsLock = false;
    }

    private void OnSelect(int selectIndex) {
        switch (selectIndex) {
            case 0:
                StartInput(selectIndex);
                break;
            case 1:
                m_currentClassIndex++;
                // Wraps past the last class back to the first, e.g. with 3 classes index 2 goes
                // back to 0.
                if (m_currentClassIndex >= m_lobby.ClassTypes.Length) {
                    m_currentClassIndex = 0;
                }
                m_charaData.ClassType = m_lobby.ClassTypes[m_currentClassIndex];
                UpdateView();
                break;
            case 2:
                m_charaData.Sex = m_charaData.Sex + 1;
                // Each cycle wraps to 0: sex covers 0 to 1, hair number 0 to 2, hair colour 0 to
                // 7, and face 0 to 2.
                if (m_charaData.Sex > 1) {
                    m_charaData.Sex = 0;
                }
                UpdateView();
                break;
            case 3:
                m_charaData.HairNumber = m_charaData.HairNumber + 1;
                if (m_charaData.HairNumber > 2) {
                    m_charaData.HairNumber = 0;
                }
                UpdateView();
                break;
            case 4:
                m_charaData.HairColor = m_charaData.HairColor + 1;
                if (m_charaData.HairColor > 7) {
                    m_charaData.HairColor = 0;
                }
                UpdateView();
                break;
            case 5:
                m_charaData.FaceNumber = m_charaData.FaceNumber + 1;
                if (m_charaData.FaceNumber > 2) {
                    m_charaData.FaceNumber = 0;
                }
                UpdateView();
                break;
            case 6:
                // An empty name sends nothing; otherwise the list is locked and the full character
                // data goes out as a register command.
                if (m_nameInputComp.text.Length > 0) {
                    m_listComp.IsLock = true;
                    m_charaData.Name = m_nameInputComp.text;
                    NetworkComponent.Instance.SendCommand(new Client.RegisterCharaCommand(m_charaData));
                }
                break;
        }
    }

    private void StartInput(int selectIndex) {
        m_nameInputComp.ActivateInputField();
        m_listComp.IsLock = true;
    }
    public void Back() {
        // Defers navigation to the StackUI found among the children.
        this.gameObject.GetComponentInChildren<StackUI>().Back();
    }
}
