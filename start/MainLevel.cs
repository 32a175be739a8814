// The host that plays the engine's part: it builds what the scene files would. This file: the "Main" (menu) level.
using UnityEngine;

namespace Start
{
    /// <summary>
    /// The menu level: camera, MenuController with every pane, page and popup it names, the
    /// loading overlay and the analytics ping. Pages and popups that lie over others sit nearer
    /// the camera (smaller z), each with a full-screen collider behind its buttons: panes at 0,
    /// options and credits at -3, store at -4, popups at -5 and -6, exit overlay at -7, the
    /// rater at -8 (RaterPrefab), the loading overlay at -9.
    /// </summary>
    internal static class MainLevel
    {
        /// <summary>
        /// Each stat table is read by position in the car select loop, so entry i belongs to the
        /// CarModel whose value is i. For example, i = 6 is BarrierXT, which gets speed 0.8, accel
        /// 0.75 and handling 0.85. All three tables need at least ten entries, one for each model
        /// that loop builds.
        /// </summary>
        private static readonly float[] speedStats = { 0.45f, 0.55f, 0.6f, 0.5f, 0.65f, 0.7f, 0.8f, 0.85f, 0.9f, 0.95f };
        private static readonly float[] accelStats = { 0.5f, 0.45f, 0.6f, 0.65f, 0.55f, 0.7f, 0.75f, 0.9f, 0.8f, 1f };
        private static readonly float[] handlingStats = { 0.6f, 0.5f, 0.45f, 0.65f, 0.7f, 0.55f, 0.85f, 0.75f, 0.95f, 0.9f };

        /// <summary>
        /// Set by Make and then read by the slider and store builders as their mainCam, so Make
        /// must assign it before MakeOptionsPage and MakeStorePage run. Both fields are static, so
        /// calling Make a second time overwrites them.
        /// </summary>
        private static Camera cam;
        /// <summary>
        /// The message target for the buttons that talk to the menu rather than to their own pane
        /// or page. It must be assigned before any Make...Pane or Make...Page call, or those
        /// buttons get a null target.
        /// </summary>
        private static GameObject menuObject;

        public static void Make()
        {
            // MakeCamera puts the camera at z -10, so every object built here at a z above that is
            // in front of it.
            cam = Build.MakeCamera("MainCamera");
            cam.gameObject.AddComponent<EventMaskDisabler>();

            // Built before every pane and page because their menu buttons take this object as
            // their target.
            menuObject = Build.Obj("MenuController", null);
            MenuController menu = menuObject.AddComponent<MenuController>();

            // Panes, pages and popups all go under this root, so whatever scaling its two
            // components apply reaches all of them. The camera and the loading overlay are built
            // at the root of the level instead.
            GameObject uiRoot = Build.Obj("UIRoot", null);
            uiRoot.AddComponent<ScaleToRatio>();
            uiRoot.AddComponent<Scale43>().scale = 0.85f;
            Transform ui = uiRoot.transform;

            // The main pane gets the controller itself so it can fill menu.unlockButton. The other
            // builders only return what the controller's field holds.
            menu.mainPane = MakeMainPane(ui, menu);
            menu.carSelectPane = MakeCarSelectPane(ui);
            menu.trackSelectPane = MakeTrackSelectPane(ui);
            menu.optionsPage = MakeOptionsPage(ui);
            menu.creditsPage = MakeCreditsPage(ui);
            menu.storePage = MakeStorePage(ui);
            menu.controlsPopup = MakeControlsPopup(ui);
            menu.gpsPopup = MakeGpsPopup(ui);
            menu.noNetPopup = MakeNoNetPopup(ui);
            menu.noNetPopupGeneral = MakeNoNetPopupGeneral(ui);
            menu.exitOverlay = MakeExitOverlay(ui);

            // Not stored on the controller and not under UIRoot.
            MakeLoadingOverlay();
            Build.Obj("AnalyticsAutoPing", null).AddComponent<AnalyticsAutoPing>().pingInterval = 5f;
        }

