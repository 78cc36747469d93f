// A plain stand-in for Unity's Input System (UnityEngine.InputSystem and its Users), written from what the
// game's scripts call: no devices or bindings; the host presses actions and changes control schemes.
namespace UnityEngine.InputSystem
{
    public sealed class InputActionMap : IDisposable
    {
        public InputActionMap(string name)
        {
            this.name = name;
        }

        public string name { get; }

        public bool enabled { get; private set; }

        public void Enable()
        {
            enabled = true;
        }

        public void Disable()
        {
            enabled = false;
        }

        public InputAction AddAction(string name)
        {
            return new InputAction(this);
        }

        public void Dispose()
        {
            Disable();
        }
    }

    public class InputAction
    {
        private readonly InputActionMap map;
        private bool pressed;

        internal InputAction(InputActionMap map)
        {
            this.map = map;
        }

        public event Action<CallbackContext> performed;

        /// <summary>
        /// Held down, while its map is enabled
        /// </summary>
        public bool IsPressed()
        {
            return pressed && map.enabled;
        }

        /// <summary>
        /// Host side: the player presses the action and holds it; nothing happens while its map is disabled
        /// </summary>
        public void Press()
        {
            if (map.enabled)
            {
                pressed = true;
                performed?.Invoke(new CallbackContext());
            }
        }

        public struct CallbackContext
        {
        }
    }

    public class InputDevice
    {
    }

    public struct InputControlScheme
    {
        public string name;
    }
}

namespace UnityEngine.InputSystem.Users
{
    public enum InputUserChange
    {
        DevicePaired,
        ControlSchemeChanged
    }

    /// <summary>
    /// A player and the control scheme in use
    /// </summary>
    public class InputUser
    {
        public static event Action<InputUser, InputUserChange, InputDevice> onChange;

        public InputControlScheme? controlScheme { get; private set; }

        public void ActivateControlScheme(string schemeName)
        {
            controlScheme = new InputControlScheme { name = schemeName };
            onChange?.Invoke(this, InputUserChange.ControlSchemeChanged, null);
        }

        /// <summary>
        /// Host side: a device is paired to the user, which changes no scheme
        /// </summary>
        public void PairDevice(InputDevice device)
        {
            onChange?.Invoke(this, InputUserChange.DevicePaired, device);
        }

        internal static void Reset()
        {
            onChange = null;
        }
    }
}
