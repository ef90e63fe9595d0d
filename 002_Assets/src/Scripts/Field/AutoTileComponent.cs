/*
 * Picks one quarter-cell sprite for an auto-tiled cell. Initialize places the object in one of the
 * four corners of its cell, loads the sprite sheet chosen by the tile index, and asks GetIndex
 * which entry fits that corner. GetIndex decides by testing the three neighbours toward that
 * corner with IsOtherTile. The field, layer and tile index stored by Initialize are the state
 * those helpers read, so Initialize must run before either is used, and Awake must already have
 * cached the renderer.
 */
using UnityEngine;

public class AutoTileComponent : MonoBehaviour
{
    SpriteRenderer m_mainRenderer;

    int m_tileIndex;
    FieldData m_field;
    FieldData.Layer m_layer;

    protected void Awake()
    {
        m_mainRenderer = gameObject.GetComponent<SpriteRenderer>();
    }

    public void Initialize(FieldData field,FieldData.Layer layer, int tileIndex, int corner, int x , int y)
    {
        m_tileIndex = tileIndex;
        m_field = field;
        m_layer = layer;
        // If the cell no longer holds this tile index, the object is left unpositioned, unsorted
        // and without a sprite.
        if (field.GetTileIndex(m_layer, x, y) != m_tileIndex)
        {
            return;
        }

        float dx = 0;
        float dy = 0;
        // Corners 0 to 3 are top-left, top-right, bottom-left and bottom-right. A quarter-unit
        // offset centres the object in that quarter, with positive y meaning up.
        switch (corner)
        {
            case 0: dx = -0.25f; dy = +0.25f; break;
            case 1: dx = +0.25f; dy = +0.25f; break;
            case 2: dx = -0.25f; dy = -0.25f; break;
            case 3: dx = +0.25f; dy = -0.25f; break;
        }
        transform.localPosition = new Vector2(dx, dy);

        string path = "Sprites/mapchip/";
        switch (m_tileIndex)
        {
            case 2: path += "floor_tiles"; break;
            case 4: path += "wall_tiles_0"; break;
            case 10: path += "desk_tiles"; break;
            case 11: path += "block_tiles_0"; break;
            case 24: path += "wood_fence_tiles"; break;
            case 28: path += "mat_tiles_0"; break;
            case 38: path += "wood_tiles_0"; break;
            case 41: path += "wall_tiles_1"; break;
            case 46: path += "water_tiles_1"; break;
            case 49: path += "block_tiles_1"; break;
            case 51: path += "wall_tiles_2"; break;
            case 52: path += "floor_tiles_2"; break;
            case 53: path += "block_tiles_2"; break;
            case 61: path += "wall_tiles_3"; break;
            case 80: path += "wall_tiles_4"; break;
            case 86: path += "wall_tiles_5"; break;
            case 91: path += "floor_tiles_3"; break;
        }

        Sprite[] sprites = Resources.LoadAll<Sprite>(path);
        // Stays 8 only when corner is outside 0 to 3.
        int index = 8;

        // Each corner passes its own base entry and the x and y directions pointing toward it, so
        // corner 1 checks the cells to the right, above and up-right.
        switch (corner)
        {
            case 0://左上
                index = GetIndex(0, x, y, -1, +1);
                break;
            case 1://右上
                index = GetIndex(1, x, y, +1, +1);
                break;
            case 2://左下
                index = GetIndex(10, x, y, -1, -1);
                break;
            case 3://右下
                index = GetIndex(11, x, y, +1, -1);
                break;
        }
        // Resets sorting so the next Update re-sorts this object in the given layer.
        gameObject.GetComponent<FieldSortComponent>().Initialize(layer);
        m_mainRenderer.sprite = sprites[index];
    }

    bool IsOtherTile(int x , int y)
    {
        // Cells off the map count as the same tile, so tiles at the field edge draw as if they
        // continued past it.
        if (x < 0 || y < 0 || x >= m_field.Width || y >= m_field.Height)
        {
            return false;
        }
        return m_field.GetTileIndex(m_layer, x, y) != m_tileIndex;
    }

    int GetIndex(int baseIndex, int x, int y , int dx, int dy)
    {
        // When both orthogonal neighbours differ, the corner gets its base entry whatever the
        // diagonal holds. Example for corner 1 at base 1: only the cell above differing gives 5,
        // only the cell to the right gives 7, only the up-right diagonal gives 3, and none
        // differing gives 9.
        if (IsOtherTile(x + dx, y + dy ) &&
            IsOtherTile(x + dx, y       ) &&
            IsOtherTile(x,       y + dy ))
        {
            return baseIndex;
        }

        if (IsOtherTile(x + dx , y   ) &&
            IsOtherTile(x      , y + dy  ))
        {
            return baseIndex;
        }

        if (IsOtherTile(x, y + dy ))
        {
            return baseIndex + 4;
        }

        if (IsOtherTile(x + dx, y))
        {
            return baseIndex + 6;
        }

        if (IsOtherTile(x + dx, y + dy))
        {
            return baseIndex + 2;
        }

        return baseIndex + 8;
    }
}
