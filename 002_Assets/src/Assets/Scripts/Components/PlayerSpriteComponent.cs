/*
 * Adds a component whose Start and Update do nothing.
 */
using UnityEngine;

public class PlayerSpriteComponent : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
