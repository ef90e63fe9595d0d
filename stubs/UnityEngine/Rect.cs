// Stand-in for Unity (UnityEngine): Rect, a 2D rectangle from its corner and size.
namespace UnityEngine
{
    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
            xMin = x;
            yMin = y;
            this.width = width;
            this.height = height;
        }

        public float xMin { get; }

        public float yMin { get; }

        public float width { get; }

        public float height { get; }

        public float xMax => xMin + width;
    }
}
