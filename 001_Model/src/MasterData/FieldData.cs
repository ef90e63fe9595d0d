/*
 * Holds one map as same-sized grids: visible tile numbers per layer, a tile type per cell, placed
 * field objects and collision flags, plus serialized metadata such as BGM, boss-room flag, screen
 * effect and name. Width and Height are read from the tile-type grid, so every bounds check
 * depends on m_types existing. Callers address cells either by x and y or by one row-major
 * position number, and GetPosition and GetXY convert between the two. IsCollision decides blocking
 * from tile types.
 */
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// フィールドデータ.
/// </summary>
[ProtoContract]
public class FieldData
{
    /// <summary>可視レイヤー.</summary>
    public enum Layer
    {
        /// <summary>地面. </summary>
        GROUND,

        /// <summary>地面の上に敷く.</summary>
        GROUND_UPPER,

        /// <summary>その他の要素.</summary>
        ELEMENT,

        /// <summary>オブジェクト前.</summary>
        FRONT
    }
    
    /// <summary>マップタイルタイプ. </summary>
    public enum TileType
    {
        /// <summary>通行許可.</summary>
        NORMAL,

        /// <summary>通行禁止.</summary>
        COLLISION,

        /// <summary>釣り.</summary>
        FISHING,

        /// <summary>農耕.</summary>
        FARMER,
        
        /// <summary>モンスター禁止.</summary>
        NO_ENEMY,
    }

    /// <summary>衝突情報.</summary>
    [ProtoMember(1)]
    private PositionData<bool> m_collisions;
    
    /// <summary>可視タイルデータ.</summary>
    [ProtoMember(2)]
    private Dictionary<Layer, PositionData<int>> m_tiles;
    
    /// <summary>オブジェクトタイプ. 松明とか</summary>
    [ProtoMember(3)]
    private PositionData<FieldObjectType> m_objects;
    
    /// <summary>フィールドid.</summary>
    [ProtoMember(4)]
    public int FieldId
    {
        get;
        private set;
    }

    /// <summary>BGM.</summary>
    [ProtoMember(5)]
    public Sound.BGM? BGM
    {
        get;
        set;
    }

    /// <summary>ボス部屋かどうか.</summary>
    [ProtoMember(6)]
    public bool IsBossRoom
    {
        get;
        set;
    }

    /// <summary>タイルタイプ.</summary>
    [ProtoMember(7)]
    private PositionData<TileType> m_types;

    /// <summary>スクリーンエフェクト(毒液とか).</summary>
    [ProtoMember(8)]
    public ScreenFXType ScreenFX
    {
        get;
        set;
    }

    /// <summary>名前.</summary>
    [ProtoMember(9)]
    public string Name
    {
        get;
        set;
    }

    /// <summary>
    /// サーバ専用安全地帯になっているかどうか.
    /// 絶対にシリアライズしないの.
    /// </summary>
    public bool IsSafetyArea
    {
        // Has no ProtoMember attribute, so protobuf-net leaves it out of serialized data and it
        // comes back as false after deserializing.
        get;
        set;
    }
    
    /// <summary>フィールド横幅. </summary>
    public int Width
    {
        get
        {
            // On an instance made by the parameterless constructor, this works only after
            // deserialization has filled m_types.
            return m_types.Width;
        }
    }
    
    /// <summary>フィールド高さ. </summary>
    public int Height
    {
        get
        {
            return m_types.Height;
        }
    }

    /// <summary>
    /// デフォルトコンストラクタ.
    /// </summary>
    public FieldData()
    {
    }

    /// <summary>フィールドIDを強引に変えてほしい.</summary>
    public void SetFieldId(int fieldId)
    {
        // Changes only the id; every grid keeps its contents.
        FieldId = fieldId;
    }
    
    /// <summary>
    /// サイズを指定して初期化するコンストラクタ.
    /// </summary>
    /// <param name="fieldId">Id.</param>
    /// <param name="w">横幅.</param>
    /// <param name="h">高さ.</param>
    public FieldData(int fieldId, int w, int h)
    {
        // 情報を作る
        FieldId = fieldId;
        BGM = null;
        
        // 衝突
        m_collisions = new PositionData<bool>(w, h);
        
        // タイル
        m_tiles = new Dictionary<Layer, PositionData<int>>();
        // Only GROUND, GROUND_UPPER and FRONT get grids; ELEMENT has none, so ChangeTile ignores
        // it and GetTileIndex with it throws KeyNotFoundException.
        m_tiles[Layer.GROUND] = new PositionData<int>(w, h);
        m_tiles[Layer.GROUND_UPPER] = new PositionData<int>(w, h);
        m_tiles[Layer.FRONT] = new PositionData<int>(w, h);

        // オブジェクト
        m_objects = new PositionData<FieldObjectType>(w, h);
        
        // タイルタイプ
        m_types = new PositionData<TileType>(w, h);

        // 初期化
        for (int y = 0; y < Height; ++y)
        {
            // These loops are bounded by Height and Width, which read m_types, so m_types must be
            // created above before any fill runs.
            for (int x = 0; x < Width; ++x)
            {
                m_tiles[Layer.GROUND].SetData(x, y, 1);
            }
        }
        
        for (int y = 0; y < Height; ++y)
        {
            for (int x = 0; x < Width; ++x)
            {
                m_tiles[Layer.GROUND_UPPER].SetData(x, y, 0);
            }
        }
        
        for (int y = 0; y < Height; ++y)
        {
            for (int x = 0; x < Width; ++x)
            {
                m_tiles[Layer.FRONT].SetData(x, y, 0);
            }
        }
        
        for (int y = 0; y < Height; ++y)
        {
            for (int x = 0; x < Width; ++x)
            {
                // Every cell starts as COLLISION, so a new field blocks all movement in
                // IsCollision until SetTileType opens cells.
                m_types.SetData(x, y, TileType.COLLISION);
            }
        }
    }
    
