using UnityEngine;
using Assets.Scripts.Weapon;

namespace Assets.SPRITES.character.SCRIPTS
{
    /// <summary>
    /// Player's weapons and the one in hand
    /// </summary>
    public class Ch_Shooting : MonoBehaviour
    {
        /// <summary>
        /// Weapons in the order of the weapon menu's buttons (AK, Glock, Snipe, Bazooka, UZI), then the
        /// shotgun, which needs no unlock
        /// </summary>
        private readonly Weapon[] weapons =
        {
            new WeaponAK(), new WeaponGlock(), new WeaponSnipe(), new WeaponBazooka(), new WeaponUZI(), new WeaponShootgun()
        };

        /// <summary>
        /// Weapon in hand
        /// </summary>
        public Weapon CurrentWeapon { get; private set; }

        /// <summary>
        /// Take the weapon at this index
        /// </summary>
        public void gunchange(byte index)
        {
            CurrentWeapon = weapons[index];
        }
    }
}
