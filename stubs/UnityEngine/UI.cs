// Stand-in for the Unity engine's UI namespace: the scripts only name it in their using lines.
namespace UnityEngine.UI
{
}