    /// <summary>
    /// 更新します.
    /// </summary>
    public void Update()
    {
    }
 
    /// <summary>
    /// タイルを変更します.
    /// </summary>
    /// <param name="layer">レイヤー.</param>
    /// <param name="position">場所.</param>
    /// <param name="index">タイルの番号.</param>
    public void ChangeTile(Layer layer, int position, int index)
    {
        if (!m_tiles.ContainsKey(layer))
        {
            // 無いレイヤーは無視する
            return;
        }
        
        // XYから取得したデータを代入.
        int x, y;
        // Position 23 on a width-10 field splits into x 3, y 2; no bounds check is done here, so
        // an out-of-range position goes straight to SetData.
        GetXY(position, out x, out y);
        m_tiles[layer].SetData(x, y, index);
    }

    /// <summary>フィールドオブジェクトを置きます.</summary>
    public void SetFieldObject(int position, FieldObjectType type)
    {
        int x, y;
        GetXY(position, out x, out y);
        m_objects.SetData(x, y, type);
    }

    /// <summary>配置を強制的に変更します.</summary>
    public void SetTileType(int position, TileType tileType)
    {
        int x, y;
        GetXY(position, out x, out y);
        m_types.SetData(x, y, tileType);
    }
    
    /// <summary>
    /// タイルセット上の座標からタイル番号を取得します.
    /// </summary>
    /// <param name="layer">レイヤー.</param>
    /// <param name="x">タイルセット上の座標X.</param>
    /// <param name="y">タイルセット上の座標Y.</param>
    /// <returns>タイル添字.</returns>
    public int GetTileIndex(Layer layer, int x, int y)
    {
        return m_tiles[layer].GetData(x, y);
    }
    
    /// <summary>
    /// 座標からオブジェクトを取得します.
    /// </summary>
    /// <param name="x">X.</param>
    /// <param name="y">Y.</param>
    /// <returns>オブジェクトのタイプ.</returns>
    public FieldObjectType? GetObject(int x, int y)
    {
        return m_objects.GetData(x, y);
    }

    /// <summary>移動できないかどうかを返します.</summary>
    /// <param name="x">x.</param>
    /// <param name="y">y.</param>
    public bool IsCollision(int x, int y)
    {
        if (x >= 0 && y >= 0 && x < Width && y < Height)
        {
            // 衝突情報があったらtrue
            TileType type = m_types.GetData(x, y);
            // FISHING tiles also block movement; NORMAL, FARMER and NO_ENEMY cells do not.
            if (type == TileType.COLLISION || type == TileType.FISHING)
            {
                return true;
            }

            // それ以外はfalse
            return false;
        }

        // Cells outside the field count as blocked.
        return true;
    }

    /// <summary>タイルタイプを返してくれおー.</summary>
    public TileType GetTileType(int x, int y)
    {
        // Outside the field this returns NORMAL rather than a blocking type, unlike IsCollision.
        if (x >= 0 && y >= 0 && x < Width && y < Height)
        {
            return m_types.GetData(x, y);
        }        
        // デフォルトをノーマルにする
        return TileType.NORMAL;
    }
    
    /// <summary>Position数値を返します.</summary>
    /// <param name="x">x.</param>
    /// <param name="y">y.</param>
    /// <returns>position.</returns>
    public int GetPosition(int x, int y)
    {
        // Row-major index: x 3, y 2 on width 10 gives 3 + 2 * 10 = 23. Neither coordinate is
        // range-checked.
        return x + y * Width;
    }
    
    /// <summary>x位置とy位置を返します.</summary>
    /// <param name="position">ポジション.</param>
    /// <param name="x">x.</param>
    /// <param name="y">y.</param>
    public void GetXY(int position, out int x, out int y)
    {
        // Reverses GetPosition with the remainder and quotient by Width; a Width of 0 makes both
        // throw DivideByZeroException.
        x = position % Width;
        y = position / Width;
    }

    /// <summary>デバッグ用.</summary>
    public override string ToString()
    {
        // A null Name is concatenated as an empty string.
        return "id: " + FieldId + " " + Name;
    }
}
