/*
 * Keeps a queue of inactive tile objects made from one prefab, so field tiles are reused instead
 * of recreated. Awake publishes the instance. Initialize must run before Create or Release,
 * because it builds the queue and loads the prefab, then pre-creates 48 × 48 = 2304 tiles. Create
 * takes a tile from the queue and Release returns it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TilePool : MonoBehaviour
{
    public static TilePool Instance { get; private set; }

    private static readonly string PATH = "Prefabs/Field/Tile";

    private Queue<GameObject> m_gameObjects;
    private GameObject m_tilePrefab;

    protected void Awake()
    {
        Instance = this;
    }

    public void Initialize()
    {
        m_gameObjects = new Queue<GameObject>();
        m_tilePrefab = Resources.Load(PATH) as GameObject;

        for (int i = 0; i < 48 * 48; i++)
        {
            var go = ResourceLoader.CreateObject(m_tilePrefab);
            go.SetParent(gameObject);
            m_gameObjects.Enqueue(go);
        }
    }

    /// <summary>
    /// Fills the queue like Initialize but creates one tile per frame, calling callback after 2304
    /// frames. It needs the queue and prefab that Initialize sets up.
    /// </summary>
    IEnumerator LoadTiles(System.Action callback)
    {
        for (int i = 0; i < 48 * 48; i++)
        {
            var go = ResourceLoader.CreateObject(m_tilePrefab);
            go.SetParent(gameObject);
            m_gameObjects.Enqueue(go);

            yield return null;
        }

        callback();
    }

    public GameObject Create(FieldData.Layer layer, int x, int y, GameObject parent)
    {
        // An empty pool grows by one object, so Dequeue never runs on an empty queue.
        if (m_gameObjects.Count <= 0)
        {
            m_gameObjects.Enqueue(ResourceLoader.CreateObject(m_tilePrefab));
        }

        var tile = m_gameObjects.Dequeue();
        tile.SetActive(true);
        tile.SetParent(parent);
        tile.transform.position = new Vector2(x, y);
        // The sort component is set up for the layer on every checkout; Release clears
        // IsInitialized to match.
        tile.GetComponentInChildren<FieldSortComponent>().Initialize(layer);

        return tile;
    }

    public void Release(GameObject releaseObject)
    {
        releaseObject.SetParent(gameObject);
        releaseObject.name = "PoolTile";
        releaseObject.GetComponentInChildren<FieldSortComponent>().IsInitialized = false;
        releaseObject.SetActive(false);
        m_gameObjects.Enqueue(releaseObject);
    }
}
