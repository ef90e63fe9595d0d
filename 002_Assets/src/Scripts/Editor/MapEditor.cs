/*
 * While editing is on, this behaviour turns a held mouse button into tile-change commands and
 * sends them over the network. The left button places the selected chip or tile type, and the
 * right button resets the cell. GetPoint maps the mouse to a field position and skips the cell
 * that was sent last. It shares m_lastX and m_lastY with Update, which clears them once no button
 * is held. In tile-type mode, the W key toggles a debug overlay built from the unit's field data.
 */
using Client;
using UnityEngine;
using System;
using System.Collections.Generic;

public class MapEditor : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Start, so it is null until this component's Start has run.
    /// </summary>
    public static MapEditor Instance { get; private set; }

    [SerializeField]
    /// <summary>
    /// 編集フラグ、編集モードをコミュニケーションするかは未定
    /// </summary>
    private bool m_edit = false;
    #region 編集フラグ
    public bool IsEdit { get { return m_edit; } }
    #endregion


    [SerializeField]
    private EditMode m_mode = EditMode.CHIP;
    public enum EditMode
    {
        CHIP,
        TILE_TYPE,       
    }

    #region タイル
    [SerializeField]
    private int m_index = 0;
    public int Index { get { return m_index; } }
    [SerializeField]
    private FieldData.Layer m_layer = FieldData.Layer.GROUND;
    [SerializeField]
    private FieldData.TileType m_tileType = FieldData.TileType.NORMAL;


    #endregion

    #region デバッグ用
    /// <summary>
    /// Null means the overlay is hidden, and a list means it is shown; the W toggle in Update
    /// depends on this.
    /// </summary>
    List<TileTypeComponent> m_tileTypeComps = null;
    #endregion

    protected void Start()
    {
        MapEditor.Instance = this;

    }

    private Vector3 m_lastPosition = Vector3.zero;
    /// <summary>
    /// Cell of the last command sent; -1 means none, so the first frame of a new press always
    /// sends.
    /// </summary>
    private int m_lastX = -1;
    private int m_lastY = -1;
    /// <summary>
    /// マウスクリックでタイル配置
    /// </summary>
    protected void Update()
    {
        if (!m_edit)
        {
            return;
        }

        // 初期値のままなら通信を送らない
        if (EditMode.CHIP == this.m_mode)
        {
            // A chip edit with the ground layer and index 0 returns before any mouse handling, so
            // nothing is sent.
            if (FieldData.Layer.GROUND == m_layer && 0 == m_index)
            {
                return;
            }
        }

        #region タイルを置く
        if (Input.GetMouseButton(0))
        {            
            int position = GetPoint();
            if(position == -1)
            {
                return;
            }

            ICommand command = null;

            if(EditMode.CHIP == m_mode)
            {
                command = new Client.ChangeTileCommand(position, m_layer, m_index);
            }
            else
            {
                command = new Client.ChangeTileTypeCommand(position, m_tileType);
            }           

            //ネットワークにコマンド送信
            NetworkComponent.Instance.SendCommand(command);
        }
        #endregion

        #region タイルを消す
        else if (Input.GetMouseButton(1))
        {
            int position = GetPoint();
            if (position == -1)
            {
                return;
            }

            ICommand command = null;

            if (EditMode.CHIP == m_mode)
            {
                // Erasing writes index 1 on the ground layer and 0 on every other layer.
                int deleteIndex = m_layer == FieldData.Layer.GROUND ? 1 : 0;
                command = new Client.ChangeTileCommand(position, m_layer, deleteIndex);
            }
            else
            {
                command = new Client.ChangeTileTypeCommand(position, FieldData.TileType.NORMAL);
            }
          
            //ネットワークにコマンド送信
            NetworkComponent.Instance.SendCommand(command);
        }
        else
        {
            // Clearing these on release lets the next press send to the same cell again.
            m_lastX = -1;
            m_lastY = -1;
        }
        #endregion

        #region 編集モード切り替え
        // A frame that returned early above, such as one with a button held over an unchanged
        // cell, skips this key check.
        if (EditMode.TILE_TYPE == m_mode)
        {
            //タイプ表示
            if (Input.GetKeyUp(KeyCode.W))
            {
                if (null != m_tileTypeComps)
                {
                    DestroyTileTypes();
                }
                else
                {
                    CreateTileTypes();
                }            
            }
        }      
        #endregion
    }

    #region マウス座標からタイルの座標を決める。
    int GetPoint()
    {
        Vector3 mp = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        if (mp.x == m_lastPosition.x && mp.y == m_lastPosition.y)
        {
            return -1;
        }


        // x is rounded by adding 0.5 and truncating, and y is truncated; for example, (2.6, 3.9)
        // gives x=3, y=3.
        int x = (int)(mp.x + 0.5f);
        int y = (int)(mp.y);

        if (x == m_lastX && y == m_lastY)
        {
            return -1;
        }
        m_lastX = x;
        m_lastY = y;

        FieldData field = StateManagerComponent.Instance.GameStateComp.FieldComp.Field;

        return field.GetPosition(x, y);
    }
    #endregion

    #region デバッグ用
    void DestroyTileTypes()
    {
        UnityEngine.Assertions.Assert.IsNotNull(m_tileTypeComps);

        //生成したデバック用タイルタイプを消去
        m_tileTypeComps.ForEach(comp =>
        {
            GameObject.DestroyImmediate(comp.gameObject);
        });
        m_tileTypeComps.Clear();
        // Setting the field to null marks the overlay as hidden, so the next W press rebuilds it.
        m_tileTypeComps = null;
    }

    void CreateTileTypes()
    {
        // Without a unit no overlay is built and the list stays null, so a later W press tries
        // again.
        if (null == UnitController.UnitComp)
        {
            return;
        }

        m_tileTypeComps = new List<TileTypeComponent>();

        FieldData field = UnitController.UnitComp.FieldData;
        GameObject prefab = Resources.Load<GameObject>("Prefabs/Field/TileType");

        for (int y = 0; y < field.Height; ++y)
        {
            for (int x = 0; x < field.Width; ++x)
            {
                GameObject obj = UnityEngine.Object.Instantiate(prefab);
                obj.SetParent(gameObject);
                // Cells are placed one per integer world position, row by row; a field 3 wide and
                // 2 high makes 6 objects.
                obj.transform.position = new Vector2(x, y);
                TileTypeComponent comp = obj.AddComponent<TileTypeComponent>();
                comp.Initialize(field.GetTileType(x, y));

                m_tileTypeComps.Add(comp);
            }
        }
    }
    #endregion

}