        /// <summary>
        /// A page or popup root at depth z, hidden as the saved scene has it, with a collider
        /// behind its buttons.
        /// </summary>
        private static GameObject Page(string name, Transform parent, float z)
        {
            // The blocker sits at local z 0.5, half a unit farther from the camera than the page's
            // buttons at local z 0. It is still nearer than the panes: options at -3 puts its
            // blocker at -2.5. This method leaves the page active, and each caller hides it.
            GameObject page = Build.Sprite(name, parent, 0f, 0f, z);
            Build.Blocker(name + "Background", page.transform);
            return page;
        }

        private static Pane MakeMainPane(Transform ui, MenuController menu)
        {
            // Unlike the car and track panes, this one is never set inactive, so it is the pane
            // showing when the level starts.
            GameObject paneObject = Build.Obj("MainPane", ui);
            Pane pane = paneObject.AddComponent<Pane>();
            Transform tf = paneObject.transform;

            Build.SoundButton("PlayButton", tf, 0f, -60f, menuObject, "PlayAction", 240f, 100f);
            // Same x and y as PlayButton but at z 0.2, so it lies just behind the button.
            GameObject glow = Build.Sprite("PlayGlow", tf, 0f, -60f, 0.2f);
            glow.AddComponent<Glow>().glowTime = 2f;

            // The label starts empty; only the component added here is wired to it.
            Build.Label("TrainingRaceCount", tf, 0f, -160f, "").gameObject.AddComponent<TrainingRaceCountDisplay>();

            Build.SoundButton("OptionsButton", tf, -500f, -300f, menuObject, "OptionsAction");
            Build.SoundButton("CreditsButton", tf, -300f, -300f, menuObject, "CreditsAction");
            Build.SoundButton("RankingButton", tf, 300f, -300f, menuObject, "RankingAction");
            Build.SoundButton("AchievementsButton", tf, 500f, -300f, menuObject, "AchievsAction");
            // Kept by the controller as a GameObject, not as a button. The other buttons here are
            // reached only through the message they send.
            menu.unlockButton = Build.SoundButton("UnlockButton", tf, 520f, 280f, menuObject, "UnlockAction").gameObject;
            return pane;
        }

