/*
 * These tests run the engine inside this process through EngineTest, where Host.Run advances game
 * time by the given seconds and Host.Frame steps one frame. They cover the shine sweep timing, the
 * extension helpers for collections, values, materials, GameObjects and MonoBehaviours, and the
 * privacy example's wait.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>ShineAdColony, the helpers and PrivacyPolicyExample.</summary>
    public class HelperTests : EngineTest
    {
        /// <summary>
        /// Counts its calls and lifecycle messages so the helper tests can read what the engine
        /// did.
        /// </summary>
        private class Probe : MonoBehaviour
        {
            public int ticks, steps, enables, disables;

            public void Tick() => ticks++;

            /// <summary>
            /// Adds one step each frame for as long as it runs, so the count shows how many copies
            /// are running.
            /// </summary>
            public IEnumerator Loop()
            {
                while (true)
                {
                    steps++;
                    yield return null;
                }
            }

            private void OnEnable() => enables++;

            private void OnDisable() => disables++;
        }

        [Fact]
        public void ShineSweepsRepeatsAfterAPauseAndStopsBetweenSweeps()
        {
            GameObject go = new GameObject("Shine");
            go.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Shine"));
            ShineAdColony shine = go.AddComponent<ShineAdColony>();
            shine.shineTime = 1f;
            // Reads from the renderer's material, which is where the sweep's _Progress is checked.
            Func<float> progress = () => go.GetComponent<Renderer>().material.GetFloat("_Progress");

            shine.StartShining();
            Host.Run(0.5f);
            Assert.InRange(progress(), 0.6f, 0.8f);
            Host.Run(0.6f);
            // Progress rests at -0.4 between sweeps. At 4.1 s it is past 1 again, so a new sweep
            // has begun after the pause.
            Assert.Equal(-0.4f, progress());
            Host.Run(3f);
            Assert.InRange(progress(), 1f, 1.4f);
            Host.Run(1.1f);
            Assert.Equal(-0.4f, progress());
            shine.StopShining();
            Host.Run(4f);
            // After StopShining, 4 s is longer than the observed gap between sweeps, yet progress
            // stays at rest.
            Assert.Equal(-0.4f, progress());
        }

        [Fact]
        public void CollectionValueAndMaterialHelpers()
        {
            Assert.Null(new string[0].GetRandom());
            int[] numbers = Enumerable.Range(0, 20).ToArray();
            Assert.Equal(Enumerable.Range(0, 20), numbers.Shuffle().OrderBy(n => n));
            Assert.Equal("{\n\t{1},\n\t{2, 3}\n}", new[] { new[] { 1 }, new[] { 2, 3 } }.ToPrintableString());

            List<int> list = new List<int> { 1, 2, 3 };
            // Pop removes and returns the item at an index. Index 3 is out of range and returns 0,
            // removing nothing, which the [1, 3] below confirms.
            Assert.Equal(0, list.Pop(3));
            Assert.Equal(2, list.Pop(1));
            Assert.Equal("[1, 3]", list.ToPrintableString());
            // PopRandom removes 1 or 3, and 4 minus the removed value is the one left. For
            // example, popping 1 leaves [3].
            Assert.Equal(new[] { 4 - list.PopRandom() }, list);

            Dictionary<string, object> dict = new Dictionary<string, object>
            {
                { "a", new Dictionary<string, object> { { "b", 5 } } }, { "n", 1 },
            };
            // Paths are backslash-separated keys into nested dictionaries.
            Assert.Equal(5, dict.GetFromPath<int>("a\\b"));
            Assert.Throws<KeyNotFoundException>(() => dict.GetFromPath<int>("a\\c"));
            // Assert.Throws matches the exact type, so stepping into the non-dictionary "n" throws
            // a plain Exception.
            Assert.Throws<Exception>(() => dict.GetFromPath<int>("n\\b"));

            Assert.Equal("YES0NO1", true.ToYesNoString() + false.ToBitString() + false.ToYesNoString() + true.ToBit());
            // Floors toward negative infinity, so -1.5 gives -2, not -1.
            Assert.Equal(-2, (-1.5f).ToFloorInt());

            Material mat = new Material(Shader.Find("Plain")) { color = new Color(0.2f, 0.4f, 0.6f, 1f) };
            mat.SetAlpha(0.5f);
            Assert.Equal(new Color(0.2f, 0.4f, 0.6f, 0.5f), mat.color);
            // SetGray sets all three colour channels and keeps the alpha set above.
            mat.SetGray(0.3f);
            Assert.Equal(new Color(0.3f, 0.3f, 0.3f, 0.5f), mat.color);

            MeshRenderer renderer = new GameObject("Sprite").AddComponent<MeshRenderer>();
            renderer.sharedMaterial = mat;
            renderer.SetMaterialAlpha(0.25f);
            Assert.Equal(0.25f, renderer.material.color.a);
            // The shared material keeps its alpha, so the change went only to the renderer's own
            // material.
            Assert.Equal(0.5f, mat.color.a);
        }

        [Fact]
        public void GameObjectAndMonoBehaviourHelpers()
        {
            GameObject parent = new GameObject("Parent");
            Probe probe = new GameObject("Child").AddComponent<Probe>();
            probe.transform.parent = parent.transform;
            parent.ForceRefresh();
            // Two enables against one disable means the refresh switched the child off and on once
            // after it was added.
            Assert.Equal(2, probe.enables);
            Assert.Equal(1, probe.disables);

            Assert.Same(parent.GetOrAddComponent<Probe>(), parent.GetOrAddComponent<Probe>());

            probe.Invoke(probe.Tick, 0.5f);
            probe.Reinvoke(probe.Tick, 1f);
            Host.Run(1.1f);
            // Only one tick by 1.1 s shows that Reinvoke replaced the 0.5 s call instead of adding
            // a second one.
            Assert.Equal(1, probe.ticks);
            probe.InvokeRepeating(probe.Tick, 0.5f, 0.5f);
            probe.ReinvokeRepeating(probe.Tick, 0.5f, 0.5f);
            Host.Run(1.1f);
            // Two more ticks, at 0.5 s and 1.0 s, show the repeat was replaced rather than
            // doubled, which would give 5.
            Assert.Equal(3, probe.ticks);
            probe.CancelInvoke(probe.Tick);
            Host.Run(1f);
            Assert.Equal(3, probe.ticks);

            probe.StartCoroutine(probe.Loop);
            probe.RestartCoroutine(probe.Loop);
            Host.Frame();
            // The start steps once (1), the restart stops it and steps once (2), and the frame
            // advances the one copy left (3). Two copies would give 4.
            Assert.Equal(3, probe.steps);
            probe.StopCoroutine(probe.Loop);
            probe.RestartCoroutine("Loop");
            Host.Frame();
            // Stopping by delegate held: the restart by name steps once (4), and one frame gives
            // 5.
            Assert.Equal(5, probe.steps);
        }

        [Fact]
        public void PrivacyExampleWaitsUntilTheNoticeCloses()
        {
            // Without the saved acceptance the privacy notice stays open, so the example keeps
            // waiting.
            StartGame(accepted: false);
            PrivacyPolicyExample example = new GameObject("Example").AddComponent<PrivacyPolicyExample>();
            // Its one piece of state.
            FieldInfo closed = typeof(PrivacyPolicyExample).GetField("closed", BindingFlags.NonPublic | BindingFlags.Instance);
            Host.Run(1f);
            Assert.False((bool)closed.GetValue(example));
            Tap("AcceptButton");
            Assert.True((bool)closed.GetValue(example));
            // Taps run whole frames, so the flag is already set when the assert reads it.
            NoErrors();
        }
    }
}
