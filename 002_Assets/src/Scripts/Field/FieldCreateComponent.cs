/*
 * Builds a single 10×10 quad mesh centred on the origin at start, then draws it every frame with a
 * tile sprite's texture. The texture goes through a property block, so the shared material itself
 * is not changed.
 */
using UnityEngine;



public class FieldCreateComponent : MonoBehaviour
{
    // タイルのメッシュ情報
    Mesh m_mesh;

    public Material m_material;

    Sprite[] m_sprites;
    protected void Start()
    {
        // Update reads index 1, so the sheet must hold at least two sprites.
        m_sprites = Resources.LoadAll<Sprite>("Sprites/mapchip/tiles");

        // GetRect(10, 10) gives a rectangle from (-5, -5) with width and height 10, so xMin is -5
        // and xMax is 5.
        var rect = GetRect(10, 10);
        m_mesh = new Mesh();
        m_mesh.vertices = new Vector3[] {
            new Vector3(rect.xMin, rect.yMin, 0.0f),
            new Vector3(rect.xMax, rect.yMin, 0.0f),
            new Vector3(rect.xMax, rect.xMax, 0.0f),
            new Vector3(rect.xMin, rect.xMax, 0.0f),
        };

        // The UV values span 0 to 1, so the quad maps the whole texture.
        m_mesh.uv = new Vector2[] {
            new Vector2(0.0f/ 128, 0.0f/ 128),
            new Vector2(128.0f / 128, 0.0f / 128),
            new Vector2(128.0f / 128, 128.0f / 128),
            new Vector2(0.0f / 128, 128.0f / 128)
        };
        // Two triangles share the 0–2 diagonal to form the quad.
        m_mesh.triangles = new int[] { 0, 1, 2, 0, 2, 3 };
        m_mesh.RecalculateNormals();
        m_mesh.RecalculateBounds();

        transform.position = Vector2.zero;
    }

    protected void Update()
    {
        var block = new MaterialPropertyBlock();
       block.SetTexture("_MainTex", m_sprites[1].texture);

        Vector3 position = new Vector3(0, 0);

        // Draws on layer 10 in every camera (null), using submesh 0.
        Graphics.DrawMesh(m_mesh, position, Quaternion.identity, m_material, 10, null ,0, block);

    }

    private Rect GetRect(int w, int h)
    {
        // Integer division truncates, so an odd width of 5 starts at -2, not -2.5.
        return new Rect(-w / 2, -h / 2, w, h);
    }

    class TileData
    {
        public Vector2 Position { get; set; }

        public Mesh Mesh { get; set; }
    }
}
