// Stand-in for the engine's rendering types (UnityEngine): cameras, lights, renderers, materials, shaders,
// textures and meshes keep their settings; nothing is drawn, but Graphics keeps the meshes drawn this
// frame. A shader asked for by name is a blank placeholder of that name.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // Half the height of the view, in world units; the width follows from the screen's aspect.
        public float orthographicSize { get; set; } = 5f;
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        // The layers the camera draws, one bit a layer.
        public int cullingMask { get; set; } = -1;

        // World to the camera's space, which looks down its negative z axis.
        public Matrix4x4 worldToCameraMatrix
        {
            get { return Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1f, 1f, -1f)) * transform.worldToLocalMatrix; }
        }

        // The camera is orthographic: a viewport point is (0..1, 0..1, distance ahead of the camera).
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = transform.InverseTransformPoint(position);
            return new Vector3(p.x / (2 * orthographicSize * aspect) + 0.5f, p.y / (2 * orthographicSize) + 0.5f, p.z);
        }

        // Pixels from the screen's bottom-left corner; z is the distance ahead of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = WorldToViewportPoint(position);
            return new Vector3(p.x * Screen.width, p.y * Screen.height, p.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.TransformPoint(new Vector3((position.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect, (position.y / Screen.height - 0.5f) * 2 * orthographicSize, position.z));
        }

        // The first enabled camera tagged "MainCamera", as the engine finds it.
        public static Camera main
        {
            get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera"); }
        }
    }

    public class Light : Behaviour { }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    // A camera's image, passed through its image effects.
    public class RenderTexture : Texture { }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> placeholders = new Dictionary<string, Shader>();

        public bool isSupported { get { return true; } }

        public static Shader Find(string name)
        {
            lock (placeholders)
            {
                if (!placeholders.TryGetValue(name, out Shader shader))
                    placeholders[name] = shader = new Shader { name = name };
                return shader;
            }
        }
    }

    // Properties are kept by name: "_MainTex" is mainTexture and "_Color" is color, as in the engine.
    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        readonly HashSet<string> keywords = new HashSet<string>();

        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader;
            properties = new Dictionary<string, object>(source.properties);
            keywords = new HashSet<string>(source.keywords);
            name = source.name;
        }

        public Shader shader { get; set; }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Color color { get { return properties.TryGetValue("_Color", out object c) ? (Color)c : Color.white; } set { properties["_Color"] = value; } }

        public void SetFloat(string propertyName, float value) { properties[propertyName] = value; }
        public float GetFloat(string propertyName) { return properties.TryGetValue(propertyName, out object f) ? (float)f : 0f; }
        public void SetTexture(string propertyName, Texture texture) { properties[propertyName] = texture; }
        public Texture GetTexture(string propertyName) { return properties.TryGetValue(propertyName, out object t) ? (Texture)t : null; }
        public void SetColor(string propertyName, Color value) { properties[propertyName] = value; }
        public void EnableKeyword(string keyword) { keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return keywords.Contains(keyword); }
    }

    public class Renderer : Component
    {
        Material instance;

        public Material sharedMaterial { get; set; }

        // Reading material gives this renderer its own copy of the shared material, as the engine does.
        public Material material
        {
            get
            {
                if (instance == null && sharedMaterial != null)
                {
                    instance = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" };
                    sharedMaterial = instance;
                }
                return instance;
            }
            set { sharedMaterial = instance = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
        public Vector2[] uv = new Vector2[0];
        public Vector3[] normals = new Vector3[0];
        public Bounds bounds { get; private set; }

        public void RecalculateBounds()
        {
            var b = new Bounds();
            if (vertices.Length > 0)
                b.SetMinMax(new Vector3(vertices.Min(v => v.x), vertices.Min(v => v.y), vertices.Min(v => v.z)),
                    new Vector3(vertices.Max(v => v.x), vertices.Max(v => v.y), vertices.Max(v => v.z)));
            bounds = b;
        }
    }

    public static class Graphics
    {
        public struct DrawnMesh
        {
            public Mesh mesh;
            public Vector3 position;
            public Quaternion rotation;
            public Material material;
        }

        // The meshes drawn since the frame began; the stand-in's record of what the renderer would show.
        public static readonly List<DrawnMesh> drawnThisFrame = new List<DrawnMesh>();

        // The materials blitted through since the frame began, in order.
        public static readonly List<Material> blitsThisFrame = new List<Material>();

        public static void Blit(Texture source, RenderTexture dest, Material mat) { blitsThisFrame.Add(mat); }

        public static void DrawMesh(Mesh mesh, Vector3 position, Quaternion rotation, Material material, int layer)
        {
            drawnThisFrame.Add(new DrawnMesh { mesh = mesh, position = position, rotation = rotation, material = material });
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            foreach (ParticleSystem ps in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this }) ps.isPlaying = true;
        }
        public void Stop() { isPlaying = false; }
    }

    // Assets are placeholders that nothing holds apart from their users: there is nothing to unload.
    public static class Resources
    {
        public static void UnloadUnusedAssets() { }
    }

    public static class SystemInfo
    {
        // The renderer stand-in accepts every image effect.
        public static bool supportsImageEffects { get { return true; } }
    }
}