        private static CarSelectPane MakeCarSelectPane(Transform ui)
        {
            GameObject paneObject = Build.Obj("CarSelectPane", ui);
            CarSelectPane pane = paneObject.AddComponent<CarSelectPane>();
            Transform tf = paneObject.transform;

            // At z 5, behind the car models at z 0 and behind the buttons.
            Build.Sprite("CarSelectRotator", tf, 0f, 0f, 5f).AddComponent<CarSelectRotator>();

            GameObject cars = Build.Obj("Cars", tf);
            // Ten entries, one for each CarModel value. The cast below relies on the enum counting
            // from 0 with no gaps, and the stat tables rely on the same order.
            pane.carDetails = new CarDetails[10];
            for (int i = 0; i < 10; i++)
            {
                CarModel model = (CarModel)i;
                string name = model.ToString();
                GameObject detailsObject = Build.Obj(name, cars.transform);
                detailsObject.AddComponent<Car>().type = model;
                CarDetails details = detailsObject.AddComponent<CarDetails>();
                // Four skins, the same count as the skin buttons built below. The material starts
                // out showing skin 0.
                details.skins = new Texture2D[4];
                for (int s = 0; s < 4; s++)
                {
                    details.skins[s] = Build.Tex(name + "_skin" + s);
                }
                details.mat = Build.Mat(name + "Mat", details.skins[0]);
                // Raised to y 60, the height of the left and right buttons and the lock. It is
                // hidden until something turns it on.
                details.model = Build.Obj(name + "Model", detailsObject.transform, 0f, 60f);
                Build.Look(details.model, details.mat);
                details.model.SetActive(false);
                details.carName = name;
                details.speedStat = speedStats[i];
                details.accelStat = accelStats[i];
                details.handlingStat = handlingStats[i];
                pane.carDetails[i] = details;
            }

            pane.carNameDisplay = Build.Label("CarName", tf, 0f, 250f, "");

            // The three bars sit at y 40, 0 and -40 inside this object, which is placed at (350,
            // 150) in the pane.
            GameObject statsObject = Build.Obj("CarStats", tf, 350f, 150f);
            CarStatsDisplay stats = statsObject.AddComponent<CarStatsDisplay>();
            stats.speedBar = Bar("SpeedBar", statsObject.transform, 40f);
            stats.accelBar = Bar("AccelBar", statsObject.transform, 0f);
            stats.handlingBar = Bar("HandlingBar", statsObject.transform, -40f);
            pane.carStatsDisplay = stats;

            pane.skinButtonSelectedMat = Build.Mat("SkinButtonSelectedMat");
            pane.skinButtonUnselectedMat = Build.Mat("SkinButtonUnselectedMat");
            pane.skinButtonRenderers = new Renderer[4];
            for (int s = 0; s < 4; s++)
            {
                // x = -240 + 160s gives -240, -80, 80 and 240, centred on the pane. Each 120-wide
                // collider leaves a 40-unit gap to the next.
                GameObject skinButton = Build.Obj("Skin" + s + "Button", tf, -240f + 160f * s, -200f);
                // Every skin button starts with the unselected material.
                pane.skinButtonRenderers[s] = Build.Look(skinButton, pane.skinButtonUnselectedMat);
                Build.Box(skinButton, 120f, 80f);
                // The pane and skinNum s are all a press has to go on to tell which skin was
                // picked.
                CarSkinButton touch = skinButton.AddComponent<CarSkinButton>();
                touch.control = pane;
                touch.skinNum = s;
            }

            // Changing the car plays the car-swap sound.
            Build.SoundButton("CarLeftButton", tf, -500f, 60f, paneObject, "CarLeftAction").type = SoundType.CarSwap;
            Build.SoundButton("CarRightButton", tf, 500f, 60f, paneObject, "CarRightAction").type = SoundType.CarSwap;
            // Select and unlock send to this pane, not to the menu, and both are kept so the pane
            // can reach them.
            pane.selectButton = Build.SoundButton("SelectButton", tf, 400f, -300f, paneObject, "SelectAction").gameObject;
            pane.unlockButton = Build.SoundButton("CarUnlockButton", tf, 400f, -200f, paneObject, "UnlockAction").gameObject;
            Build.SoundButton("CarBackButton", tf, -500f, 280f, paneObject, "BackAction");

            // The lock over cars 6-9: AdditionalCars offers the rewarded video (Watch) or the purchase (Buy).
            GameObject lockObject = Build.Sprite("AdditionalCarLock", tf, 0f, 60f, -0.5f);
            // The lock's z of -0.5 puts it in front of the car models at 0.
            Build.Label("LockText", lockObject.transform, 0f, 40f, "Locked");
            AdditionalCars additional = lockObject.AddComponent<AdditionalCars>();
            // Both buttons send the same GetCar message to the lock. They are kept separately as
            // watch and buy, so the lock can tell them apart by object.
            additional.watch = Build.SoundButton("WatchButton", lockObject.transform, -100f, -60f, lockObject, "GetCar").gameObject;
            additional.buy = Build.SoundButton("BuyButton", lockObject.transform, 100f, -60f, lockObject, "GetCar").gameObject;
            // Both the lock and the pane start hidden.
            lockObject.SetActive(false);
            pane.additionalCarLocks = lockObject;

            paneObject.SetActive(false);
            return pane;
        }

