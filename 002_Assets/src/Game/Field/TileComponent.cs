/*
 * Draws one cell of a field layer. Initialize stores the field, layer and coordinates, then reads
 * the cell's tile index. If that index is in the shared auto-tile list, the main renderer is
 * hidden and four child auto tiles are built from a prefab. Any other index shows the main
 * renderer with the sprite at that position in the loaded tile sprites. Refresh clears the
 * children and rebuilds them from current field data. Awake must run before Initialize, because it
 * fills the list and fetches the renderer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TileComponent : MonoBehaviour
{
    public int Position { get; private set; }

    public FieldData.Layer Layer
    {
        get { return m_layer; }
    }

    /// <summary>
    /// Shared by every tile and filled once, by the first Awake that finds it null.
    /// </summary>
    private static List<int> AUTO_TILE_INDEXES;
    /// <summary>
    /// Loaded on the first Initialize; a tile index is used directly as a position in this array.
    /// </summary>
    private static Sprite[] DEFAULT_SPRITES;
    private static GameObject AUTO_TILE_PREFAB;

    private SpriteRenderer m_mainRenderer;

    private FieldData m_field;
    private FieldData.Layer m_layer;
    private int m_x;
    private int m_y;
    /// <summary>
    /// Child auto tiles owned by this tile; they are destroyed and cleared before every rebuild so
    /// children never pile up.
    /// </summary>
    private List<AutoTileComponent> m_autoTileComps;

    protected void Awake()
    {
        if (AUTO_TILE_INDEXES == null)
        {
            AUTO_TILE_INDEXES = new List<int>()
            {
                2, 4, 10, 11, 24, 28, 38, 41, 46,
                49, 51, 52, 53, 61, 80, 86, 91,
            };
        }

        m_mainRenderer = gameObject.GetComponent<SpriteRenderer>();
        m_autoTileComps = new List<AutoTileComponent>(4);
    }

    public void Initialize(FieldData fieldData, FieldData.Layer layer, int x, int y)
    {
        // A tile can be initialized again after reuse, so children from its previous cell are
        // removed first.
        if (this.m_autoTileComps.Count > 0)
        {
            m_autoTileComps.ToArray().ForEach(obj =>
            {
                DestroyImmediate(obj.gameObject);
            });

            this.m_autoTileComps.Clear();
        }

        // reset scale
        transform.localScale = new Vector2(1.005f, 1.005f);

        this.m_field = fieldData;
        this.m_layer = layer;
        this.m_x = x;
        this.m_y = y;

        Position = m_field.GetPosition(m_x, m_y);

        if (DEFAULT_SPRITES == null)
        {
            DEFAULT_SPRITES = Resources.LoadAll<Sprite>("Sprites/mapchip/tiles");
        }

        if (IsAutoTile())
        {
            AddAutoTiles();
        }
        else
        {
            Show();
            int idx = m_field.GetTileIndex(this.m_layer, this.m_x, this.m_y);

            // An index past the sprite count leaves the previous sprite in place and only logs the
            // cell's coordinates.
            if (idx < DEFAULT_SPRITES.Length)
            {
                m_mainRenderer.sprite = DEFAULT_SPRITES[idx];
            }
            else
            {
                Debug.LogWarning(m_x + "/" + m_y);
            }
        }
    }

    public void Refresh()
    {
        if (this.m_autoTileComps.Count > 0)
        {
            m_autoTileComps.ToArray().ForEach(obj =>
            {
                // Entries whose objects were already destroyed are skipped here.
                if (obj != null && obj.gameObject != null)
                    DestroyImmediate(obj.gameObject);
            });

            this.m_autoTileComps.Clear();
        }

        if (IsAutoTile())
        {
            AddAutoTiles();
        }
        else
        {
            // The sprite is not reassigned here, so it keeps whatever Initialize set.
            Show();
        }
    }

    public void Show()
    {
        m_mainRenderer.enabled = true;
    }

    public void Hide()
    {
        m_mainRenderer.enabled = false;
    }

    private bool IsAutoTile()
    {
        // Reads the field each call, so a tile index changed after Initialize changes the result
        // on Refresh.
        return AUTO_TILE_INDEXES.Contains(m_field.GetTileIndex(m_layer, m_x, m_y));
    }

    private void AddAutoTiles()
    {
        Hide();

        if (AUTO_TILE_PREFAB == null)
        {
            AUTO_TILE_PREFAB = Resources.Load("Prefabs/Field/AutoTile") as GameObject;
        }

        // Builds four children, passing each its number i from 0 to 3 along with the tile index
        // and cell coordinates.
        for (int i = 0; i < 4; i++)
        {
            var autoTileObject = ResourceLoader.CreateObject(AUTO_TILE_PREFAB);
            autoTileObject.SetParent(gameObject);
            // Set after parenting, so each child matches this tile's scale.
            autoTileObject.transform.localScale = Vector2.one;
            var autoTile = autoTileObject.GetComponent<AutoTileComponent>();
            autoTile.Initialize(m_field, m_layer, m_field.GetTileIndex(m_layer, m_x, m_y), i, m_x, m_y);
            autoTile.GetComponent<FieldSortComponent>().UpdateSortOrder(true);

            m_autoTileComps.Add(autoTile);
        }
    }
}
