/*
 * Declares the helper types nested in PeltarixGame. They cover the Prop record behind each entry
 * of props, a box solid for props, a paving section that pairs a Box4 with its mesh and renderer,
 * a set of terrain patches and an on-screen touch button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Peltarix
{
    public partial class PeltarixGame : MonoBehaviour
    {
        readonly List<Prop> props = new List<Prop>();
        readonly struct PropSolid
        {
            public readonly Vector3 center; public readonly Vector3 half; public readonly bool round;
            /// <summary>
            /// Turns a footprint and a bottom-to-top span into a centre and half extents. Example:
            /// width 2, length 4, top 3, bottom 1 gives centre y 2 and half (1, 1, 2).
            /// </summary>
            public PropSolid(float x, float z, float width, float length, float top, float bottom = 0, bool round = false)
            { this.round = round; center = new Vector3(x, (top + bottom) * .5f, z); half = new Vector3(width * .5f, (top - bottom) * .5f, length * .5f); }
        }
        class Prop
        {
            public Transform t; public Vector4 p; public Vector3 stretch = Vector3.one;
            public float radius, scale, yaw; public Vector3 spin, sway;
            public float foldedWidth = 1f; public bool floorInlay, cameraBlock, hasPavingSection; public MeshRenderer collisionSkin;
            public Box4 mechanism; public PropSolid[] blocks; public float collisionReach;
        }
        sealed class PavingSection { public Box4 stone; public Mesh mesh; public MeshRenderer renderer; }
        enum TerrainPatch
        {
            DolomitesEast, DolomitesWest,
            Himalaya, Hengduan, Carpathians, AtlasRange, ZionMesas, Patagonia, AlaskaRange,
            Lofoten, ScottishCuillin, IcelandRhyolite, Tenerife, Fujiyama, Cappadocia
        }
        struct TouchButton { public KeyCode key; public Vector2 center; public float radius; public string label;
            public TouchButton(KeyCode k, Vector2 c, float r, string l) { key = k; center = c; radius = r; label = l; } }
    }
}