        /// <summary>
        /// A stat bar: a mesh of four vertices whose far end MeshBar moves.
        /// </summary>
        private static MeshBar Bar(string name, Transform parent, float y)
        {
            GameObject go = Build.Sprite(name, parent, 0f, y);
            // Each bar gets a mesh of its own, so moving one bar's vertices leaves the other bars
            // unchanged.
            Mesh mesh = new Mesh();
            mesh.name = name + "Mesh";
            // Vertices 0 and 1 form the near edge at x 0, and vertices 2 and 3 form the far edge
            // at x 0.71, over a height of 1.
            mesh.vertices = new Vector3[]
            {
                new Vector3(0f, 0f, 0f), new Vector3(0f, 1f, 0f), new Vector3(0.71f, 0f, 0f), new Vector3(0.71f, 1f, 0f)
            };
            go.AddComponent<MeshFilter>().mesh = mesh;
            return go.AddComponent<MeshBar>();
        }

        private static TrackSelectPane MakeTrackSelectPane(Transform ui)
        {
            GameObject paneObject = Build.Obj("TrackSelectPane", ui);
            TrackSelectPane pane = paneObject.AddComponent<TrackSelectPane>();
            Transform tf = paneObject.transform;

            GameObject infos = Build.Obj("Tracks", tf);
            // The array order is the button order: index i becomes the trackNum of button i and
            // the index into buttonRenderers. Three pairs share a TrackInfo.Track and differ only
            // in isReverse, and Desert alone gets an additionalParam other than 0.
            pane.tracks = new TrackSelectInfo[]
            {
                TrackInfoObject(infos.transform, "Monza", TrackInfo.Track.Monza, false, 0),
                TrackInfoObject(infos.transform, "Aznom", TrackInfo.Track.Monza, true, 0),
                TrackInfoObject(infos.transform, "Canyon", TrackInfo.Track.Canyon, false, 0),
                TrackInfoObject(infos.transform, "Ravine", TrackInfo.Track.Canyon, true, 0),
                TrackInfoObject(infos.transform, "Country", TrackInfo.Track.Country, false, 0),
                TrackInfoObject(infos.transform, "Highway", TrackInfo.Track.Country, true, 0),
                TrackInfoObject(infos.transform, "Desert", TrackInfo.Track.Desert, false, 4),
            };

            pane.trackNameDisplay = Build.Label("TrackName", tf, 0f, 250f, "");
            // Starts out showing entry 0's overview, which is Monza.
            pane.trackOverview = Build.Look(Build.Obj("TrackOverview", tf, 0f, 60f), pane.tracks[0].overviewMat);

            pane.buttonSelectedMat = Build.Mat("TrackButtonSelectedMat");
            pane.buttonUnselectedMat = Build.Mat("TrackButtonUnselectedMat");
            pane.buttonRenderers = new Renderer[pane.tracks.Length];
            for (int i = 0; i < pane.tracks.Length; i++)
            {
                // x = -480 + 160i spreads the seven buttons from -480 to 480. Each is 140 wide,
                // leaving a 20-unit gap.
                GameObject button = Build.Obj("TrackButton" + i, tf, -480f + 160f * i, -200f);
                pane.buttonRenderers[i] = Build.Look(button, pane.buttonUnselectedMat);
                Build.Box(button, 140f, 80f);
                TrackSelectButton touch = button.AddComponent<TrackSelectButton>();
                touch.control = pane;
                touch.trackNum = i;
            }

            pane.raceButton = Build.SoundButton("RaceButton", tf, 400f, -300f, paneObject, "RaceAction").gameObject;
            // Unlike the race and arrow buttons, this one sends to the menu controller, with the
            // same UnlockAction message as the main pane's unlock button.
            pane.unlockButton = Build.SoundButton("TrackUnlockButton", tf, 150f, -300f, menuObject, "UnlockAction").gameObject;
            Build.SoundButton("TrackLeftButton", tf, -500f, 60f, paneObject, "TrackLeftAction");
            Build.SoundButton("TrackRightButton", tf, 500f, 60f, paneObject, "TrackRightAction");
            Build.SoundButton("TrackBackButton", tf, -500f, 280f, paneObject, "BackAction");

            paneObject.SetActive(false);
            return pane;
        }

