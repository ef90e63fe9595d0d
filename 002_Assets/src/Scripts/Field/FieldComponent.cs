/*
 * Owns the visible field. Create either instantiates a prebuilt map prefab for the field id or
 * builds tile and object GameObjects cell by cell from FieldData. It then sets the field's screen
 * effect and tells the server creation has finished. Tiles are tracked per layer by position in
 * m_tileComps and placed objects in m_fieldObjects; ChangeTile and SetFieldObject use these to
 * replace a single cell after updating the data. Elements register through AddElement and
 * RemoveElement, and the lookup and collision queries scan that list. Awake must run before Create
 * because it builds the per-layer dictionaries, and Release returns tiles to TilePool and turns
 * the screen effect off.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class FieldComponent : MonoBehaviour
{
    public FieldData Field { get; private set; }

    /// <summary>
    /// Every registered field element; all position and id lookups scan this list linearly.
    /// </summary>
    private List<FieldElementComponent> m_elements;

    /// <summary>
    /// Per layer, the tile component at each position. Only tiles built by CreateTile are added, so
    /// a map loaded from a prefab leaves these empty.
    /// </summary>
    private Dictionary<FieldData.Layer, Dictionary<int, TileComponent>> m_tileComps;

    /// <summary>
    /// Placed object per position, filled by CreateObject.
    /// </summary>
    private Dictionary<int, GameObject> m_fieldObjects;
    GameObject tilesRoot;
    public void ToggleShowName()
    {
        // Only UnitComponent elements have names to toggle; other elements are skipped.
        foreach (var elem in m_elements)
        {
            if (elem is UnitComponent)
            {
                (elem as UnitComponent).ToggleShowName();
            }
        }
    }

    protected void Awake()
    {
        m_elements = new List<FieldElementComponent>();

        m_tileComps = new Dictionary<FieldData.Layer, Dictionary<int, TileComponent>>();
        // CreateTile and ChangeTile accept only the layers keyed here; indexing any other layer
        // throws KeyNotFoundException.
        m_tileComps[FieldData.Layer.GROUND] = new Dictionary<int, TileComponent>();
        m_tileComps[FieldData.Layer.GROUND_UPPER] = new Dictionary<int, TileComponent>();
        m_tileComps[FieldData.Layer.FRONT] = new Dictionary<int, TileComponent>();

        m_fieldObjects = new Dictionary<int, GameObject>();
    }

    public void Create(FieldData fieldData)
    {
        Field = fieldData;
        // Tiles are parented under the child named Tiles, which must exist: if it does not, Find
        // returns null and this line throws.
        tilesRoot = transform.Find("Tiles").gameObject;
        var start = DateTime.Now;
        var map = ResourceLoader.CreateObject("Prefabs/Field/Maps/Map_" + fieldData.FieldId);

            
        if (map != null)
        {
            Debug.Log("Load CreatedMap: " + fieldData.FieldId);
            map.SetParent(transform);
        }
        else
        {

            Debug.LogWarning("Create Map: " + fieldData.FieldId);
            // Per cell, the ground layer is built first, then the layer above it, then the front
            // layer, then the cell's object.
            for (int y = 0; y < fieldData.Height; ++y)
            {
                for (int x = 0; x < fieldData.Width; ++x)
                {
                    // 土台
                    CreateTile(x, y, FieldData.Layer.GROUND);
                    // 水面
                    CreateTile(x, y, FieldData.Layer.GROUND_UPPER);
                    // 上部
                    CreateTile(x, y, FieldData.Layer.FRONT);
                    // 置物
                    CreateObject(x, y);
                }
            }
        }

        GameObject.Find("ScreenFXCamera").GetComponent<ScreenFXComponent>().ActiveFX(fieldData.ScreenFX);

        var time = DateTime.Now - start;
        Debug.LogWarning("Create time: " + time);
        // Sent only after the map and the screen effect are in place, on both build paths.
        NetworkComponent.Instance.SendCommand(new Client.EndCreateFieldCommand());
    }

    private void CreateObject(int x, int y)
    {
        // A cell whose object is NONE gets no object.
        FieldObjectType? type = Field.GetObject(x, y);
        if (type == FieldObjectType.NONE)
        {
            return;
        }

        var prefabName = type.ToString();

        GameObject obj = ResourceLoader.CreateObject(Resources.Load("Prefabs/Field/FieldObject/" + prefabName));
        obj.name = type.ToString() + "(" + x + ":" + y + ")";
        obj.SetParent(transform.Find("Tiles"));
        obj.transform.position = new Vector2(x, y);
        // Objects always sort in the front layer, whatever layer their cell uses.
        obj.GetComponentInChildren<FieldSortComponent>().Initialize(FieldData.Layer.FRONT);
        // Keyed by position so SetFieldObject can find and destroy it later.
        m_fieldObjects[Field.GetPosition(x, y)] = obj;
    }


    private void CreateTile(int x, int y, FieldData.Layer layer)
    {
        // Cells whose computed position is 0, and cells whose tile index on this layer is 0, get
        // no tile.
        if (Field.GetPosition(x, y) == 0 || Field.GetTileIndex(layer, x, y) == 0)
        {
            return;
        }

        // Takes an object from the pool for the tile and adds a TileComponent if it lacks one.
        var tile = TilePool.Instance.Create(layer, x, y, tilesRoot).GetOrAddComponent<TileComponent>();
        tile.Initialize(Field, layer, x, y);
        m_tileComps[layer][Field.GetPosition(x, y)] = tile;
    }

    public void ChangeTile(FieldData.Layer layer, int position, int index)
    {
        // The data changes first, so the rebuilt tile and its neighbours read the new index.
        Field.ChangeTile(layer, position, index);

        int x = 0;
        int y = 0;
        Field.GetXY(position, out x, out y);

        if (m_tileComps[layer].ContainsKey(position))
        {
            // The old tile is destroyed outright rather than returned to the pool.
            GameObject.DestroyImmediate(m_tileComps[layer][position].gameObject);
            m_tileComps[layer].Remove(position);
        }
        CreateTile(x, y, layer);

        // All eight surrounding cells on the same layer that have a tile component get Refresh
        // called after the change; positions without one are skipped.
        var offsets = new List<Pair<int, int>>();
        offsets.Add(new Pair<int, int>(-1, +1));
        offsets.Add(new Pair<int, int>(0, +1));
        offsets.Add(new Pair<int, int>(+1, +1));

        offsets.Add(new Pair<int, int>(-1, 0));
        offsets.Add(new Pair<int, int>(+1, 0));

        offsets.Add(new Pair<int, int>(-1, -1));
        offsets.Add(new Pair<int, int>(0, -1));
        offsets.Add(new Pair<int, int>(+1, -1));

        foreach (var offset in offsets)
        {
            int pos = Field.GetPosition(x + offset.t1, y + offset.t2);
            if (m_tileComps[layer].ContainsKey(pos))
            {
                m_tileComps[layer][pos].Refresh();
            }
        }
    }

    public void SetFieldObject(int position, FieldObjectType type)
    {
        // The data changes first; then the old object is destroyed and CreateObject builds the new
        // one, which builds nothing for NONE.
        Field.SetFieldObject(position, type);


        if (m_fieldObjects.ContainsKey(position))
        {
            GameObject.DestroyImmediate(m_fieldObjects[position]);
            m_fieldObjects.Remove(position);
        }
        int x = 0;
        int y = 0;
        Field.GetXY(position, out x, out y);
        CreateObject(x, y);
    }

    public void AddElement(FieldElementComponent elemComp)
    {
        m_elements.Add(elemComp);
    }

    public void RemoveElement(FieldElementComponent elemComp)
    {
        m_elements.Remove(elemComp);
    }

    /// <summary>
    /// A cell blocks if the map says so, or if any seed or any unit other than a Slime stands on
    /// it. On an open cell, other elements and Slimes do not block.
    /// </summary>
    public bool IsCollision(int x, int y)
    {
        var isColl = Field.IsCollision(x, y);
        if (isColl == false)
        {
            var position = Field.GetPosition(x, y);
            foreach (var elem in GetElementsByPos(position))
            {
                if (elem is SeedComponent ||
                    (elem is UnitComponent && (elem as UnitComponent).UnitType != UnitType.Slime))
                {
                    return true;
                }
            }
        }
        return isColl;
    }

    public FieldElementComponent GetElementByPos(int pos)
    {
        // Returns the first registered element at the position, or null when there is none.
        return GetElementsByPos(pos).FirstOrDefault();
    }

    /// <summary>
    /// Lazy iterator over m_elements. Adding or removing elements while it is being enumerated
    /// makes the List throw InvalidOperationException.
    /// </summary>
    public IEnumerable<FieldElementComponent> GetElementsByPos(int pos)
    {
        foreach (var elem in m_elements)
        {
            if (elem.Position == pos)
            {
                yield return elem;
            }
        }
    }

    /// <summary>
    /// Collects units within a Manhattan distance of range. Range 1 covers the cell itself and its
    /// four orthogonal neighbours; range 0 covers only units on the cell.
    /// </summary>
    public List<UnitComponent> GetUnitsByPos(int pos, int range)
    {
        var list = new List<UnitComponent>();

        int x = 0;
        int y = 0;
        Field.GetXY(pos, out x, out y);

        foreach (var elem in m_elements)
        {
            if (elem is UnitComponent)
            {
                var unitPos = elem.Position;
                int unitX = 0;
                int unitY = 0;
                Field.GetXY(unitPos, out unitX, out unitY);
                if (Mathf.Abs(x - unitX) + Mathf.Abs(y - unitY) <= range)
                {
                    list.Add(elem as UnitComponent);
                }
            }
        }

        return list;
    }

    public UnitComponent GetPlayerByCharaId(long charaId)
    {
        foreach (var elem in m_elements)
        {
            // Matches on a Player view's CharaId; the first match wins.
            if (elem.View is ElementView.Player &&
                (elem.View as ElementView.Player).CharaId == charaId)
            {
                // Null if the matching element is not a UnitComponent.
                return elem as UnitComponent;
            }
        }
        return null;
    }

    public FieldElementComponent GetElementById(long elementId)
    {
        foreach (var elem in m_elements)
        {
            if (elem.ElementId == elementId)
            {
                return elem;
            }
        }
        return null;
    }


    /// <summary>
    /// Returns every tracked tile to TilePool and empties the tile dictionaries, including the
    /// per-layer entries Awake created. Field objects and elements are left alone.
    /// </summary>
    public void Release()
    {
        Debug.LogWarning("Release tile components.");
        if (m_tileComps != null)
        {
            // An exception from any tile stops the loop and is logged, and the outer dictionary is
            // still cleared afterward.
            try
            {
                foreach (KeyValuePair<FieldData.Layer, Dictionary<int, TileComponent>> p in m_tileComps)
                {
                    if (p.Value == null)
                    {
                        Debug.LogWarning("!!!!!!!!!!!p.Value == null");
                        continue;
                    }

                    if (p.Value.Values == null)
                    {
                        Debug.LogWarning("!!!!!!!!!!!p.Value.Values == null");
                        continue;
                    }

                    // Tiles already destroyed are logged instead of released.
                    foreach (TileComponent tile in p.Value.Values)
                    {
                        if (tile != null && tile.gameObject != null)
                        {
                            TilePool.Instance.Release(tile.gameObject);
                        }
                        else
                        {
                            Debug.LogWarning("GameObject is null!!!");
                        }

                    }
                    p.Value.Clear();
                }
            }
            catch (Exception ex)
            {
                Debug.LogWarning("" + ex);
            }
            m_tileComps.Clear();
        }
        else
        {
            Debug.LogWarning("m_tileComps is null!!");
        }

        // If the camera exists, its effect is reset to NONE.
        GameObject screenCamera = GameObject.Find("ScreenFXCamera");
        if (screenCamera != null)
        {
            screenCamera.GetComponent<ScreenFXComponent>().ActiveFX(ScreenFXType.NONE);
        }
        else
        {
            Debug.LogWarning("screenCamera is null!!!!!!!");
        }

    }
}
