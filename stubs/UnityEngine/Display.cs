// Stand-in for the game engine's display and sound (not a renderer or a mixer): cameras map screen
// points to the world, GUI elements keep their text and textures and hit-test in screen pixels,
// meshes keep their arrays, and sounds are printed as lines.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Screen
    {
        /// <summary>
        /// Fixed 1280 by 720 and writable, unlike Unity's read-only size of the real window.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        /// <summary>
        /// Unlike Unity, which takes the first enabled camera tagged MainCamera, this ignores the
        /// enabled flag and checks only that the object is active.
        /// </summary>
        public static Camera main { get { return Engine.FindAll<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera") && c.gameObject.activeInHierarchy); } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
                               c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
        }
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward); }
    }

    public class Texture2D : Object
    {
        /// <summary>
        /// Width and height are ignored, unlike Unity's Texture2D, which keeps them.
        /// </summary>
        public Texture2D(int width, int height) { name = "Texture"; }
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1);
        public Texture2D mainTexture;
        public Vector2 mainTextureOffset;
        public Dictionary<string, float> floats = new Dictionary<string, float>();
        public Material(string name) { this.name = name; }
        public void SetFloat(string property, float value) { floats[property] = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
        public Material[] materials;
        [NonSerialized] public bool isVisible;
        public Material sharedMaterial { get { return material; } set { material = value; } }
    }

    public class MeshRenderer : Renderer { }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];
        public int subMeshCount { get { return 1; } }
        public int vertexCount { get { return vertices.Length; } }
        /// <summary>
        /// Ignores the submesh index and returns the one triangle list, where Unity returns that
        /// submesh's own list.
        /// </summary>
        public int[] GetTriangles(int submesh) { return triangles; }
        public void Optimize() { }

        public void CombineMeshes(CombineInstance[] combine)
        {
            List<Vector3> v = new List<Vector3>(), n = new List<Vector3>();
            List<Vector2> u = new List<Vector2>();
            List<int> t = new List<int>();
            foreach (CombineInstance c in combine.Where(c => c.mesh != null))
            {
                t.AddRange(c.mesh.triangles.Select(i => i + v.Count));
                v.AddRange(c.mesh.vertices.Select(p => c.transform.MultiplyPoint3x4(p)));
                // Normals go in untransformed, whereas Unity's CombineMeshes rotates them by each
                // instance's matrix.
                n.AddRange(c.mesh.normals);
                u.AddRange(c.mesh.uv);
            }
            vertices = v.ToArray(); normals = n.ToArray(); uv = u.ToArray(); triangles = t.ToArray();
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh;
        public Matrix4x4 transform;
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
        public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
    }

    public class GUITexture : Behaviour
    {
        public Texture2D texture;
        public Rect pixelInset = new Rect(-40, -20, 80, 40);

        // The element sits at its viewport position, offset and sized by pixelInset in pixels.
        public bool HitTest(Vector3 screenPosition, Camera camera = null)
        {
            if (!enabled || !gameObject.activeInHierarchy) return false;
            Vector3 p = transform.position;
            Rect r = new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
            return r.Contains(screenPosition);
        }
    }

    public class GUIText : Behaviour
    {
        public string text = string.Empty;
        public int fontSize = 30;
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    public static class Resources
    {
        static Dictionary<string, Object> sAssets = new Dictionary<string, Object>();
        public static void Register(string path, Object asset) { sAssets[path] = asset; }
        public static Object Load(string path) { return sAssets.TryGetValue(path, out Object asset) ? asset : null; }
    }

    public class AudioClip : Object
    {
        public float length;
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip clip;
        public bool isPlaying;
        public void Play() { isPlaying = true; Console.WriteLine("[sound] music playing " + clip); }
        public void Pause() { isPlaying = false; Console.WriteLine("[sound] music paused"); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
        {
            Console.WriteLine("[sound] " + clip + " at volume " + volume.ToString("0.00"));
        }
    }
}