        private static TrackSelectInfo TrackInfoObject(Transform parent, string displayName, TrackInfo.Track track, bool reverse, int param)
        {
            TrackSelectInfo info = Build.Obj(displayName + "Info", parent).AddComponent<TrackSelectInfo>();
            info.displayName = displayName;
            info.track = track;
            info.isReverse = reverse;
            info.additionalParam = param;
            // A textured material of its own, so the overview renderer can switch between tracks
            // by swapping materials.
            info.overviewMat = Build.Mat(displayName + "OverviewMat", Build.Tex(displayName + "Overview"));
            return info;
        }

        private static GameObject MakeOptionsPage(Transform ui)
        {
            GameObject page = Page("OptionsPage", ui, -3f);
            Transform tf = page.transform;
            OptionsPageSwitcher switcher = page.AddComponent<OptionsPageSwitcher>();
            switcher.checkboxOnMat = Build.Mat("CheckboxOnMat");
            switcher.checkboxOffMat = Build.Mat("CheckboxOffMat");

            // The sound label's colour as set in the editor is the selected tab's colour.
            switcher.soundPageLabel = Build.Label("SoundTabLabel", tf, -200f, 250f, "Sound");
            switcher.soundPageLabel.color = new Color(1f, 0.6f, 0f, 1f);
            // The sound tab starts checked and the controls tab unchecked, which matches the sound
            // page showing and the controls page hidden.
            switcher.soundPageCheckbox = Build.Look(Build.Obj("SoundTabCheckbox", tf, -300f, 250f), switcher.checkboxOnMat);
            // Placed over the tab's label, so touching the label switches the tab.
            Build.SoundButton("SoundTabButton", tf, -200f, 250f, page, "SwitchToSoundPage");

            switcher.controlsPageLabel = Build.Label("ControlsTabLabel", tf, 200f, 250f, "Controls");
            switcher.controlsPageCheckbox = Build.Look(Build.Obj("ControlsTabCheckbox", tf, 100f, 250f), switcher.checkboxOffMat);
            Build.SoundButton("ControlsTabButton", tf, 200f, 250f, page, "SwitchToControlsPage");

            GameObject soundPage = Build.Obj("SoundPage", tf);
            Build.Label("MusicLabel", soundPage.transform, -400f, 80f, "Music");
            Slider("MusicSlider", soundPage.transform, 80f, true);
            Build.Label("SoundLabel", soundPage.transform, -400f, -40f, "Sound");
            Slider("SoundSlider", soundPage.transform, -40f, false);
            switcher.soundPage = soundPage;

            GameObject controlsPage = Build.Obj("ControlsPage", tf);
            OptionsControlsSwitcher steering = controlsPage.AddComponent<OptionsControlsSwitcher>();
            // The underlay starts at swipeX, under the swipe button, and sits at z 0.2 just behind
            // it.
            steering.swipeX = -150f;
            steering.tiltX = 150f;
            steering.selectedUnderlay = Build.Sprite("SteeringUnderlay", controlsPage.transform, -150f, -20f, 0.2f).transform;
            Build.SoundButton("OptionsSwipeButton", controlsPage.transform, -150f, -20f, controlsPage, "SwipeChosenAction");
            Build.SoundButton("OptionsTiltButton", controlsPage.transform, 150f, -20f, controlsPage, "TiltChosenAction");
            controlsPage.SetActive(false);
            switcher.controlsPage = controlsPage;

            // Sends OptionsAction to the menu, the same message as the main pane's options button.
            Build.SoundButton("OptionsBackButton", tf, 500f, 280f, menuObject, "OptionsAction");
            page.SetActive(false);
            return page;
        }

