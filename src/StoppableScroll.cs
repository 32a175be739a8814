/*
 * ScrollRect whose active drag can be cut off from code: after StopDrag, the next drag event ends
 * the drag instead of scrolling, and starting a new drag clears the flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class StoppableScroll : ScrollRect
{
    private bool dragStop = false;

    public void StopDrag()
    {
        dragStop = true;
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        dragStop = false;
        base.OnBeginDrag(eventData);
    }
 
    public override void OnDrag(PointerEventData eventData)
    {
        if(dragStop)
        {
            eventData.dragging = false;
            OnEndDrag(eventData);
            return;
        }
        base.OnDrag(eventData);
    }
}
