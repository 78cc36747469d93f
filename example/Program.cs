using Assets.Scripts.Weapon;
using Assets.SPRITES.character.SCRIPTS;
using Assets.Static;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Assets.InputSystem.PlayerInputManager;

namespace Example
{
    /// <summary>
    /// Does Unity's part for the game's scripts: builds a scene, runs frames, presses actions, and prints
    /// what the scripts did for each job; exits 1 when a job did not give its result
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Mismatches across every Show call; decides the exit code.
        /// </summary>
        private static int failures;

        public static int Main()
        {
            Console.WriteLine("1. Input modes");
            // The level actions come from PlayerInputManager through the static using; expected
            // names follow MapsOn's fixed order, which is why MiniGame comes after Console.
            Show("PlayerLevel", Run(PlayerLevel), "Player, Console");
            Show("CarLevel", Run(CarLevel), "Car, Console");
            Show("MiniGameLevel", Run(MiniGameLevel), "Console, MiniGame");
            Show("Disable", Run(Disable), "");

            Console.WriteLine("2. Overlays, then Close");
            // Each overlay is expected to leave only Console and its own map on, and its close to
            // bring back exactly the maps the level had.
            Overlay(PlayerLevel, OpenNote, CloseNote, "Note");
            Overlay(CarLevel, OpenMenu, CloseMenu, "Menu");
            Overlay(PlayerLevel, OpenDomofon, CloseDomofon, "Domofon");
            Overlay(CarLevel, OpenDialog, CloseDialog, "DialogCutscene");
            Overlay(PlayerLevel, OpenWeapMenu, CloseWeapMenu, "WeapMenu");

            Console.WriteLine("3. Weapon unlock");
            GameScene scene = new GameScene();
            // Unlocks happen before Wake, when the menu's scripts first run; only the two unlocked
            // buttons are expected to show.
            new WeaponGlock().Unlock();
            new WeaponUZI().Unlock();
            scene.Wake();
            Show("buttons shown", scene.ButtonsShown(), "butglock, butuzi");

            Console.WriteLine("4. Weapon menu");
            // Paired by index with the expected weapon type; Weap6 gives the shotgun, which has no
            // button.
            Action[] weaps = { scene.Menu.Weap1, scene.Menu.Weap2, scene.Menu.Weap3, scene.Menu.Weap4, scene.Menu.Weap5, scene.Menu.Weap6 };
            string[] weapons = { "WeaponAK", "WeaponGlock", "WeaponSnipe", "WeaponBazooka", "WeaponUZI", "WeaponShootgun" };
            string closed = "menu hidden, time scale 1, maps Player, Console";
            // Turns the Player map on; the stub's Press does nothing while its map is off, so
            // OpenWeaponsMenu would not fire without this.
            PlayerLevel();
            for (int i = 0; i < weaps.Length; i++)
            {
                PlayerInput.Player.OpenWeaponsMenu.Press();
                string opened = MenuState(scene);
                weaps[i]();
                // Each round expects opening to show the panel, set time scale 0.01 and switch to
                // Console and WeapMenu, and the choice to restore the closed state.
                Show("OpenWeaponsMenu, Weap" + (i + 1), $"{opened}; {scene.Player.GetComponent<Ch_Shooting>().CurrentWeapon.GetType().Name}, {MenuState(scene)}",
                    $"menu shown, time scale 0.01, maps Console, WeapMenu; {weapons[i]}, {closed}");
            }
            // The other way out: open again and close through the WeapMenu map without choosing.
            PlayerInput.Player.OpenWeaponsMenu.Press();
            PlayerInput.WeapMenu.Close.Press();
            Show("OpenWeaponsMenu, WeapMenu.Close", MenuState(scene), closed);

            Console.WriteLine("5. Button hint, a frame each 0.5 s");
            // The hint is already awake from scene.Wake; each Sprites call runs three frames of
            // 0.5 s.
            Show("gamepad", Sprites(scene), "pad0 pad1 pad0");
            scene.User.ActivateControlScheme("Keyboard");
            Show("keyboard", Sprites(scene), "key0 key1 key0");
            // At scale 0 host time does not move, so nothing comes due and the sprite stays put;
            // the scale is restored because later jobs need time to pass.
            Time.timeScale = 0f;
            Show("time scale 0", Sprites(scene), "key0 key0 key0");
            Time.timeScale = 1f;

            Console.WriteLine("6. InvokeRemoveLapseTime, three calls 0.05 s apart");
            Counter counter = new GameObject("Counter").AddComponent<Counter>();
            string runs = "";
            // Calls come in the first three frames only; "00011" means Count does not run while
            // calls keep coming, then runs once in the second frame after the last call and does
            // not repeat.
            for (int frame = 0; frame < 5; frame++)
            {
                if (frame < 3)
                {
                    GeneralFunctions.InvokeRemoveLapseTime(counter, "Count");
                }
                UnityHost.Frame(0.05f);
                runs += counter.Calls;
            }
            Show("runs so far, each frame", runs, "00011");

            Console.WriteLine("7. Death scene");
            // Fresh compares references, so "fresh input" needs the manager to hold a new
            // PlayerInput afterwards.
            object before = PlayerInput;
            GeneralFunctions.ActivateDeathScene();
            Show("death panel", Shown(scene.DeathPanel) + Fresh(before), "shown, fresh input");

            Console.WriteLine("8. LoadScene");
            before = PlayerInput;
            GeneralFunctions.LoadScene("Level2");
            // The stub's LoadScene starts the load at 0.9, so this one frame makes Level2 active.
            UnityHost.Frame(0.02f);
            Show("active scene", SceneManager.GetActiveScene().name + Fresh(before), "Level2, fresh input");

            Console.WriteLine("9. AsyncLoad, a step each frame");
            // The coroutine is stepped by hand: the first MoveNext runs its setup, then each frame
            // moves the stub's load 0.3 up to 0.9 before the next step reads it; Level2 is
            // expected to stay active until Continue.
            System.Collections.IEnumerator load = GeneralFunctions.AsyncLoad("Level3", scene.LoadPanel, scene.Bar, scene.Annotation);
            load.MoveNext();
            string bars = LoadState(scene);
            for (int frame = 0; frame < 4; frame++)
            {
                UnityHost.Frame(0.02f);
                load.MoveNext();
                bars += "; " + scene.Bar.value + (scene.Annotation.activeSelf ? " annotation" : "");
            }
            Show("started; bar each frame", bars, "maps Load, Console, time scale 0, panel shown, bar 0, Level2; 0.3; 0.6; 0.9 annotation; 0.9 annotation");
            before = PlayerInput;
            // Continue is on the Load map; one frame and step after it, then a second frame, are
            // expected to leave every map off, time scale 1, Level3 active and the coroutine
            // finished.
            PlayerInput.Load.Continue.Press();
            UnityHost.Frame(0.02f);
            load.MoveNext();
            UnityHost.Frame(0.02f);
            Show("Continue pressed", LoadState(scene) + Fresh(before) + (load.MoveNext() ? ", loading" : ", done"),
                "maps , time scale 1, panel shown, bar 0.9, Level3, fresh input, done");

            Console.WriteLine(failures == 0 ? "Every job gave its result." : failures + " results were not as expected.");
            return failures == 0 ? 0 : 1;
        }

