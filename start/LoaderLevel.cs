// The host that plays the engine's part: it builds what the scene files would. This file: the "Loader" level.
using MIVEFEN.Other.Info;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Start
{
    /// <summary>
    /// The first level: camera, Loader with its bar, the privacy notice panel, AudioControl, the
    /// instant video panel and Notifications, wired as the scene's inspector would.
    /// </summary>
    internal static class LoaderLevel
    {
        public static void Make()
        {
            Build.MakeCamera("LoaderCamera");

            // Loader comes before the privacy panel, so its Awake subscribes to onClosed before the
            // panel's Awake may close at once (notice accepted on an earlier run).
            GameObject loaderObject = Build.Obj("Loader", null);
            GameObject barObject = Build.Obj("LoadingBar", loaderObject.transform, 0f, -300f);
            Build.Look(barObject, Build.Mat("LoadingBarMat", Build.Tex("LoadingBarTex")));
            LoadingBar bar = barObject.AddComponent<LoadingBar>();
            bar.tf = barObject.transform;
            Loader loader = loaderObject.AddComponent<Loader>();
            loader.bar = bar;

            MakePrivacyPanel();
            MakeAudio();
            MakeInstantVideo();

            Build.Obj("Notifications", null).AddComponent<Notifications>();
        }

        /// <summary>
        /// A UI object: its RectTransform replaces the Transform before it is placed.
        /// </summary>
        private static GameObject UiObj(string name, Transform parent, float x, float y, float z = 0f)
        {
            GameObject go = new GameObject(name);
            go.AddComponent<RectTransform>();
            Build.Place(go, parent, x, y, z);
            return go;
        }

        private static Text UiText(string name, Transform parent, float x, float y, string text)
        {
            Text label = UiObj(name, parent, x, y).AddComponent<Text>();
            label.text = text;
            return label;
        }

        private static void MakePrivacyPanel()
        {
            GameObject panelObject = UiObj("PrivacyPolicy", null, 0f, 0f, -1f);
            PrivacyPolicy panel = panelObject.AddComponent<PrivacyPolicy>();
            Transform tf = panelObject.transform;

            panel.initialTextObject = UiText("InitialText", tf, 0f, 100f,
                "Please read our privacy notice: tap Start to show it, or Accept to go on.");
            panel.errorTextObject = UiText("ErrorText", tf, 0f, 250f, "");
            panel.errorTextObject.gameObject.SetActive(false);

            panel.startButton = Build.Button<Button>("StartButton", tf, -150f, -250f, panelObject, "Show");
            Build.Button<Button>("AcceptButton", tf, 150f, -250f, panelObject, "Close");

            panel.progressBar = UiObj("ProgressBar", tf, 0f, 0f).AddComponent<Scrollbar>();
            panel.progressBar.gameObject.SetActive(false);

            GameObject scrollView = UiObj("ScrollView", tf, 0f, 20f);
            scrollView.GetComponent<RectTransform>().sizeDelta = new Vector2(640f, 400f);
            RectTransform content = UiObj("Content", scrollView.transform, 0f, 0f).GetComponent<RectTransform>();
            content.sizeDelta = new Vector2(600f, 400f);
            content.gameObject.SetActive(false);
            StoppableScroll scroller = scrollView.AddComponent<StoppableScroll>();
            scroller.content = content;
            panel.contentRect = content;
            panel.stoppableScroll = scroller;

            panel.scroll = UiObj("Scrollbar", tf, 330f, 20f).AddComponent<Scrollbar>();
            panel.scroll.gameObject.SetActive(false);

            // Kept out of the level: a prefab is never awake and never found.
            panel.paragraphPrefab = Host.Prefab(() =>
            {
                GameObject paragraph = new GameObject("Paragraph");
                paragraph.AddComponent<RectTransform>().sizeDelta = new Vector2(600f, 80f);
                paragraph.AddComponent<Text>();
                return paragraph;
            });

            // Paragraphs 0 to 3 are the ones ParseData leaves active.
            panel.currentMin = 0;
            panel.currentMax = 3;

            GameObject events = UiObj("EventSystem", tf, 0f, 0f);
            events.AddComponent<EventSystem>();
            panel.eventSystem = events;
        }

        private static void MakeAudio()
        {
            GameObject audioObject = Build.Obj("AudioControl", null);
            AudioControl audio = audioObject.AddComponent<AudioControl>();
            audio.buttonSound = Source("ButtonSound", audioObject.transform);
            audio.magicSound = Source("MagicSound", audioObject.transform);
            audio.music = Source("Music", audioObject.transform);
        }

        private static AudioSource Source(string name, Transform parent)
        {
            AudioSource source = Build.Obj(name, parent).AddComponent<AudioSource>();
            source.volume = 1f;
            return source;
        }

        /// <summary>
        /// The panel waits below the screen and slides up by yMoveOffset when shown.
        /// </summary>
        private static void MakeInstantVideo()
        {
            GameObject root = Build.Obj("InstantVideoRoot", null);
            GameObject panelObject = Build.Sprite("InstantVideo", root.transform, -480f, -460f, -2f);
            InstantVideo panel = panelObject.AddComponent<InstantVideo>();
            panel.yMoveOffset = 300f;
            Build.SoundButton("InstantVideoButton", panelObject.transform, 0f, 0f, panelObject, "PlayVideo", 200f, 100f);
        }
    }
}
