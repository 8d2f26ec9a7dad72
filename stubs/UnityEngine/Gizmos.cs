// Stand-in for the Unity engine's Gizmos (editor-only debug drawing): with no scene view to draw in,
// the lines drawn are kept, with their colour, for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        /// <summary>Every line drawn so far: from, to and the colour it was drawn in.</summary>
        public static readonly List<(Vector3 from, Vector3 to, Color color)> lines = new List<(Vector3, Vector3, Color)>();

        public static void DrawLine(Vector3 from, Vector3 to) { lines.Add((from, to, color)); }
    }
}