        private static string Run(Action call)
        {
            call();
            return GameScene.MapsOn();
        }

        /// <summary>
        /// The level call first sets the mode the close is expected to restore.
        /// </summary>
        private static void Overlay(Action level, Action open, Action close, string map)
        {
            string mode = Run(level);
            Show("Open" + map, Run(open), "Console, " + map);
            Show("  then Close", Run(close), mode);
        }

        private static string MenuState(GameScene scene)
        {
            return $"menu {Shown(scene.WeaponPanel)}, time scale {Time.timeScale}, maps {GameScene.MapsOn()}";
        }

        private static string LoadState(GameScene scene)
        {
            return $"maps {GameScene.MapsOn()}, time scale {Time.timeScale}, panel {Shown(scene.LoadPanel)}, bar {scene.Bar.value}, "
                + SceneManager.GetActiveScene().name;
        }

        /// <summary>
        /// The hint's sprite after each of three frames of 0.5 s
        /// </summary>
        private static string Sprites(GameScene scene)
        {
            // Select is lazy; string.Join enumerates it in order, so each frame runs just before
            // its sprite name is read.
            return string.Join(" ", Enumerable.Range(0, 3).Select(frame =>
            {
                UnityHost.Frame(0.5f);
                return scene.HintImage.sprite.name;
            }));
        }

        private static string Shown(GameObject gameObject)
        {
            return gameObject.activeSelf ? "shown" : "hidden";
        }

        private static string Fresh(object before)
        {
            // Reference comparison against the instance saved before the call.
            return PlayerInput != before ? ", fresh input" : ", same input";
        }

        private static void Show(string what, string seen, string expected)
        {
            Console.WriteLine($"  {what}: {seen}" + (seen == expected ? "" : $"   << expected {expected}"));
            if (seen != expected)
            {
                failures++;
            }
        }
    }

    /// <summary>
    /// A script with a method for InvokeRemoveLapseTime to run
    /// </summary>
    public class Counter : MonoBehaviour
    {
        public int Calls;

        /// <summary>
        /// Private; the stub's host finds it by reflection, which includes non-public methods.
        /// </summary>
        private void Count()
        {
            Calls++;
        }
    }
}
