/*
 * Draws a field unit (player, enemy or NPC) from stacked sprite layers and holds its game data:
 * status, equipment, inventory, effects and gauges. OnAwake finds the child renderers, hides the
 * optional layers, creates the empty collections and prepares the sprite caches shared by all
 * units. Initialize must run next, because OnUpdate, UpdateSprite and SpriteHeight all index the
 * body sheet it loads. Each frame OnUpdate flips a two-step walking frame every half second, runs
 * a breathing scale in battle mode and a short attack lunge. UpdateSprite then chooses every
 * layer's frame from the facing direction plus that step.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using ElementView;

/// <summary>
/// ユニット用コンポーネント
/// </summary>
public class UnitComponent : FieldElementComponent
{
    /// <summary>
    /// Keys of spriteRenderers; each value maps to one named child renderer found in OnAwake.
    /// </summary>
    private enum UnitSpriteType
    {
        BODY,
        HAIR,
        FACE,
        HUT,
        DECO_HEAD,
        FISHING_ROT,
    };

    /// <summary>
    /// Rest position of the sprite parent; the attack lunge measures its offset from this point and
    /// snaps back to it.
    /// </summary>
    private static readonly Vector2 SPRITE_PARENT_POS = new Vector2(0f, -0.5f);
    private static readonly Vector2 NAME_POS = new Vector2(0f, -0.7f);
    private static readonly Vector2 HP_GAUGE_POS = new Vector2(0f, -0.4f);
    /// <summary>
    /// Both gauges share one prefab, so they are told apart only by these local offsets under the
    /// unit.
    /// </summary>
    private static readonly Vector2 TIME_GAUGE_POS = new Vector2(0f, -0.5f);

    // 釣りロッドのスプライト
    public static Sprite[] FISHING_ROT_SPRITES = null;

    // ユニットの装備スプライト
    public static Dictionary<int, Sprite[]> HUT_SPRITES = null;

    // ユニットのデコ被り物
    public static Dictionary<int, Sprite[]> DECO_HEAD_SPRITES = null;

    /// <summary>
    /// ユニットのスプライトデータ群
    /// </summary>
    private Sprite[] m_bodySprites;
    /// <summary>
    /// Head and face sheets are loaded only for players and hold one frame per direction;
    /// UpdateSprite reads them at half the body frame index.
    /// </summary>
    private Sprite[] m_headSprites;
    private Sprite[] m_faceSprites;
    /// <summary>
    /// 頭装備のスプライトデータ群
    /// </summary>
    private Sprite[] m_hutSprites;
    /// <summary>
    /// Points into the shared DECO_HEAD_SPRITES cache, so units wearing the same item share one
    /// array.
    /// </summary>
    private Sprite[] m_decoHeadSprites;
    /// <summary>
    /// 名前テキスト
    /// </summary>
    private TextMesh m_nameText;

    /// <summary>
    /// 歩く時のスプライトの足踏み状態を保持する変数。
    /// 0か1だけon/off切り替えする。
    /// </summary>
    private int m_lastMoveIndex = 0;

    /// <summary>
    /// スプライトの親トランスフォーム
    /// </summary>
    protected Transform m_spriteParentTfm;

    /// <summary>
    /// 攻撃モーション中かどうか
    /// </summary>
    protected bool m_isAttack;

    #region ゲージ
    /// <summary>
    /// 時間ゲージを生成するためのオブジェクト
    /// </summary>
    private GameObject m_unitGaugeObject;

    /// <summary>
    /// ユニットHPゲージを生成するためのオブジェクト
    /// </summary>
    private GameObject m_unitHpGaugeObject;

    /// <summary>
    /// 時間ゲージを管理するコンポーネント
    /// </summary>
    private UnitTimeGaugeComponent m_timeGaugeComp;

    /// <summary>
    /// ユニットHPゲージを管理するコンポーネント
    /// </summary>
    private UnitHpGaugeComponent m_hpGaugeComp;
    #endregion

    // バトルのターンかどうか
    public bool IsBattleTurn { get; set; }

    // チャットをロックする
    public bool IsLockChat { get; set; }

    /// <summary>
    /// 戦闘開始したかどうかを取得または設定
    /// </summary>
    private bool m_isBattleMode;
    /// <summary>
    /// The setter also records the action time and resets the y-scale to 1, so a breathing scale
    /// left by OnUpdate does not remain once battle mode is turned off.
    /// </summary>
    public bool IsBattleMode
    {
        get
        {
            return m_isBattleMode;
        }
        set
        {
            m_isBattleMode = value;
            m_lastActionTime = TimeService.Now;
            Vector3 scale = m_spriteParentTfm.localScale;
            scale.y = 1f;
            m_spriteParentTfm.localScale = scale;
        }
    }

    public UnitType UnitType { get; set; }

    // プレイヤーまたはエネミーのステータス
    public UnitStatusView UnitStatus { get; set; }

    // ユニットのサブステータス
    public Dictionary<SubStatusType, int> SubStatus { get; set; }

    // ユニットの装備別　装備ユニットID
    public Dictionary<EquipPosition, long> Equips { get; set; }

    // ユニットが持っている能力（プレイヤーのみ）
    public List<AbilityView> Abilities { get; set; }

    // ユニットが持っている持ち物（プレイヤーのみ所持）
    public Inventory Inventory { get; private set; }
    /// <summary>
    /// Holds only looping effects made by CreateEffect, keyed by type, so RemoveEffect can end them
    /// later.
    /// </summary>
    public Dictionary<EffectType, EffectComponent> EffectsStock { get; private set; }

    /// <summary>
    /// 釣ってるかどうか
    /// </summary>
    public bool IsFishing
    {
        get
        {
            // Fishing state is not stored separately; it is read from whether the rod layer is
            // active, which Fishing(bool) switches.
            return GetRenderer(UnitSpriteType.FISHING_ROT).gameObject.activeSelf;
        }
    }

    /// <summary>
    /// スプライトの高さを取得
    /// </summary>
    public override float SpriteHeight
    {
        get
        {
            // Measured from the first body frame, so it is only valid after Initialize has loaded
            // the body sheet.
            return m_bodySprites[0].bounds.size.y;
        }
    }

    /// <summary>
    /// hp
    /// </summary>
    public int SimpleHp { get; set; }

    /// <summary>
    /// 最大hp
    /// </summary>
    public int SimpleMaxHp { get; set; }

    /// <summary>
    /// 個別ボーナス
    /// </summary>
    public Dictionary<StatusBonusType, int> BonusDict { get; set; }

    /// <summary>
    /// Filled once in OnAwake; GetRenderer indexes it directly, so a lookup for a missing key
    /// throws KeyNotFoundException.
    /// </summary>
    private Dictionary<UnitSpriteType, SpriteRenderer> spriteRenderers = new Dictionary<UnitSpriteType, SpriteRenderer>();
    public int Level
    {
        get
        {
            return UnitStatus.Status[StatusType.LEVEL].Value;
        }
    }

    private SpriteRenderer GetRenderer(UnitSpriteType type)
    {
        return spriteRenderers[type];
    }

    /// <summary>
    /// Awake時処理
    /// </summary>
    protected override void OnAwake()
    {
        // Flipping, breathing and the lunge are all applied to this parent, so the sprite layers
        // move together.
        m_spriteParentTfm = gameObject.transform.Find("SpriteParent");
        m_spriteParentTfm.localPosition = SPRITE_PARENT_POS;

        // The HAIR key maps to the child named HeadSprite; the head sheet is drawn into it.
        spriteRenderers[UnitSpriteType.HAIR] = gameObject.GetComponentInNamedChild<SpriteRenderer>("HeadSprite");
        spriteRenderers[UnitSpriteType.BODY] = gameObject.GetComponentInNamedChild<SpriteRenderer>("BodySprite");
        spriteRenderers[UnitSpriteType.FACE] = gameObject.GetComponentInNamedChild<SpriteRenderer>("FaceSprite");
        spriteRenderers[UnitSpriteType.HUT] = gameObject.GetComponentInNamedChild<SpriteRenderer>("HutSprite");
        spriteRenderers[UnitSpriteType.DECO_HEAD] = gameObject.GetComponentInNamedChild<SpriteRenderer>("DecoHeadSprite");
        spriteRenderers[UnitSpriteType.FISHING_ROT] = gameObject.GetComponentInNamedChild<SpriteRenderer>("FishingRotSprite");

        m_nameText = gameObject.GetComponentInNamedChild<TextMesh>("NameText");
        m_nameText.transform.localPosition = NAME_POS;
        // Applies the global hide-names setting at once; call ToggleShowName again after that
        // setting changes.
        this.ToggleShowName();

        // Hat and deco stay hidden until UpdateHead or UpdateDecoHead turns them on. UpdateSprite
        // writes only to active layers, so their unloaded arrays are never indexed.
        GetRenderer(UnitSpriteType.HUT).gameObject.SetActive(false);
        GetRenderer(UnitSpriteType.DECO_HEAD).gameObject.SetActive(false);

        // The rod starts hidden; only Fishing(true) shows it.
        GetRenderer(UnitSpriteType.FISHING_ROT).gameObject.SetActive(false);

        IsBattleTurn = false;

        this.Inventory = new Inventory();
        SubStatus = new Dictionary<SubStatusType, int>();
        Equips = new Dictionary<EquipPosition, long>();
        EffectsStock = new Dictionary<EffectType, EffectComponent>();

        // 各コンポーネントのならびで奥行きを決定
        var sortComp = gameObject.GetComponentInChildren<FieldSortComponent>();
        // The sort component orders this unit's layers in depth on the element layer.
        sortComp.Initialize(FieldData.Layer.ELEMENT);

        // Static caches are shared by every unit. The first unit to wake loads the rod sheet, and
        // the hat and deco dictionaries are then filled one item id at a time.
        if (UnitComponent.FISHING_ROT_SPRITES == null)
        {
            UnitComponent.FISHING_ROT_SPRITES = Resources.LoadAll<Sprite>("Sprites/Units/Player/fishing_rot");
        }

        if (UnitComponent.HUT_SPRITES == null)
        {
            UnitComponent.HUT_SPRITES = new Dictionary<int, Sprite[]>();
        }

        if (UnitComponent.DECO_HEAD_SPRITES == null)
        {
            UnitComponent.DECO_HEAD_SPRITES = new Dictionary<int, Sprite[]>();
        }
    }

    /// <summary>
    /// 更新時処理
    /// </summary>
    protected override void OnUpdate()
    {
        base.OnUpdate();

        // 拡縮
        if (IsBattleMode)
        {
            Vector3 scale = m_spriteParentTfm.localScale;
            // PingPong of Time.time/10 over length 0.05 keeps y between 1.0 and 1.05. Time/10
            // grows by 0.1 per second, so each rise or fall takes 0.5 s.
            scale.y = (1.0f + Mathf.PingPong(Time.time / 10.0f, 0.05f));
            m_spriteParentTfm.localScale = scale;
        }

        // 攻撃モーション
        if (m_isAttack)
        {
            // Unit offset toward the facing direction; only one axis is ever non-zero.
            int ofX = 0;
            int ofY = 0;

            switch (Direction)
            {
                case Direction.UP:
                    ofY++;
                    break;
                case Direction.DOWN:
                    ofY--;
                    break;
                case Direction.LEFT:
                    ofX--;
                    break;
                case Direction.RIGHT:
                    ofX++;
                    break;
            }

            Vector3 localPosition = m_spriteParentTfm.localPosition;
            // Moves the parent about one unit per second along the facing axis.
            localPosition.x += Time.deltaTime * ofX;
            localPosition.y += Time.deltaTime * ofY;
            m_spriteParentTfm.localPosition = localPosition;

            // Since only one axis moves, this sum is the distance travelled. After about 0.2 s
            // (0.2 units) the lunge ends and the parent snaps back.
            if (Math.Abs(localPosition.x - SPRITE_PARENT_POS.x + localPosition.y - SPRITE_PARENT_POS.y) >= 0.2f)
            {
                m_isAttack = false;
                m_spriteParentTfm.localPosition = SPRITE_PARENT_POS;
            }
        }

        // 歩き処理
        // このフレームの足踏み状態を0.5秒単位で計算(偶数0/奇数1)
        int currentMoveIndex = (int)(Time.time * 2) & 1;
        // The step changes only when a half-second boundary is crossed. For example, Time.time 1.3
        // gives (int)2.6 = 2 → 0, and 1.6 gives 3 → 1.
        if (currentMoveIndex != m_lastMoveIndex)
        {
            m_lastMoveIndex = currentMoveIndex;
            // Clamps the step when the body sheet has only one frame, so the body index stays
            // inside the array.
            if (m_lastMoveIndex >= m_bodySprites.Count())
            {
                // ここに来ることは無いが万が一来た場合は停止
                m_lastMoveIndex = m_bodySprites.Count() - 1;
            }
            this.UpdateSprite();
        }
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    public override void Initialize(ElementView.Element view)
    {
        base.Initialize(view);

        // ユニットのタイプは個別で分ける
        if (view is ElementView.Player)
        {
            ElementView.Player player = view as ElementView.Player;
            // The body sheet path uses only the lowercased class name between a fixed prefix and
            // suffix; Sex plays no part in it.
            this.m_bodySprites = Resources.LoadAll<Sprite>("Sprites/Units/Player/Body/f_" + player.PlayerClassType.ToString().ToLower() + "_0");
            // Sex 0 chooses the "m" head sheet and any other value chooses "f". HairNumber selects
            // the style.
            this.m_headSprites = Resources.LoadAll<Sprite>("Sprites/Units/Player/Head/" + (player.Sex == 0 ? "m" : "f") + "_head_" + player.HairNumber);
            this.m_faceSprites = Resources.LoadAll<Sprite>("Sprites/Units/Player/Face/face_" + player.FaceNumber);

            // The hair layer is tinted by GetHairColor, so a single head sheet serves every hair
            // color.
            GetRenderer(UnitSpriteType.HAIR).color = GetHairColor(player.HairColor);
            // UpdateHead runs first so equipHutItemId is recorded. UpdateDecoHead can then hide
            // the hat, or restore it when no deco is worn.
            this.UpdateHead(player.HeadEquipId);
            this.UpdateDecoHead(player.DecoHeadEquipId);
        }
        else if (view is ElementView.Enemy)
        {
            ElementView.Enemy enemy = view as ElementView.Enemy;
            // Enemies and NPCs have only a body sheet. Hair and face are disabled so UpdateSprite
            // never reads the head and face arrays, which stay unloaded.
            this.m_bodySprites = Resources.LoadAll<Sprite>("Sprites/Units/Enemy/" + enemy.EnemyClassType.ToString().ToLower());
            GetRenderer(UnitSpriteType.HAIR).gameObject.SetActive(false);
            GetRenderer(UnitSpriteType.FACE).gameObject.SetActive(false);
        }
        else if (view is ElementView.Npc)
        {
            ElementView.Npc npc = view as ElementView.Npc;
            this.m_bodySprites = Resources.LoadAll<Sprite>("Sprites/Units/Npc/" + npc.TypeId);
            GetRenderer(UnitSpriteType.HAIR).gameObject.SetActive(false);
            GetRenderer(UnitSpriteType.FACE).gameObject.SetActive(false);
        }

        // First draw; m_lastSpriteIndex is still -1, so every active layer is assigned.
        this.UpdateSprite();

        // The GameObject name comes from the view's ToString, and the label shows view.Name.
        this.name = view.ToString();
        m_nameText.text = view.Name;

        // GetComponentsInChildren also returns m_nameText's own TextMesh, so the main label and
        // any shadow copies beneath it get the same text.
        var shadowedTextMeshes = m_nameText.gameObject.GetComponentsInChildren<TextMesh>();
        foreach (var textMesh in shadowedTextMeshes)
        {
            textMesh.text = view.Name;
        }
    }


    /// <summary>
    /// クラスを変更（テスト処理的な認識
    /// </summary>
    /// <param name="classType"></param>
    public void ChangePlayerClassType(PlayerClassType classType)
    {
        // Only the body sheet is reloaded; the head, face and headgear layers stay as they are.
        if (View is ElementView.Player)
        {
            ElementView.Player player = View as ElementView.Player;
            player.PlayerClassType = classType;

            this.m_bodySprites = Resources.LoadAll<Sprite>("Sprites/Units/Player/Body/f_" + player.PlayerClassType.ToString().ToLower() + "_0");
            this.UpdateSprite();
        }
    }

    /// <summary>
    /// 攻撃モーション起動
    /// </summary>
    public void Attack()
    {
        // Only sets the flag. OnUpdate runs the lunge and clears it, and OnMoveStart cancels it
        // when movement begins.
        m_isAttack = true;
    }

    /// <summary>
    /// 移動開始時処理
    /// </summary>
    protected override void OnMoveStart(int nextPosition)
    {
        // Facing is taken from the destination cell before any frame of the move is drawn.
        Direction = this.GetDirection(nextPosition);

        m_isAttack = false;
    }

    /// <summary>
    /// 移動時処理
    /// </summary>
    protected override void OnMove(float progress)
    {
        // 右向きのときは左向きのスプライトを反転させる
        if (Direction == Direction.RIGHT)
        {
            // Right-facing reuses the left-facing frames by mirroring the parent on x.
            m_spriteParentTfm.localScale = new Vector3(-1f, 1f, 1f);
        }
        else
        {
            m_spriteParentTfm.localScale = new Vector3(1f, 1f, 1f);
        }

        this.UpdateSprite();
    }

    /// <summary>
    /// -1 never matches a real index, so the next UpdateSprite call redraws; ChangeDirection resets
    /// it for this reason.
    /// </summary>
    int m_lastSpriteIndex = -1;

    /// <summary>
    /// 現在の状態にあったスプライトを描画する
    /// </summary>
    private void UpdateSprite()
    {
        // The index is the direction base (down 0, up 2, side 4) plus the step. Facing up on step
        // 1 gives body frame 3 and overlay frame 3/2 = 1. A body sheet therefore needs six frames
        // and each overlay three.
        var currentSpriteIndex = this.GetBaseSpriteIndex() + m_lastMoveIndex;
        if (m_lastSpriteIndex != currentSpriteIndex)
        {
            // The flip is applied again here so direction changes made outside OnMove also mirror
            // correctly.
            if (Direction == Direction.RIGHT)
            {
                m_spriteParentTfm.localScale = new Vector3(-1f, 1f, 1f);
            }
            else
            {
                m_spriteParentTfm.localScale = new Vector3(1f, 1f, 1f);
            }

            // 顔・髪の毛などが立っているときに描写する
            if (GetRenderer(UnitSpriteType.HAIR).gameObject.activeSelf)
            {
                GetRenderer(UnitSpriteType.HAIR).sprite = m_headSprites[currentSpriteIndex / 2];
            }
            if (GetRenderer(UnitSpriteType.FACE).gameObject.activeSelf)
            {
                GetRenderer(UnitSpriteType.FACE).sprite = m_faceSprites[currentSpriteIndex / 2];
            }
            if (GetRenderer(UnitSpriteType.FISHING_ROT).gameObject.activeSelf)
            {
                // The rod uses the shared static sheet, which is indexed the same way as the other
                // head-level overlays.
                GetRenderer(UnitSpriteType.FISHING_ROT).sprite = FISHING_ROT_SPRITES[currentSpriteIndex / 2];
            }
            if (GetRenderer(UnitSpriteType.HUT).gameObject.activeSelf)
            {
                GetRenderer(UnitSpriteType.HUT).sprite = m_hutSprites[currentSpriteIndex / 2];
            }
            if (GetRenderer(UnitSpriteType.DECO_HEAD).gameObject.activeSelf)
            {
                GetRenderer(UnitSpriteType.DECO_HEAD).sprite = m_decoHeadSprites[currentSpriteIndex / 2];
            }
            // The body is always drawn, whatever the state of the overlay layers.
            GetRenderer(UnitSpriteType.BODY).sprite = m_bodySprites[currentSpriteIndex];
            m_lastSpriteIndex = currentSpriteIndex;
        }
    }

    /// <summary>
    /// 方向を変更
    /// </summary>
    /// <param name="direction"></param>
    public override void ChangeDirection(Direction direction)
    {
        this.Direction = direction;

        // Clears the cached index so the new facing is drawn even when the computed index is
        // unchanged. Left and right share base 4, so without this reset a left-to-right turn would
        // not redraw.
        m_lastSpriteIndex = -1;
        UpdateSprite();
    }

    /// <summary>
    /// Left and right both return 4 because the right-facing look comes from mirroring in
    /// UpdateSprite. Other values fall back to the base class.
    /// </summary>
    protected override int GetBaseSpriteIndex()
    {
        switch (Direction)
        {
            case Direction.UP:
                return 2;

            case Direction.DOWN:
                return 0;

            case Direction.LEFT:
            case Direction.RIGHT:
                return 4;

            default:
                return base.GetBaseSpriteIndex();
        }
    }

    /// <summary>
    /// 名前表示切り替え
    /// </summary>
    public void ToggleShowName()
    {
        // Visibility is simply the inverse of the global flag, so calling this again re-applies
        // the current setting.
        m_nameText.gameObject.SetActive(!StaticParams.IsHideUnitName);
    }

    #region ゲージ
    /// <summary>
    /// 時間ゲージを開始
    /// </summary>
    public void StartUnitGauge(DateTime startTime, TimeSpan span, UnitTimeGaugeType gaugeType)
    {
        // The time gauge is created once on first use; later calls reactivate the same object
        // instead of creating a new one.
        if (m_unitGaugeObject == null)
        {
            m_unitGaugeObject = ResourceLoader.CreateObject(PrefabPath.UNIT_GAUGE, false);
            m_timeGaugeComp = m_unitGaugeObject.AddComponent<UnitTimeGaugeComponent>();
            // Passing false keeps the local transform, and the offset is then set below on every
            // call.
            m_unitGaugeObject.transform.SetParent(gameObject.transform, false);
        }
        else
        {
            m_unitGaugeObject.SetActive(true);
        }

        m_unitGaugeObject.transform.localPosition = TIME_GAUGE_POS;
        // Each call restarts the gauge with the new start time, span and type.
        m_timeGaugeComp.Initialize(startTime, span, gaugeType);
    }

    /// <summary>
    /// ユニットゲージを非表示
    /// </summary>
    public void HideUnitGauge()
    {
        // Hiding is a no-op if no gauge has been created yet.
        if (m_unitGaugeObject != null)
        {
            m_unitGaugeObject.SetActive(false);
        }
    }

    /// <summary>
    /// ユニットHPゲージを開始
    /// </summary>
    public void StartUnitHpGauge()
    {
        // Unity overloads == for destroyed objects, so this catches a call made after the unit has
        // been destroyed.
        if (this == null || gameObject == null)
        {
            return;
        }

        if (m_unitHpGaugeObject == null)
        {
            m_unitHpGaugeObject = ResourceLoader.CreateObject(PrefabPath.UNIT_GAUGE, false);
            m_hpGaugeComp = m_unitHpGaugeObject.AddComponent<UnitHpGaugeComponent>();
            m_unitHpGaugeObject.SetParent(gameObject);
            m_unitHpGaugeObject.transform.localPosition = HP_GAUGE_POS;
        }
        else
        {
            m_unitHpGaugeObject.SetActive(true);
        }

        // Outside battle the HP gauge hides itself automatically; in battle it stays visible.
        m_hpGaugeComp.IsAutoHiding = !m_isBattleMode;

        // 最大HP変更時
        if (m_hpGaugeComp.Max != SimpleMaxHp)
        {
            m_hpGaugeComp.Initialize(SimpleHp, SimpleMaxHp);
        }
        else
        {
            m_hpGaugeComp.UpdateGaugeDelayed(SimpleHp);
        }
    }
    #endregion

    /// <summary>
    /// 装備する
    /// </summary>
    /// <param name="position"> 装備位置</param>
    /// <param name="itemId"> 装備ユニットの内部id</param>
    public void Equip(EquipPosition position, long itemId)
    {
        // -1 is the unequip sentinel; GetEquipId returns the same value for an empty slot.
        if (itemId == -1)
        {
            Equips.Remove(position);
            return;
        }
        this.Equips[position] = itemId;
    }

    /// <summary>
    /// 装備ユニットの内部IDを取得する
    /// </summary>
    /// <param name="position">装備位置</param>
    public long GetEquipId(EquipPosition position)
    {
        if (this.Equips.ContainsKey(position))
        {
            return this.Equips[position];
        }
        return -1;
    }

    /// <summary>
    /// 装備中か？
    /// </summary>
    public bool IsEquip(long itemId)
    {
        // Scans every slot, so the result is true if the item id sits in any position.
        foreach (var equip in this.Equips)
        {
            if (equip.Value == itemId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 削除処理
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();

        // Destroys the time gauge at once and clears the reference, so it cannot be reactivated.
        if (m_unitGaugeObject != null)
        {
            GameObject.DestroyImmediate(m_unitGaugeObject);
            m_unitGaugeObject = null;
        }
    }

    /// <summary>
    /// エリアユニットを取得
    /// </summary>
    /// <param name="unitType">ユニットタイプ</param>
    /// <param name="range">取得範囲</param>
    /// <returns></returns>
    public List<UnitComponent> GetAreaUnits(UnitType unitType, int range)
    {
        // The cells covered by range are decided by FieldComp; this method only filters the result
        // by unit type.
        IEnumerable<UnitComponent> units = FieldComp.GetUnitsByPos(Position, range);
        return units.Where(unit => unit.UnitType == unitType).ToList();
    }

    // エフェクトを作成
    public void CreateEffect(EffectType type)
    {
        // The prefab path is the enum name, so each EffectType needs a prefab with a matching
        // name. The effect starts at the unit and is then attached to it with SetTarget.
        var obj = ResourceLoader.CreateObject("Prefabs/Effects/" + type, false);
        obj.transform.position = transform.position;
        var effect = obj.GetComponent<EffectComponent>();
        effect.SetTarget(transform);
        // Only looping effects are kept. A second loop of the same type replaces the stored entry.
        if (effect.IsLoop)
        {
            EffectsStock[type] = effect;
        }

        // Nullable, so types not listed in the switch play no sound.
        Sound.SE? se = null;
        switch (type)
        {
            case EffectType.DEF:
                se = Sound.SE.DEF;
                break;
            case EffectType.ICICLE:
            case EffectType.ICEHEAD:
            case EffectType.FREEZE_ATTACK:
                se = Sound.SE.ICEATTACK;
                break;
            case EffectType.FIREATTACK:
            case EffectType.FIREHEAD:
            case EffectType.FIREICE:
                se = Sound.SE.FIREATTACK;
                break;
            case EffectType.FIRE_WALL:
            case EffectType.FIREWALL2:
            case EffectType.FRAME:
            case EffectType.MAGIC_STUN:
                se = Sound.SE.MAGIC;
                break;
            case EffectType.CONFUSION:
            case EffectType.SCARD_FIRE:
                se = Sound.SE.ICE;
                break;
        }
        if (se != null)
        {
            SoundManager.Instance.PlaySE(se.Value, gameObject, true);
        }
    }

    // エフェクトを削除
    public void RemoveEffect(EffectType type)
    {
        // Unknown types are ignored. PreDestroy runs before the entry is dropped.
        if (EffectsStock.ContainsKey(type))
        {
            EffectsStock[type].PreDestroy();
            EffectsStock.Remove(type);
        }
    }

    // 釣りをしてるかどうか
    public void Fishing(bool isOn)
    {
        GetRenderer(UnitSpriteType.FISHING_ROT).gameObject.SetActive(isOn);

        //  奥行き更新
        var sortComp = gameObject.GetComponentInChildren<FieldSortComponent>();
        // Showing or hiding a layer changes the depth order, so sorting is refreshed.
        sortComp.UpdateSortOrder(true);
    }

    /// <summary>
    /// The hat id is kept even while a deco hides the hat, so removing the deco can restore it.
    /// </summary>
    private int equipHutItemId = 0;

    // 頭装備更新
    public void UpdateHead(int itemId)
    {
        this.equipHutItemId = itemId;

        // 0 means no hat; the id is cleared and the layer is hidden.
        if (itemId == 0)
        {
            GetRenderer(UnitSpriteType.HUT).gameObject.SetActive(false);
            return;
        }

        // デコが立ってたらそっちをたたせ続ける
        if (GetRenderer(UnitSpriteType.DECO_HEAD).gameObject.activeSelf)
        {
            return;
        }

        // まだロードしてなかったらロードする
        if (!HUT_SPRITES.ContainsKey(itemId))
        {
            // Each hat sheet is loaded on first use and then reused by every unit.
            HUT_SPRITES[itemId] = Resources.LoadAll<Sprite>("Sprites/Units/Player/Hut/hut_" + itemId);
        }

        this.m_hutSprites = HUT_SPRITES[itemId];
        GetRenderer(UnitSpriteType.HUT).gameObject.SetActive(true);

        //  奥行き更新
        var sortComp = gameObject.GetComponentInChildren<FieldSortComponent>();
        sortComp.UpdateSortOrder(true);

        // UpdateSprite still skips the redraw if the computed index matches m_lastSpriteIndex.
        UpdateSprite();
    }

    // デコ頭更新
    public void UpdateDecoHead(int itemId)
    {
        // とれた
        if (itemId == 0)
        {
            GetRenderer(UnitSpriteType.DECO_HEAD).gameObject.SetActive(false);

            // 常時つけてる頭防具をたたせる
            if (equipHutItemId > 0)
            {
                // The deco layer is inactive now, so UpdateHead passes its deco check and shows
                // the remembered hat again.
                this.UpdateHead(equipHutItemId);
            }
            return;

        }

        // Deco sheets are cached per item id in the same way as the hat sheets.
        if (!DECO_HEAD_SPRITES.ContainsKey(itemId))
        {
            DECO_HEAD_SPRITES[itemId] = Resources.LoadAll<Sprite>("Sprites/Units/Player/Deco/deco_head_" + itemId);
        }

        this.m_decoHeadSprites = DECO_HEAD_SPRITES[itemId];
        GetRenderer(UnitSpriteType.DECO_HEAD).gameObject.SetActive(true);

        //  奥行き更新
        var sortComp = gameObject.GetComponentInChildren<FieldSortComponent>();
        sortComp.UpdateSortOrder(true);

        // A worn deco always covers the hat; the hat id stays stored for later.
        if (equipHutItemId > 0)
        {
            GetRenderer(UnitSpriteType.HUT).gameObject.SetActive(false);
        }

        UpdateSprite();
    }


    /// <summary>
    /// 個別ボーナスのステータスを取得
    /// </summary>
    /// <param name="type">ステータスタイプ</param>
    /// <returns></returns>
    public int GetStatusBonus(StatusBonusType type)
    {
        // A missing dictionary or a missing key both give 0; TryGetValue leaves value at its
        // default.
        if (this.BonusDict == null)
        {
            return 0;
        }

        int value = 0;
        this.BonusDict.TryGetValue(type, out value);

        return value;
    }

    /// <summary>
    /// 対象ユニットとの距離を計算
    /// </summary>
    /// <param name="srcUnit">対象ユニット</param>
    public int GetDistance(UnitComponent srcUnit)
    {
        // The same element gives 0. Any other unit gets the Manhattan distance plus one, so two
        // units on one cell give 1 and adjacent units give 2.
        if (srcUnit.ElementId == this.ElementId)
        {
            return 0;
        }

        int distX = Math.Abs(X - srcUnit.X);
        int distY = Math.Abs(Y - srcUnit.Y);

        return (distX + distY) + 1;
    }

    /// <summary>
    /// 髪の色を処理する
    /// </summary>
    public static Color GetHairColor(int number)
    {
        // Numbers 0–7 select preset colors. Any other number falls through to black.
        switch (number)
        {
            case 0:
                return UIUtils.IntToColor(70, 160, 255);    // 普通:青

            case 1:
                return UIUtils.IntToColor(255, 70, 120);    // 色違い1:赤

            case 2:
                return UIUtils.IntToColor(255, 190, 70);    // 色違い2:金

            case 3:
                return UIUtils.IntToColor(255, 255, 255);   // 色違い3:白

            case 4:
                return UIUtils.IntToColor(50, 50, 50);      // 色違い4:黒

            case 5:
                return UIUtils.IntToColor(70, 180, 60);     // 色違い5:緑

            case 6:
                return UIUtils.IntToColor(130, 70, 40);     // 色違い6:茶

            case 7:
                return UIUtils.IntToColor(255, 124, 235);   // 色違い7:ピンク
        }
        return Color.black;
    }
}
