// Stand-in for the Unity engine's events.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    /// <summary>
    /// Unlike Unity's UnityEvent, this one has no RemoveListener or RemoveAllListeners.
    /// </summary>
    public class UnityEvent
    {
        event UnityAction oyentes;

        public void AddListener(UnityAction call) => oyentes += call;
        public void Invoke() => oyentes?.Invoke();
    }
}
