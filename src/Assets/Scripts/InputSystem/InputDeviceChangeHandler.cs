/*
 * Swaps a button prompt sprite between gamepad and keyboard art and flips it between two frames
 * every half second. It starts as gamepad and then follows the control scheme reported by
 * InputUser change events, subscribed only while the component is enabled.
 */
using UnityEngine;
using UnityEngine.InputSystem.Users;

namespace Assets.Scripts.InputSystem
{
    public class InputDeviceChangeHandler : MonoBehaviour
    {

        public SpriteRenderer buttonImage;
        public Sprite[] gamepadImage;
        public Sprite[] keyboardImage;

        /// <summary>
        /// Alternates between 0 and 1, so both sprite arrays need at least two entries.
        /// </summary>
        private byte pic;
        private bool gamepad;

        void Start()
        {
            updateButtonImage("Gamepad");
        }

        void OnEnable()
        {
            InputUser.onChange += onInputDeviceChange;
        }

        void OnDisable()
        {
            InputUser.onChange -= onInputDeviceChange;
        }

        void onInputDeviceChange(InputUser user, InputUserChange change, UnityEngine.InputSystem.InputDevice device)
        {
            if (change == InputUserChange.ControlSchemeChanged)
            {
                // Only control scheme changes trigger a sprite swap; other user changes such as
                // device pairing are ignored.
                updateButtonImage(user.controlScheme.Value.name);
            }
        }

        void updateButtonImage(string schemeName = "Gamepad")
        {
            // Cancelling first keeps a single repeating loop. Anim runs at once and flips pic,
            // e.g. 0 becomes 1, so frame 1 shows almost immediately, then frame 0 half a second
            // later.
            CancelInvoke("Anim");
            InvokeRepeating("Anim", 0f, 0.5f);
            Debug.Log(schemeName);
            // Any scheme name other than exactly "Gamepad" uses the keyboard sprites.
            if (schemeName.Equals("Gamepad"))
            {
                gamepad = true;
                buttonImage.sprite = gamepadImage[pic];
            }
            else
            {
                gamepad = false;
                buttonImage.sprite = keyboardImage[pic];
            }
        }

        private void Anim()
        {
            if (pic == 1)
            {
                pic = 0;
            }
            else
            {
                pic = 1;
            }
            
            if (gamepad)
            {
                buttonImage.sprite = gamepadImage[pic];
            }
            else
            {
                buttonImage.sprite = keyboardImage[pic];
            }
        }
    }
}
