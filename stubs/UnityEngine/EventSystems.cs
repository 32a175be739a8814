// Stand-in for the Unity engine (UnityEngine.EventSystems): the event system and pointer data for UI drags.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }

    /// <summary>
    /// One pointer's state as the UI sees it.
    /// </summary>
    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }

        public bool dragging { get; set; }

        public Vector2 delta { get; set; }

        public Vector2 position { get; set; }
    }
}
