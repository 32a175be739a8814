/*
 * Creates one persistent listener object, except on iPhone players; its Update sends Escape
 * presses either to an open rater window or to EscapeEvent subscribers.
 */
using UnityEngine;
using EventExtensions;

public class EscapeButtonListener : MonoBehaviour
{
    public static event EventDelegate EscapeEvent;
    public static bool created;

    public static void Create()
    {
        if (created)
            return;

        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            GameObject go = new GameObject("EscapeListener");
            go.transform.parent = PersistentAnchor.Get();
            go.AddComponent<EscapeButtonListener>();
            // Stays false on iPhone, where no call to Create adds anything.
            created = true;
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // While the rater is open, Escape only closes it and EscapeEvent is not fired.
            if (MIVEFEN.Rater.Standard.StandardRater.raterIsOpened)
            {
                var rater = MIVEFEN.Rater.Standard.GameRater.Instance.raterWindow.GetComponent<MIVEFEN.Rater.Standard.RaterWindow>();
                if (rater != null)
                    rater.CloseRater();
            }
            else
                EscapeEvent.Fire();
        }
    }
}
