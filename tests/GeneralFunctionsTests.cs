using Assets.Static;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Assets.InputSystem.PlayerInputManager;

namespace Tests
{
    public class GeneralFunctionsTests : SceneTest
    {
        [Fact]
        public void DeathSceneShowsThePanelWithAFreshInput()
        {
            GameScene scene = new GameScene();
            // NotSame is a reference check: the manager must hold a new PlayerInput afterwards.
            object old = PlayerInput;
            GeneralFunctions.ActivateDeathScene();
            Assert.True(scene.DeathPanel.activeSelf);
            Assert.NotSame(old, PlayerInput);
        }

        [Fact]
        public void InvokeRemoveLapseTimeRunsOnceAfterTheLastCall()
        {
            Counter counter = new GameObject("Counter").AddComponent<Counter>();
            // Each request is followed by a 0.05 s frame; no run is expected while requests keep
            // coming.
            for (int i = 0; i < 3; i++)
            {
                GeneralFunctions.InvokeRemoveLapseTime(counter, "Count");
                UnityHost.Frame(0.05f);
            }
            Assert.Equal(0, counter.Calls);
            UnityHost.Frame(0.05f);
            // After one more 0.05 s frame and a long 0.5 s one, the count must be exactly 1, so
            // the call neither stays pending nor repeats.
            UnityHost.Frame(0.5f);
            Assert.Equal(1, counter.Calls);
        }

        [Fact]
        public void LoadSceneActivatesTheSceneWithAFreshInput()
        {
            object old = PlayerInput;
            GeneralFunctions.LoadScene("Level2");
            UnityHost.Frame(0.02f);
            Assert.Equal("Level2", SceneManager.GetActiveScene().name);
            Assert.NotSame(old, PlayerInput);
        }

        [Fact]
        public void AsyncLoadWaitsAtNinetyPercentUntilContinue()
        {
            GameScene scene = new GameScene();
            System.Collections.IEnumerator load = GeneralFunctions.AsyncLoad("Level3", scene.LoadPanel, scene.Bar, scene.Annotation);
            // The first step runs the setup: Load and Console on, time frozen, panel shown.
            load.MoveNext();
            Assert.Equal("Load, Console", GameScene.MapsOn());
            Assert.Equal(0f, Time.timeScale);
            Assert.True(scene.LoadPanel.activeSelf);

            UnityHost.Frame(0.02f);
            load.MoveNext();
            UnityHost.Frame(0.02f);
            load.MoveNext();
            // Two frames bring the bar to 0.6; the annotation appears only once the load reaches
            // 0.9.
            Assert.False(scene.Annotation.activeSelf);
            for (int frame = 0; frame < 3; frame++)
            {
                UnityHost.Frame(0.02f);
                load.MoveNext();
            }
            Assert.Equal(0.9f, scene.Bar.value);
            Assert.True(scene.Annotation.activeSelf);
            // At 0.9 the scene is still not active without Continue.
            Assert.Equal("", SceneManager.GetActiveScene().name);

            PlayerInput.Load.Continue.Press();
            UnityHost.Frame(0.02f);
            load.MoveNext();
            UnityHost.Frame(0.02f);
            // A false MoveNext means the coroutine has ended.
            Assert.False(load.MoveNext());
            Assert.Equal("Level3", SceneManager.GetActiveScene().name);
            Assert.Equal(1f, Time.timeScale);
        }
    }
}
