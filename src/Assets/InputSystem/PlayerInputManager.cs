/*
 * Switches which action maps of one shared PlayerInput are active, so that only one input context
 * (gameplay on foot, car, a menu, a dialog, a note, the intercom map, a mini-game or loading)
 * takes input at a time. Every context switch disables all maps first and then enables the chosen
 * map plus Console, so the console stays usable everywhere. The stage field remembers the last
 * gameplay map (0 for PlayerLevel, 1 for CarLevel). The Close methods use it to go back there
 * after an overlay closes. Open methods leave stage alone, so an overlay opened over the car
 * returns to the car.
 */
using UnityEngine;

namespace Assets.InputSystem
{
    /// <summary>
    /// Class for managing input
    /// </summary>
    public static class PlayerInputManager
    {
        /// <summary>
        /// Shared by all callers; Restart replaces it with a new object, so callbacks registered on
        /// the old instance's actions do not carry over.
        /// </summary>
        public static PlayerInput PlayerInput { get; set; } = new PlayerInput();
        /// <summary>
        /// -1 means no gameplay map to return to, 0 the Player map, 1 the Car map; only
        /// PlayerLevel, CarLevel and Disable change it.
        /// </summary>
        private static int stage = -1;

        public static void Restart()
        {
            // The old instance is disposed before the swap, so any reference held elsewhere to it
            // must not be used afterwards; stage is kept across the restart.
            PlayerInput.Dispose();
            PlayerInput = new PlayerInput();
        }

        public static void OpenLoad()
        {
            PlayerInput.Disable();
            PlayerInput.Load.Enable();
            PlayerInput.Console.Enable();
        }

        public static void OpenDialog()
        {
            PlayerInput.Disable();
            PlayerInput.DialogCutscene.Enable();
            PlayerInput.Console.Enable();
        }

        public static void OpenWeapMenu()
        {
            PlayerInput.Disable();
            PlayerInput.WeapMenu.Enable();
            PlayerInput.Console.Enable();
        }

        public static void OpenNote()
        {
            PlayerInput.Disable();
            PlayerInput.Note.Enable();
            PlayerInput.Console.Enable();
        }

        public static void OpenDomofon()
        {
            PlayerInput.Disable();
            PlayerInput.Domofon.Enable();
            PlayerInput.Console.Enable();
        }

        /// <summary>
        /// Unlike the other Close methods this has no enabled check, so it re-enters the gameplay
        /// map even if the dialog map was not on.
        /// </summary>
        public static void CloseDialog()
        {
            PlayerInput.DialogCutscene.Disable();
            if (stage == 0)
            {
                PlayerLevel();
            }
            else if (stage == 1)
            {
                CarLevel();
            }
        }

        public static void MiniGameLevel()
        {
            PlayerInput.Disable();
            PlayerInput.MiniGame.Enable();
            PlayerInput.Console.Enable();
        }

        /// <summary>
        /// Resetting stage to -1 makes later Close calls only disable their own map without
        /// re-enabling gameplay input.
        /// </summary>
        public static void Disable()
        {
            stage = -1;
            PlayerInput.Disable();
        }

        public static void PlayerLevel()
        {
            stage = 0;
            PlayerInput.Disable();
            PlayerInput.Player.Enable();
            PlayerInput.Console.Enable();
        }

        public static void CarLevel()
        {
            stage = 1;
            PlayerInput.Disable();
            PlayerInput.Car.Enable();
            PlayerInput.Console.Enable();
        }

        public static void OpenMenu()
        {
            PlayerInput.Disable();
            PlayerInput.Menu.Enable();
            PlayerInput.Console.Enable();
        }

        public static void CloseMenu()
        {
            // The enabled guard makes a second call, or a call while the menu is not open, do
            // nothing; with stage -1 the menu map is turned off and no gameplay map comes back.
            if (PlayerInput.Menu.enabled)
            {
                PlayerInput.Menu.Disable();
                if (stage == 0)
                {
                    PlayerLevel();
                }
                else if (stage == 1)
                {
                    CarLevel();
                }
            }
        }

        public static void CloseNote()
        {
            if (PlayerInput.Note.enabled)
            {
                PlayerInput.Note.Disable();
                if (stage == 0)
                {
                    PlayerLevel();
                }
                else if (stage == 1)
                {
                    CarLevel();
                }
            }
        }

        public static void CloseDomofon()
        {
            if (PlayerInput.Domofon.enabled)
            {
                PlayerInput.Domofon.Disable();
                if (stage == 0)
                {
                    PlayerLevel();
                }
                else if (stage == 1)
                {
                    CarLevel();
                }
            }
        }

        public static void CloseWeapMenu()
        {
            if (PlayerInput.WeapMenu.enabled)
            {
                PlayerInput.WeapMenu.Disable();
                if (stage == 0)
                {
                    PlayerLevel();
                }
                else if (stage == 1)
                {
                    CarLevel();
                }
            }
        }
    }
}