        /// <summary>
        /// A volume slider: the handle itself is dragged between startX and endX.
        /// </summary>
        private static void Slider(string name, Transform parent, float y, bool isMusic)
        {
            // The handle starts at x -250, the same value as startX, so a new slider rests at its
            // start end.
            GameObject handle = Build.Sprite(name, parent, -250f, y);
            Build.Box(handle, 60f, 60f);
            VolumeSlider slider = handle.AddComponent<VolumeSlider>();
            slider.isMusic = isMusic;
            slider.startX = -250f;
            slider.endX = 250f;
            // Reads the static camera, which Make has already set at this point.
            slider.mainCam = cam;
        }

        private static GameObject MakeCreditsPage(Transform ui)
        {
            GameObject page = Page("CreditsPage", ui, -3f);
            Build.Label("CreditsText", page.transform, 0f, 100f, "Credits\nMade by a small team.\nThanks for playing!");
            // Sends the same CreditsAction as the main pane's credits button.
            Build.SoundButton("CreditsBackButton", page.transform, 500f, 280f, menuObject, "CreditsAction");
            page.SetActive(false);
            return page;
        }

        private static GameObject MakeStorePage(Transform ui)
        {
            // At -4, the store lies in front of the options and credits pages at -3.
            GameObject page = Page("StorePage", ui, -4f);
            Transform tf = page.transform;
            StorePage store = page.AddComponent<StorePage>();
            Build.Label("StoreText", tf, 0f, 200f, "Unlock all cars\nand remove the ads");
            Build.SoundButton("StoreUnlockButton", tf, 0f, 0f, page, "UnlockAction");
            Build.SoundButton("StoreBackButton", tf, -500f, 280f, page, "BackAction");
            // Built as a plain RestoreButton, without the button sound the other store buttons
            // use.
            Build.Button<RestoreButton>("RestoreButton", tf, 500f, -280f, page, "RestoreAction");

            // This handle starts at x -300, equal to startX, and can be dragged as far as 300.
            GameObject handle = Build.Sprite("StoreUnlocker", tf, -300f, -150f);
            Build.Box(handle, 80f, 80f);
            StoreUnlocker unlocker = handle.AddComponent<StoreUnlocker>();
            unlocker.mainCam = cam;
            unlocker.startX = -300f;
            unlocker.endX = 300f;
            unlocker.control = store;

            page.SetActive(false);
            return page;
        }

        /// <summary>
        /// Returns the popup component, while the two no-net builders return the GameObject, each
        /// matching the type of the controller field it fills.
        /// </summary>
        private static PopupControls MakeControlsPopup(Transform ui)
        {
            GameObject popup = Page("ControlsPopup", ui, -5f);
            Transform tf = popup.transform;
            PopupControls controls = popup.AddComponent<PopupControls>();
            Build.Label("ControlsText", tf, 0f, 150f, "How do you want to steer?");
            Build.SoundButton("PopupSwipeButton", tf, -200f, -40f, popup, "SwipeAction");
            Build.SoundButton("PopupTiltButton", tf, 200f, -40f, popup, "TiltAction");
            Build.SoundButton("ControlsCancelButton", tf, 0f, -200f, popup, "CancelAction");
            popup.SetActive(false);
            return controls;
        }

        private static PopupGPS MakeGpsPopup(Transform ui)
        {
            GameObject popup = Page("GpsPopup", ui, -5f);
            Transform tf = popup.transform;
            PopupGPS gps = popup.AddComponent<PopupGPS>();
            Build.Label("GpsText", tf, 0f, 150f, "Sign in to see rankings\nand achievements?");
            Build.SoundButton("GpsContinueButton", tf, -150f, -100f, popup, "ContinueAction");
            Build.SoundButton("GpsCancelButton", tf, 150f, -100f, popup, "CancelAction");
            popup.SetActive(false);
            return gps;
        }

