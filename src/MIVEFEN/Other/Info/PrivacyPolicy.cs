/*
 * Shows a privacy policy panel once per device and remembers dismissal in PlayerPrefs. Show probes
 * the policy URL and, if it answers, downloads the text with a progress bar; on any failure it
 * uses the bundled "PrivacyPolicy" text resource and shows an error line. ParseData turns the text
 * into one paragraph object per blank-line-separated block. Update then keeps a small window of
 * paragraphs active, swapping one in and one out as the content is scrolled past either half.
 * Close raises onClosed, stores the flag, frees the event system and destroys the panel.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace MIVEFEN.Other.Info
{
    //displays Privacy policy Panel
    //this panel controll own visibility etc

    public class PrivacyPolicy : MonoBehaviour
    {
        /// <summary>
        /// Raised with true at the start of Close, including when Awake closes an already dismissed
        /// panel.
        /// </summary>
        public static event Action<bool> onClosed;
        
        /// <summary>
        /// Raised with true on each Show call, before the dismissal check.
        /// </summary>
        public static event Action<bool> onShow;

        [Header("Privacy policy plugin By Sample Studio")]

        [Space(30)]
        [Header("made in Unity 4.7.2f1")]

        [Header("Version 1.2.4")]

        public bool persistent;
        
        /// <summary>
        /// Stays false until ParseData finishes, which keeps Update from touching the paragraph
        /// arrays.
        /// </summary>
        private bool doneGenerating = false;

        public Text initialTextObject;

        public Text errorTextObject;
        public Button startButton;
        
        public Scrollbar progressBar;
        
        public RectTransform contentRect;
        public StoppableScroll stoppableScroll;
        public GameObject paragraphPrefab;
        
        public Scrollbar scroll;
        
        private float sumHeight;
        
        private string textErrorConnection = "No internet connection.";
        private string textErrorUnexpected = "Unexpected error occurred.";

        private string url= "http://marketing.sample-studio.example/privacy_policy.txt";
        public GameObject eventSystem;

        public Vector2 scrollRectSize;
        public Vector2 scrollrectPosition;

        /// <summary>
        /// PlayerPrefs key; any nonzero value means the panel was already closed.
        /// </summary>
        private string playerPrefsMarker = "smigielko";
        private RectTransform[] paragraphsObjs;

        public float[] sizes;

        /// <summary>
        /// Indices of the first and last active paragraphs in the scroll window; Update moves both
        /// by one together.
        /// </summary>
        public int currentMin;
        public int currentMax;

        private void Awake()
        {
            if (persistent)
            {
                DontDestroyOnLoad(gameObject);    
            }
            
            // Already dismissed: closes at once, which also raises onClosed for listeners waiting
            // on it.
            if (CheckPrefs())
            {
                Close();
                return;
            }
        }

        public void Close()
        {
            if (onClosed != null)
            {
                onClosed(true);
            }
            
            SetPrefs();
            
            // When no event system is assigned, an EventSystem found among the children is used.
            if (eventSystem == null)
            {
                EventSystem childEventSystem = transform.GetComponentInChildren<EventSystem>();
                if (childEventSystem != null)
                {
                    eventSystem = childEventSystem.gameObject;
                }
            }
            
            if (eventSystem != null)
            {
                // Unparented before Destroy so the event system survives the panel's removal.
                eventSystem.transform.SetParent(null);
            }
            
            Destroy(gameObject);
        }

        public void Show()
        {
            if (onShow != null)
            {
                onShow(true);
            }
            
            if (CheckPrefs())
            {
                Close();
                return;
            }

            startButton.gameObject.SetActive(false);

            // CheckConnection requests the same URL as Download, so a reachable server is fetched
            // twice.
            StartCoroutine(CheckConnection((connection) =>
            {
                if (connection)
                {
                    DownloadData();
                }
                else
                {
                    errorTextObject.gameObject.SetActive(true);
                    initialTextObject.gameObject.SetActive(false);

                    // Offline fallback: the bundled text resource is parsed and the connection
                    // error message is shown.
                    TextAsset resource = (TextAsset) Resources.Load("PrivacyPolicy");
                    string str = resource.text;
                    ParseData(str);
                    errorTextObject.text = textErrorConnection;
                }
            }));
        }

        private bool CheckPrefs()
        {
            if (PlayerPrefs.GetInt(playerPrefsMarker) != 0)
            {
                return true;
            }

            return false;
        }

        private void SetPrefs()
        {
            PlayerPrefs.SetInt(playerPrefsMarker, 1);
            PlayerPrefs.Save();
        }
        
        private IEnumerator CheckConnection(Action<bool> callback)
        {
            WWW www = new WWW(url);
            
            yield return www;
            
            // Reports true whenever the request finishes with a null error.
            if (www.error != null)
            {
                callback(false);
            }
            else
            {
                callback(true);
            }
        }
        
        private void DownloadData()
        {
            StartCoroutine(Download((data, error) =>
            {
                if (!error)
                {
                    ParseData(data);
                    scroll.gameObject.SetActive(true);
                }
                else
                {
                    errorTextObject.gameObject.SetActive(true);
                    initialTextObject.gameObject.SetActive(false);

                    TextAsset resource = (TextAsset) Resources.Load("PrivacyPolicy");
                    string str = resource.text;
                    ParseData(str);
                    scroll.gameObject.SetActive(true);
                    errorTextObject.text = textErrorUnexpected;
                }
            }));
        }

        IEnumerator Download(Action<string, bool> callback)
        {
            WWW www = new WWW(url);

            progressBar.gameObject.SetActive(true);
            startButton.gameObject.SetActive(false);
            initialTextObject.gameObject.SetActive(false);
            
            // Polls each frame, clamping progress to the 0 to 1 range of the scrollbar size.
            while (!www.isDone)
            {
                progressBar.size = Mathf.Clamp01(www.progress);
                yield return null;
            }
            
            progressBar.gameObject.SetActive(false);
            
            // On error the callback gets the error string with true; otherwise it gets the
            // response text with false.
            if (!string.IsNullOrEmpty(www.error))
            {
                callback(www.error, true);
            }
            else
            {
                callback(www.text, false);
            }
        }
        
        private void ParseData(string dataToParse)
        {
            // Splits on CRLF blank lines; text with LF-only line endings becomes a single
            // paragraph.
            var lines = dataToParse.Split(new string[] {"\r\n\r\n"}, StringSplitOptions.None);
            paragraphsObjs = new RectTransform[lines.Length];
            sizes = new float[lines.Length];
            
            contentRect.gameObject.SetActive(true);
            
            for (int i = 0; i < lines.Length; i++)
            {
                
                GameObject temp = Instantiate(paragraphPrefab) as GameObject;
                Text text = temp.GetComponent<Text>();
                text.text = lines[i];

                temp.transform.SetParent(contentRect, false);

                // Forces layout so that sizeDelta.y below holds the paragraph's laid-out height.
                Canvas.ForceUpdateCanvases();

                paragraphsObjs[i] = temp.GetComponent<RectTransform>();
                
                sizes[i] = temp.GetComponent<RectTransform>().sizeDelta.y;
                sumHeight += sizes[i];

                // Only indices 0 through 3 start active; the rest wait for Update to page them in.
                if (i > 3)
                {
                    temp.SetActive(false);
                }
            }

            Canvas.ForceUpdateCanvases();

            // Shifts the content down by half its height after layout.
            Vector2 temp1 = contentRect.anchoredPosition;
            temp1.y -= contentRect.sizeDelta.y / 2;
            contentRect.anchoredPosition = temp1;

            doneGenerating = true;
        }

        private void Update()
        {
            // Escape closes the panel at any time, even before parsing finishes.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Close();
            }
            
            if (!doneGenerating)
            {
                return;
            }

            scrollRectSize = contentRect.sizeDelta;
            scrollrectPosition = contentRect.anchoredPosition;

            // dynamically show/hide texts 
            if (scrollrectPosition.y >= scrollRectSize.y / 2 && currentMax < paragraphsObjs.Length - 1)
            {
                // When the anchored y reaches half the content height and paragraphs remain past
                // currentMax, the next paragraph is activated, the first is deactivated and the
                // content moves down to make up for it. Example: new height 100 and removed height
                // 60 give 50 + 20 + 30 = 100 units.
                currentMax++;
                paragraphsObjs[currentMax].transform.gameObject.SetActive(true);
                paragraphsObjs[currentMin].transform.gameObject.SetActive(false);
                Canvas.ForceUpdateCanvases();
                
                Vector2 temp = contentRect.anchoredPosition;
                temp.y -= sizes[currentMax] / 2 + (20 + sizes[currentMin] / 2);
                
                currentMin++;
                
                contentRect.anchoredPosition = temp;
                
                // Ends the current drag so it does not keep moving the content after the jump.
                stoppableScroll.StopDrag();
            }
            
            // The reverse step runs when the floored y falls to minus half the height and
            // currentMin is above 0. The previous paragraph returns, the last one is hidden, and
            // the content moves up by the same formula.
            if (Mathf.FloorToInt(scrollrectPosition.y) <= Mathf.FloorToInt(-(scrollRectSize.y / 2)) && currentMin > 0)
            {
                currentMin--;
                paragraphsObjs[currentMax].transform.gameObject.SetActive(false);
                paragraphsObjs[currentMin].transform.gameObject.SetActive(true);
                Canvas.ForceUpdateCanvases();

                Vector2 temp = contentRect.anchoredPosition;
                temp.y += sizes[currentMax] / 2 + (20 + sizes[currentMin] / 2);

                currentMax--;
                
                contentRect.anchoredPosition = temp;

                stoppableScroll.StopDrag();
            }
        }
    }
}
