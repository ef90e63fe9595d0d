/*
 * Shows a seed on the field with a sprite picked by its seed id and status. Sprite sheets are
 * cached per seed id in a static table shared by all seeds, so each sheet loads once.
 */
using UnityEngine;
using System.Collections.Generic;

public class SeedComponent : FieldElementComponent
{
    /// <summary>
    /// Created in OnAwake, so OnAwake must run before Initialize reads it; keyed by seed id.
    /// </summary>
    static Dictionary<int, Sprite[]> SPRITES;

    SpriteRenderer m_spriteRenderer;

    protected override void OnAwake()
    {
        if (SPRITES == null)
        {
            SPRITES = new Dictionary<int, Sprite[]>();
        }

        m_spriteRenderer = gameObject.GetComponentInNamedChild<SpriteRenderer>("Sprite");
    }

    public override void Initialize(ElementView.Element view)
    {
        base.Initialize(view);

        var seedView = view as ElementView.Seed;

        if (SPRITES.ContainsKey(seedView.SeedId) == false)
        {
            // Loads every sprite from the seed's sheet, in the order the sheet provides them.
            SPRITES[seedView.SeedId] =  Resources.LoadAll<Sprite>("Sprites/Seed/seed_" + seedView.SeedId);
        }
        UpdateSprite(seedView.StatusType);
        gameObject.GetComponent<FieldSortComponent>().Initialize(FieldData.Layer.GROUND_UPPER);
    }

    public void UpdateSprite(SeedStatusType statusType)
    {
        var seedView = View as ElementView.Seed;
        // The status value is the array index, so status 2 shows the third sprite of that seed's
        // sheet.
        m_spriteRenderer.sprite = SPRITES[seedView.SeedId][(int)statusType];
    }
}
