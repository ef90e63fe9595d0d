/*
 * Holds the Resources path of the damage sprite.
 */
using UnityEngine;

public static class SpritePath
{
    public readonly static string DAMAGE = "Sprites/damage";
}
