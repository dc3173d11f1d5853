// Stand-in for the engine's rendering types (UnityEngine): cameras, materials, shaders and textures keep
// their settings; nothing is drawn. A shader asked for by name is a blank placeholder of that name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour { }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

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

    public class Material : Object
    {
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader;
            mainTexture = source.mainTexture;
            name = source.name;
        }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
    }

    public static class SystemInfo
    {
        // The renderer stand-in accepts every image effect.
        public static bool supportsImageEffects { get { return true; } }
    }
}
