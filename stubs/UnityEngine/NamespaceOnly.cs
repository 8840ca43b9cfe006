// Stand-in for the Unity engine (UnityEngine.dll): only the members the scripts call.
// Namespaces that are imported by `using` in the scripts but from which NO type is used.
// A C# `using` of a namespace that does not exist is error CS0246, so each needs to exist;
// a unique, never-referenced marker type is enough (real Unity has e.g. SceneManager/Scene,
// UnityWebRequest, NavMeshAgent there).
namespace UnityEngine.SceneManagement { internal static class NamespaceOnly_SceneManagement { } }
namespace UnityEngine.Networking { internal static class NamespaceOnly_Networking { } }
namespace UnityEngine.AI { internal static class NamespaceOnly_AI { } }
