/*
 * Shows a tile's type using sprites loaded once and shared by every tile.
 */
using UnityEngine;

public class TileTypeComponent : MonoBehaviour
{
    private static Sprite[] SPRITES;

    public void Initialize(FieldData.TileType tileType)
    {
        if (SPRITES == null)
        {
            SPRITES = Resources.LoadAll<Sprite>("Sprites/mapchip/col");
        }
        
        // The tile type's enum value is used as the index into the loaded sprites.
        gameObject.GetComponentInChildren<SpriteRenderer>().sprite = SPRITES[(int)tileType];
    }
}
