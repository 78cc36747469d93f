using Assets.InputSystem;
using Assets.Scripts.InputSystem;
using Assets.SPRITES.character.SCRIPTS;
using UnityEngine;
using UnityEngine.InputSystem.Users;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The objects a level's scene holds, made as Unity loads them: the scripts' public fields are set
    /// while their objects are inactive, and Wake activates them
    /// </summary>
    public class GameScene
    {
        public readonly GameObject Player = new GameObject("Player") { tag = "Player" };
        public readonly GameObject WeaponPanel = Inactive("WeaponMenu");
        /// <summary>
        /// Button order matches Ch_Shooting's weapon order (AK, Glock, Snipe, Bazooka, UZI), and
        /// ButtonsShown keeps it, so unlocking Glock and UZI reads "butglock, butuzi".
        /// </summary>
        public readonly GameObject[] WeaponButtons =
        {
            Inactive("butak"), Inactive("butglock"), Inactive("butsnipe"), Inactive("butbazooka"), Inactive("butuzi")
        };
        public readonly WeapMenu Menu;
        public readonly InputDeviceChangeHandler Hint;
        public readonly SpriteRenderer HintImage;
        public readonly GameObject DeathPanel = Inactive("DeathPanel");
        public readonly GameObject LoadPanel = Inactive("LoadPanel");
        public readonly Slider Bar;
        public readonly GameObject Annotation = Inactive("Annotation");
        public readonly InputUser User = new InputUser();

        public GameScene()
        {
            // The player is active, so this script wakes here, ahead of the menu, which reaches
            // the player's CurrentWeapon through it.
            Player.AddComponent<Ch_Shooting>();

            // Made inactive so that every field below is set before the menu's Awake and OnEnable
            // run in Wake.
            Menu = Inactive("WeapMenu").AddComponent<WeapMenu>();
            Menu.WeaponMenu = WeaponPanel;
            Menu.butak = WeaponButtons[0];
            Menu.butglock = WeaponButtons[1];
            Menu.butsnipe = WeaponButtons[2];
            Menu.butbazooka = WeaponButtons[3];
            Menu.butuzi = WeaponButtons[4];

            GameObject hint = Inactive("ButtonHint");
            HintImage = hint.AddComponent<SpriteRenderer>();
            Hint = hint.AddComponent<InputDeviceChangeHandler>();
            Hint.buttonImage = HintImage;
            // Each scheme has two frames; the example expects the hint to alternate between them,
            // for example pad0 pad1 pad0.
            Hint.gamepadImage = new[] { new Sprite { name = "pad0" }, new Sprite { name = "pad1" } };
            Hint.keyboardImage = new[] { new Sprite { name = "key0" }, new Sprite { name = "key1" } };

            // The stub's SetParent only records the panel as the tagged object's first child,
            // reachable by transform.GetChild(0); the panel stays inactive.
            GameObject death = new GameObject("Death") { tag = "death" };
            DeathPanel.transform.SetParent(death.transform);

            // Slider is not a MonoBehaviour, so nothing wakes; its value starts at 0.
            Bar = new GameObject("Bar").AddComponent<Slider>();
        }

        /// <summary>
        /// Wake the weapon menu and the button hint, then run the scene's first frame
        /// </summary>
        public void Wake()
        {
            Menu.gameObject.SetActive(true);
            Hint.gameObject.SetActive(true);
            // A zero-length frame runs Start for scripts not yet started without moving host time.
            UnityHost.Frame(0f);
        }

        /// <summary>
        /// Names of the input maps that are on
        /// </summary>
        public static string MapsOn()
        {
            PlayerInput input = PlayerInputManager.PlayerInput;
            // The array order fixes the order of names, so Player and Console read "Player,
            // Console"; no map on gives an empty string.
            PlayerInput.Actions[] maps =
            {
                input.Player, input.Car, input.Load, input.Console, input.DialogCutscene,
                input.WeapMenu, input.Note, input.Domofon, input.Menu, input.MiniGame
            };
            return string.Join(", ", maps.Where(map => map.enabled).Select(map => map.Get().name));
        }

        /// <summary>
        /// Names of the weapon buttons that are shown
        /// </summary>
        public string ButtonsShown()
        {
            // Only each button's own activeSelf is checked.
            return string.Join(", ", WeaponButtons.Where(button => button.activeSelf).Select(button => button.name));
        }

        private static GameObject Inactive(string name)
        {
            GameObject gameObject = new GameObject(name);
            gameObject.SetActive(false);
            return gameObject;
        }
    }
}
