/*
 * Rating dialog controller. Enabling it registers it for the back key and shows an input blocker,
 * the three buttons map to RateAction codes 0, 1 and 2, and CloseRater undoes the opening steps.
 */
using UnityEngine;

namespace MIVEFEN.Rater.Standard
{    
    public class RaterWindow : MonoBehaviour, IEscapeBackable
    {
        public GameObject thanksWindow;
        public GameObject raterWindow;

        public GameObject inputBlocker;

        void OnEnable()
        {
            EscapeButtonHandler.Register(this);
            inputBlocker.SetActive(true);
        }

        public void NoAction() {RateAction(0);}

        public void LowAction()
        {
            RateAction(1);
        }

        public void HighAction()
        {
            RateAction(2);
        }

        /// <summary>
        /// Codes 1 and 2 swap to the thanks panel and report the choice to StandardRater but leave
        /// the dialog open. Code 0 reports no choice and closes at once, and other codes do
        /// nothing.
        /// </summary>
        public void RateAction(int i)
        {
            switch (i)
            {
                case 0:
                    StandardRater.Instance.NoAction();
                    CloseRater();
                    break;
                case 1:
                    raterWindow.SetActive(false);
                    thanksWindow.SetActive(true);
                    StandardRater.Instance.LowAction();
                    break;
                case 2:
                    raterWindow.SetActive(false);
                    thanksWindow.SetActive(true);
                    StandardRater.Instance.HighAction();
                    break;
            }
        }

        public void CloseRater()
        {
            StandardRater.Instance.NoAction();
            StandardRater.raterIsOpened = false;
            gameObject.SetActive(false);
            // Restores the rating panel and hides the thanks panel so the next opening starts on
            // the rating view.
            raterWindow.SetActive(true);
            thanksWindow.SetActive(false);
            EscapeButtonHandler.Deregister(this);
            inputBlocker.SetActive(false);
        }

        public void EscapeButtonAction()
        {
            CloseRater();
        }
    }
}
