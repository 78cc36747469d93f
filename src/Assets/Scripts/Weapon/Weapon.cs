using UnityEngine;

namespace Assets.Scripts.Weapon
{
    /// <summary>
    /// Paranet class for gun
    /// </summary>
    public abstract class Weapon
    {
        /// <summary>
        /// bullet count
        /// </summary>
        public int Ammo;

        /// <summary>
        /// null means PlayerPrefs has not been read yet; the first IsUnlocked read caches the
        /// result.
        /// </summary>
        private bool? isUnlocked = null;

        /// <summary>
        /// unlock weapon
        /// </summary>
        public void Unlock()
        {
            // Both the saved key and the cache are set, so IsUnlocked is true at once and after a
            // restart.
            PlayerPrefs.SetInt(NameUnlocked, 1);
            isUnlocked = true;
        }
        /// <summary>
        /// Is the weapon unlocked
        /// </summary>
        public virtual bool IsUnlocked
        {
            get { return CheckUnlocked(); }
            private set { isUnlocked = value; }
        }

        private bool CheckUnlocked()
        {
            if (isUnlocked == null)
            {
                // Any nonzero stored value counts as unlocked here, but WeapMenu shows a button
                // only for exactly 1.
                if (PlayerPrefs.GetInt(NameUnlocked) == 0)
                {
                    isUnlocked = false;
                }
                else
                {
                    isUnlocked = true;
                }
            }
            return (bool)isUnlocked; 
        }

        /// <summary>
        /// Weapon name in PlayerPrefs
        /// </summary>
        public string NameUnlocked { get; protected set; }
        /// <summary>
        /// Rate of fire
        /// </summary>
        public float Rate { get; set; }
        /// <summary>
        /// state of shooting
        /// </summary>
        public States2 State { get; protected set; }
        /// <summary>
        /// Bullet speed
        /// </summary>
        public float BulletSpeed;
        /// <summary>
        /// Bullet type
        /// </summary>
        public int BulletType;
    }
    /// <summary>
    /// Weapon AK
    /// </summary>
    class WeaponAK : Weapon
    {
        public WeaponAK(int ammo = 20)
        {
            NameUnlocked = "AKUNLOCKED";
            BulletSpeed = 25f;
            BulletType = 1;
            Ammo = ammo;
            // Rate is used as a delay, so a smaller value fires faster; 0.2 allows about five
            // shots per second.
            Rate = 0.2f;
            State = States2.ak_shoot;
        }
    }
    /// <summary>
    /// Weapon UZI
    /// </summary>
    class WeaponUZI : Weapon
    {
        public WeaponUZI(int ammo = 20)
        {
            NameUnlocked = "UZIUNLOCKED";
            Ammo = ammo;
            BulletSpeed = 20f;
            BulletType = 5;
            Rate = 0.15f;
            State = States2.uzi_shoot;

        }
    }
    /// <summary>
    /// Weapon shootgun
    /// </summary>
    class WeaponShootgun : Weapon
    {
        /// <summary>
        /// The shotgun has no saved key ("NONE") and is always unlocked.
        /// </summary>
        public override bool IsUnlocked { get { return true; } }
        public WeaponShootgun(int ammo = 20)
        {
            NameUnlocked = "NONE";
            BulletSpeed = 50f;
            BulletType = 3;
            Ammo = ammo;
            Rate = 1.2f;
            State = States2.shotgun_shoot;
        }
    }
    /// <summary>
    /// Weapon snipe
    /// </summary>
    class WeaponSnipe : Weapon
    {
        public WeaponSnipe(int ammo = 20)
        {
            NameUnlocked = "SNIPEUNLOCKED";
            BulletSpeed = 40f;
            BulletType = 4;
            Ammo = ammo;
            Rate = 1f;
            State = States2.snipe_shoot;
        }
    }
    /// <summary>
    /// Weapon glock
    /// </summary>
    class WeaponGlock : Weapon
    {
        public WeaponGlock(int ammo = 20)
        {
            NameUnlocked = "GLOCKUNLOCKED";
            BulletSpeed = 20f;
            BulletType = 1;
            Ammo = ammo;
            Rate = 0.4f;
            State = States2.glock_shoot;
        }
    }
    /// <summary>
    /// Weapon bazooka
    /// </summary>
    class WeaponBazooka : Weapon
    {
        /// <summary>
        /// The default of 999 ammo is much higher than the 20 used by the other weapons.
        /// </summary>
        public WeaponBazooka(int ammo = 999)
        {
            NameUnlocked = "BAZOOKAUNLOCKED";
            BulletSpeed = 25f;
            BulletType = 1;
            Ammo = ammo;
            Rate = 4f;
            // The bazooka uses the chill state, because States2 has no bazooka shooting state.
            State = States2.chill;
        }
    }
}
