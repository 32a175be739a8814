// Stand-in for the Unity engine (UnityEngine.UI): Text, Scrollbar and ScrollRect, with no layout engine.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// A UI label: its string.
    /// </summary>
    public class Text : MonoBehaviour
    {
        private string content = "";

        public virtual string text
        {
            get { return content; }
            set { content = value; }
        }
    }

    /// <summary>
    /// A scrollbar; size is kept within 0..1.
    /// </summary>
    public class Scrollbar : MonoBehaviour
    {
        private float barSize;

        public float size
        {
            get { return barSize; }
            set { barSize = Mathf.Clamp01(value); }
        }
    }

    /// <summary>
    /// Scrolls content vertically by the pointer's movement while a drag is on.
    /// </summary>
    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;

        private bool isDragging;

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            isDragging = true;
        }

        /// <summary>
        /// Moves content.anchoredPosition up or down by eventData.delta.
        /// </summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!isDragging || !eventData.dragging || content == null)
            {
                return;
            }
            Vector2 position = content.anchoredPosition;
            position.y += eventData.delta.y;
            content.anchoredPosition = position;
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            isDragging = false;
        }
    }
}
