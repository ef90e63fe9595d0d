// Stand-in for Unity (UnityEngine): Mesh, vertex data that is stored, never drawn.
using System;

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];

        public Vector2[] uv { get; set; } = new Vector2[0];

        public int[] triangles { get; set; } = new int[0];

        internal Vector3[] Normals { get; private set; } = new Vector3[0];

        internal Bounds Bounds { get; private set; }

        /// <summary>A flat mesh facing the camera: every normal is (0, 0, -1).</summary>
        public void RecalculateNormals()
        {
            Normals = new Vector3[vertices.Length];
            Array.Fill(Normals, new Vector3(0f, 0f, -1f));
        }

        public void RecalculateBounds()
        {
            Bounds box = vertices.Length > 0 ? new Bounds(vertices[0], Vector3.zero) : new Bounds();
            foreach (Vector3 vertex in vertices)
            {
                box.Encapsulate(new Bounds(vertex, Vector3.zero));
            }
            Bounds = box;
        }
    }
}
