// Stand-in for the engine's UI library (UnityEngine.UI): only its namespace, which a script imports and
// uses nothing from. A namespace of another assembly is seen only through a type in it, hence the one
// internal type.
namespace UnityEngine.UI
{
    internal static class Namespace { }
}
