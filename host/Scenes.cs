// Builds the game's two scenes as the engine would load them: objects, components and the
// inspector values the scripts read. Art is blank placeholders.
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Game.Start sets this before the first load; BuildLoadingScene copies it into the
        /// ExternalInterfaceHandler.
        /// </summary>
        public static eEXTERNAL_Build_Type BuildType = eEXTERNAL_Build_Type.Free;
        /// <summary>
        /// The ground line's height: trucks start on it, the menu truck stands on it and Game's
        /// land command snaps the truck back to it.
        /// </summary>
        public const float GroundY = 1.5f;
        public const float AdsInterval = 60f;

        public static void Build(string scene)
        {
            // Every build starts from a fresh 32-slot name table, so both scenes see the same
            // layers; unnamed slots stay null.
            LayerMask.Names = new string[32];
            // The 14 names fill slots 0 to 13, so a name's position is its layer number: 5 UI, 8
            // Wheel, 9 Body, 11 hide, 12 Obstacle, 13 Path.
            string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Wheel", "Body", "Hide", "hide", "Obstacle", "Path" };
            layers.CopyTo(LayerMask.Names, 0);
            LayerMask.Names[17] = "Off";
            LayerMask.Names[25] = "Boost";
            // Only "scene0" gives the loading scene; any other name builds the game scene.
            if (scene == "scene0")
                BuildLoadingScene();
            else
                BuildGameScene();
        }

        static void BuildLoadingScene()
        {
            GameObject external = new GameObject("ExternalInterface");
            ExternalInterfaceHandler handler = external.AddComponent<ExternalInterfaceHandler>();
            handler.BuildType = BuildType;
            handler._AdsHandler = external.AddComponent<AdsHandler>();
            // The ads handler shares the external interface's object and is given AdsInterval as
            // its display interval.
            handler._AdsHandler._fAdsDisplayInterval = AdsInterval;
            new GameObject("LoadingScene").AddComponent<LoadingScene>();
            new GameObject("AdsManager").AddComponent<AdsManager>().ShowFullScreen = true;
        }

        // ---- small builders ----

        static GameObject Child(Object parent, string name, string tag = "Untagged", int layer = 0)
        {
            // The parent may be a GameObject or a Component, and the new object hangs under its
            // transform; a null parent leaves it at the root.
            GameObject g = new GameObject(name) { tag = tag, layer = layer };
            if (parent != null)
                g.transform.parent = parent is GameObject p ? p.transform : ((Component)parent).transform;
            return g;
        }

        /// <summary>
        /// Sets the local position, relative to the parent, and returns the same object so
        /// creating, placing and adding components chain in one expression.
        /// </summary>
        static GameObject At(this GameObject g, float x, float y, float z = 0)
        {
            g.transform.localPosition = new Vector3(x, y, z);
            return g;
        }

        /// <summary>
        /// A 1x1 texture that only carries a name.
        /// </summary>
        static Texture2D Tex(string name) { return new Texture2D(1, 1) { name = name }; }

        static MeshRenderer Shape(GameObject g, string material)
        {
            MeshRenderer r = g.AddComponent<MeshRenderer>();
            // The renderer gets a new material with the given name, and its materials array holds
            // that same one.
            r.material = new Material(material);
            r.materials = new[] { r.material };
            return r;
        }

        static BoxCollider Box(GameObject g, Vector3 size, bool trigger = false)
        {
            BoxCollider b = g.AddComponent<BoxCollider>();
            b.size = size;
            b.isTrigger = trigger;
            return b;
        }

        /// <summary>
        /// Builds count unit quads side by side along x, each with 4 vertices and 2 triangles.
        /// </summary>
        static Mesh Quads(string name, int count)
        {
            Mesh m = new Mesh { name = name };
            List<Vector3> v = new List<Vector3>();
            List<int> t = new List<int>();
            for (int i = 0; i < count; i++)
            {
                // Indices are added before the quad's vertices, so v.Count is the quad's first
                // vertex: for count 2 the indices are 0,1,2,2,1,3 then 4,5,6,6,5,7.
                t.AddRange(new[] { v.Count, v.Count + 1, v.Count + 2, v.Count + 2, v.Count + 1, v.Count + 3 });
                v.AddRange(new[] { new Vector3(i, 0, 0), new Vector3(i, 1, 0), new Vector3(i + 1, 0, 0), new Vector3(i + 1, 1, 0) });
            }
            m.vertices = v.ToArray();
            m.triangles = t.ToArray();
            // Normals face -z, and UVs copy x and y, so u runs from 0 to count across the mesh.
            m.normals = v.ConvertAll(p => -Vector3.forward).ToArray();
            m.uv = v.ConvertAll(p => new Vector2(p.x, p.y)).ToArray();
            return m;
        }

        // A screen prefab: buttons, texts and images laid out on a grid of viewport positions.
        // Each item slides in from the left and drops out at the bottom.
        class ScreenPrefab
        {
            public GameObject Root;
            /// <summary>
            /// Counts the items placed without an explicit position.
            /// </summary>
            int mSlot;
            public ScreenPrefab(string name, Transform holder) { Root = Child(holder, name); }

            GameObject Item(string name, Vector3? at, bool slides = true)
            {
                // Four columns at x 0.1, 0.28, 0.46 and 0.64, with rows from y 0.95 down by 0.07;
                // slot 5 lands in column 1, row 1, at (0.28, 0.88, 1).
                Vector3 p = at ?? new Vector3(0.1f + 0.18f * (mSlot % 4), 0.95f - 0.07f * (mSlot / 4), 1);
                // Only items without a position use up a grid slot.
                if (at == null) mSlot++;
                // A sliding item starts 0.5 to the left of its end position; the entry animation's
                // _EndPos is where it comes to rest.
                GameObject g = Child(Root, name).At(slides ? p.x - 0.5f : p.x, p.y, p.z);
                if (slides) g.AddComponent<MenuItemEntryAnim>()._EndPos = p;
                // Every item, sliding or not, gets an exit that ends 1.2 below where it rests.
                g.AddComponent<MenuItemExitAnim>()._EndPos = new Vector3(p.x, p.y - 1.2f, p.z);
                return g;
            }

            public GUITexture Button(string name, Vector3? at = null)
            {
                GameObject g = Item(name, at);
                GUITexture t = g.AddComponent<GUITexture>();
                t.texture = Tex(name);
                // The GUIItemButton here is what Game's tap command and Describe look for.
                g.AddComponent<GUIItemButton>();
                return t;
            }

            public GUIText Text(string name, string text = "", Vector3? at = null)
            {
                GameObject g = Item(name, at);
                GUIText t = g.AddComponent<GUIText>();
                t.text = text;
                // Text items get a plain GUIItem, so Describe lists them by their text.
                g.AddComponent<GUIItem>();
                return t;
            }

            public GUITexture Image(string name, Vector3? at = null, bool slides = true)
            {
                GameObject g = Item(name, at, slides);
                GUITexture t = g.AddComponent<GUITexture>();
                t.texture = Tex(name);
                g.AddComponent<GUIItem>();
                return t;
            }

            public GUITexture[] Images(string name, int count)
            {
                GUITexture[] images = new GUITexture[count];
                // Names run name0 up to name(count-1), each taking the next grid slot.
                for (int i = 0; i < count; i++) images[i] = Image(name + i);
                return images;
            }

            public void Pulse(GUITexture button)
            {
                // Adds PostEntryScale with speed 0.01 to the button's object.
                button.gameObject.AddComponent<PostEntryScale>().speed = 0.01f;
            }
        }
    }
}
