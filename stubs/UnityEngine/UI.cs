// Stand-in for the Unity engine (UnityEngine.UI): Text, Scrollbar and ScrollRect, with no layout engine.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// A UI label: its string and colour.
    /// </summary>
    public class Text : MonoBehaviour
    {
        private string content = "";

        public Text()
        {
            color = Color.white;
        }

        public virtual string text
        {
            get { return content; }
            set { content = value; }
        }

        public Color color { get; set; }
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
    /// Scrolls content by the pointer's movement while a drag is on (vertical only by default).
    /// </summary>
    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;
        public bool horizontal = false;
        public bool vertical = true;

        private bool isDragging;

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            isDragging = true;
        }

        /// <summary>
        /// Moves content.anchoredPosition by eventData.delta on the enabled axes.
        /// </summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!isDragging || !eventData.dragging || content == null)
            {
                return;
            }
            Vector2 position = content.anchoredPosition;
            if (horizontal)
            {
                position.x += eventData.delta.x;
            }
            if (vertical)
            {
                position.y += eventData.delta.y;
            }
            content.anchoredPosition = position;
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            isDragging = false;
        }
    }
}