        private static GameObject MakeNoNetPopup(Transform ui)
        {
            GameObject popup = Page("NoNetPopup", ui, -5f);
            Transform tf = popup.transform;
            popup.AddComponent<PopupNoNet>();
            Build.Label("NoNetText", tf, 0f, 150f, "No internet connection.\nRace anyway?");
            Build.SoundButton("NoNetContinueButton", tf, -150f, -100f, popup, "ContinueAction");
            Build.SoundButton("NoNetCancelButton", tf, 150f, -100f, popup, "CancelAction");
            popup.SetActive(false);
            return popup;
        }

        private static GameObject MakeNoNetPopupGeneral(Transform ui)
        {
            // At -6, in front of the other popups at -5, so it covers them whenever both show.
            GameObject popup = Page("NoNetPopupGeneral", ui, -6f);
            Transform tf = popup.transform;
            popup.AddComponent<Popup>();
            Build.Label("NoNetGeneralText", tf, 0f, 150f, "No internet connection.");
            Build.SoundButton("NoNetCloseButton", tf, 0f, -100f, popup, "CancelAction");
            popup.SetActive(false);
            return popup;
        }

        private static GameObject MakeExitOverlay(Transform ui)
        {
            // Both buttons send to the menu controller, not to the overlay.
            GameObject overlay = Page("ExitOverlay", ui, -7f);
            Transform tf = overlay.transform;
            Build.Label("ExitText", tf, 0f, 150f, "Do you want to quit?");
            Build.SoundButton("ConfirmExitButton", tf, -150f, -60f, menuObject, "ConfirmExitAction");
            Build.SoundButton("CancelExitButton", tf, 150f, -60f, menuObject, "CancelExitAction");
            overlay.SetActive(false);
            return overlay;
        }

        /// <summary>
        /// The overlay nearest the camera: its full-screen collider blocks touches while it shows.
        /// </summary>
        private static void MakeLoadingOverlay()
        {
            // Built at the root of the level rather than with Page. It carries its own renderer
            // and a 1400 by 800 collider on the same object instead of a child blocker.
            GameObject overlayObject = Build.Obj("LoadingOverlay", null, 0f, 0f, -9f);
            Transform tf = overlayObject.transform;
            LoadingOverlay overlay = overlayObject.AddComponent<LoadingOverlay>();
            overlay.loadingRenderer = Build.Look(overlayObject, Build.Mat("LoadingOverlayMat"));
            overlay.loadingCollider = Build.Box(overlayObject, 1400f, 800f);

            overlay.dots = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                // x = -40 + 40i places the dots at -40, 0 and 40. A z of -0.1 keeps them in front
                // of the overlay's own renderer, and each starts hidden.
                overlay.dots[i] = Build.Sprite("LoadingDot" + (i + 1), tf, -40f + 40f * i, -250f, -0.1f);
                overlay.dots[i].SetActive(false);
            }

            overlay.hint = Build.Label("LoadingHint", tf, 0f, 200f, "Tip: brake before the sharp turns.").gameObject;
            overlay.hint.SetActive(false);

            // Under the hint, so it shows and turns only while a level loads.
            GameObject spinnerObject = Build.Obj("LoadingSpinner", overlay.hint.transform, 0f, -350f, -0.1f);
            LoadingSpinner spinner = spinnerObject.AddComponent<LoadingSpinner>();
            // Paired with speeds by index: the outer ring gets 180 and the inner ring -90, the
            // opposite sign at half the size.
            spinner.spinners = new Transform[]
            {
                Build.Sprite("SpinnerOuter", spinnerObject.transform, 0f, 0f).transform,
                Build.Sprite("SpinnerInner", spinnerObject.transform, 0f, 0f).transform,
            };
            spinner.speeds = new float[] { 180f, -90f };
        }
    }
}
