// Stand-in for Unity's UnityEngine.Networking namespace: the scripts name it in a using line only.
namespace UnityEngine.Networking
{
    internal static class NetworkingNamespace { }
}
