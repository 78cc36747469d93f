using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Assets.InputSystem;

namespace Assets.SPRITES.character.SCRIPTS
{
    /// <summary>
    /// Weapon menu class
    /// </summary>
    public class WeapMenu : MonoBehaviour
    {
        /// <summary>
        /// AK button
        /// </summary>
        public GameObject butak;
        /// <summary>
        /// Glock button
        /// </summary>
        public GameObject butglock;
        /// <summary>
        /// Snipe Button
        /// </summary>
        public GameObject butsnipe;
        /// <summary>
        /// Bazooka button
        /// </summary>
        public GameObject butbazooka;
        /// <summary>
        /// UZI button
        /// </summary>
        public GameObject butuzi;

        private Ch_Shooting ch_s;

        /// <summary>
        /// Weapon menu
        /// </summary>
        public GameObject WeaponMenu;

        void Awake()
        {
            // Buttons start in whatever state the scene sets; each unlocked weapon's button is
            // shown here, and locked ones are never hidden by this code.
            EnableAK();
            EnableGlock();
            EnableSnipe();
            EnableBazooka();
            EnableUzi();
            ch_s = GameObject.FindGameObjectWithTag("Player").GetComponent<Ch_Shooting>();
            // These handlers subscribe to the current PlayerInput instance; after
            // PlayerInputManager.Restart replaces it, they are no longer attached to the live one.
            PlayerInputManager.PlayerInput.Player.OpenWeaponsMenu.performed += context =>
            {
                Open();
            };
            PlayerInputManager.PlayerInput.WeapMenu.Close.performed += context =>
            {
                Close();
            };

        }
        void Open()
        {   
            PlayerInputManager.OpenWeapMenu();
            WeaponMenu.SetActive(true);
            // Time is slowed to 0.01 rather than stopped, so the game still moves at one hundredth
            // speed while the menu is open.
            Time.timeScale = 0.01f;        
        }

        void Close()
        {
            // The guard stops a Close press from resetting time scale and input when the menu is
            // not open.
            if (WeaponMenu.activeSelf) 
            {
                WeaponMenu.SetActive(false);
                Time.timeScale = 1f;
                // This is called last, so the gameplay or driving map is re-enabled only after the
                // menu is hidden and time restored.
                PlayerInputManager.CloseWeapMenu(); 
            }
        }
        /// <summary>
        /// Switch to weapon 0 and close the menu
        /// </summary>
        public void Weap1()
        {
            Weap(0);
        }
        /// <summary>
        /// Switch to weapon 1 and close the menu
        /// </summary>
        public void Weap2()
        {
            Weap(1);
        }
        /// <summary>
        /// Switch to weapon 2 and close the menu
        /// </summary>
        public void Weap3()
        {
            Weap(2);
        }
        /// <summary>
        /// Switch to weapon 3 and close the menu
        /// </summary>
        public void Weap4()
        {
            Weap(3);
        }
        /// <summary>
        /// Switch to weapon 4 and close the menu
        /// </summary>
        public void Weap5()
        {
            Weap(4);
        }
        /// <summary>
        /// Switch to weapon 5 and close the menu
        /// </summary>
        public void Weap6()
        {
            Weap(5);
        }

        /// <summary>
        /// The index goes straight to gunchange; this class does not check it against the unlocked
        /// weapons.
        /// </summary>
        private void Weap(byte _index)
        {           
            if(ch_s != null)
            {
                // The menu still closes when no shooting component was found on the Player.
                ch_s.gunchange(_index);
            }
            Close();
        }

        public void EnableAK()
        {
            EnableWeapon("AKUNLOCKED",butak);
        }

        public void EnableGlock()
        {
            EnableWeapon("GLOCKUNLOCKED", butglock);
        }

        public void EnableSnipe()
        {
            EnableWeapon("SNIPEUNLOCKED", butsnipe);
        }

        public void EnableBazooka()
        {
            EnableWeapon("BAZOOKAUNLOCKED", butbazooka);
        }

        public void EnableUzi()
        {
            EnableWeapon("UZIUNLOCKED", butuzi);
        }


        private void EnableWeapon(string name, GameObject button)
        {
            // A missing key reads as 0, so only a stored value of exactly 1 counts as unlocked.
            if (PlayerPrefs.GetInt(name) == 1)
            {
                button.SetActive(true);
            }
        }
    }
}
