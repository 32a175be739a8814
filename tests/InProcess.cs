using System;
using System.IO;
using System.Linq;
using System.Reflection;
using MIVEFEN.Rater.Standard;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    /// <summary>In-process tests share the engine's and the game's statics: one at a time.</summary>
    [CollectionDefinition("Engine", DisableParallelization = true)]
    public class EngineCollection
    {
    }

    /// <summary>Base of every in-process test: a fresh engine per test and its printed output.</summary>
    [Collection("Engine")]
    public abstract class EngineTest : IDisposable
    {
        private readonly TextWriter console;
        private readonly StringWriter output = new StringWriter();

        static EngineTest()
        {
            // PlayerPrefs uses playerprefs.txt in the working folder: a fresh one.
            Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory("inprocess-").FullName);
        }

        protected EngineTest()
        {
            console = Console.Out;
            Console.SetOut(output);
            Host.Reset();
            // Statics as a new process has them: the Back stack and its listener.
            EscapeButtonHandler.Reset();
            StandardRater.raterIsOpened = false;
            Loader.loaderDone = false;
            EscapeButtonListener.created = false;
            EscapeButtonListener.Create();
        }

        public void Dispose() => Console.SetOut(console);

        protected string Output => output.ToString();

        /// <summary>What the action prints.</summary>
        protected string Printed(Action action)
        {
            StringWriter mine = new StringWriter();
            Console.SetOut(mine);
            action();
            Console.SetOut(output);
            return mine.ToString();
        }

        protected void NoErrors() => Assert.DoesNotContain("Exception in", Output);

        /// <summary>Starts the game's scenes as the start program does.</summary>
        protected static void StartGame(bool accepted = true)
        {
            Start.Program.RegisterScenes();
            if (accepted)
            {
                PlayerPrefs.SetInt("smigielko", 1);
            }
            Host.LoadFirstLevel("Loader");
            Host.Run(3f);
        }

        protected static GameObject Find(string name) =>
            Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().FirstOrDefault(go => go.name == name);

        /// <summary>Touches the named object through the main camera, as the start program does.</summary>
        protected static void Tap(string name)
        {
            Vector2 point = Camera.main.WorldToScreenPoint(Find(name).transform.position);
            Host.Touch(0, point, TouchPhase.Began);
            Host.Frame();
            Host.Touch(0, point, TouchPhase.Ended);
            Host.Frame();
        }

        /// <summary>
        /// Simulates the next launch for SessionInfo: a new process starts its private statics at
        /// -1, so they load the saved string again on first use.
        /// </summary>
        protected static void NextLaunch()
        {
            foreach (string field in new[] { "session", "gameCounter", "gameBalance", "wonInARow", "bestScore" })
            {
                typeof(SessionInfo).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, -1);
            }
        }

        /// <summary>Fresh session stats: that many launches, then those games.</summary>
        protected static void Sessions(int launches, params SessionInfo.EGameplayResult[] games)
        {
            PlayerPrefs.SetString("SessionInfos", "");
            for (int i = 0; i < launches; i++)
            {
                NextLaunch();
                SessionInfo.AddSession();
            }
            foreach (SessionInfo.EGameplayResult game in games)
            {
                SessionInfo.AddGameBalance(game);
            }
        }
    }
}
