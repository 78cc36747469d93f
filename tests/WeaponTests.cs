/*
 * Checks weapon unlock state saved under PlayerPrefs keys, the weapons menu's buttons, and what
 * opening and choosing from the menu does to the current weapon, the panel, time scale and the
 * enabled maps. GameScene builds the scene objects, and Wake runs after the saved keys are set, so
 * the buttons reflect those keys.
 */
using Assets.Scripts.Weapon;
using Assets.SPRITES.character.SCRIPTS;
using Example;
using UnityEngine;
using static Assets.InputSystem.PlayerInputManager;

namespace Tests
{
    public class WeaponTests : SceneTest
    {
        [Fact]
        public void UnlockStoresTheKeyAndShowsTheButton()
        {
            GameScene scene = new GameScene();
            // Unlocking before Wake lets the menu see the saved key when it wakes.
            new WeaponSnipe().Unlock();
            scene.Wake();

            Assert.Equal(1, PlayerPrefs.GetInt("SNIPEUNLOCKED"));
            Assert.True(new WeaponSnipe().IsUnlocked);
            Assert.True(new WeaponShootgun().IsUnlocked);
            Assert.Equal("butsnipe", scene.ButtonsShown());
        }

        [Fact]
        public void MenuShowsButtonsForOneOnlyAndIsUnlockedKeepsItsFirstAnswer()
        {
            GameScene scene = new GameScene();
            // With the value 2, the menu shows no button, yet IsUnlocked still reports true.
            PlayerPrefs.SetInt("AKUNLOCKED", 2);
            scene.Wake();
            Assert.Equal("", scene.ButtonsShown());
            Assert.True(new WeaponAK().IsUnlocked);

            WeaponGlock glock = new WeaponGlock();
            Assert.False(glock.IsUnlocked);
            // The key is set after the first read, and the same instance still answers false.
            PlayerPrefs.SetInt("GLOCKUNLOCKED", 1);
            Assert.False(glock.IsUnlocked);
        }

        [Fact]
        public void MenuOpensOnItsActionAndAWeapCallSwitchesAndClosesIt()
        {
            GameScene scene = new GameScene();
            scene.Wake();
            PlayerLevel();

            // The action opens the panel, slows time to 0.01 and swaps the Player map for
            // WeapMenu.
            PlayerInput.Player.OpenWeaponsMenu.Press();
            Assert.True(scene.WeaponPanel.activeSelf);
            Assert.Equal(0.01f, Time.timeScale);
            Assert.Equal("Console, WeapMenu", GameScene.MapsOn());

            // Weap4 equips a WeaponBazooka on the player's Ch_Shooting, hides the panel, restores
            // time to 1 and brings back the Player map.
            scene.Menu.Weap4();
            Assert.IsType<WeaponBazooka>(scene.Player.GetComponent<Ch_Shooting>().CurrentWeapon);
            Assert.False(scene.WeaponPanel.activeSelf);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal("Player, Console", GameScene.MapsOn());
        }

        [Fact]
        public void MenuClosesWithNoShootingOnThePlayerAndCloseKeepsTimeWhenNotOpen()
        {
            GameScene scene = new GameScene();
            // Hides the built player and adds a tagged Player object without Ch_Shooting, so the
            // choice equips nothing but must still close the menu.
            scene.Player.SetActive(false);
            new GameObject("Unarmed") { tag = "Player" };
            scene.Wake();
            PlayerLevel();

            PlayerInput.Player.OpenWeaponsMenu.Press();
            scene.Menu.Weap1();
            Assert.False(scene.WeaponPanel.activeSelf);
            Assert.Equal("Player, Console", GameScene.MapsOn());

            // The menu map is turned on without the action opening the menu, so Close leaves the
            // 0.5 time scale and the maps as they were.
            OpenWeapMenu();
            Time.timeScale = 0.5f;
            PlayerInput.WeapMenu.Close.Press();
            Assert.Equal(0.5f, Time.timeScale);
            Assert.Equal("Console, WeapMenu", GameScene.MapsOn());
        }
    }
}
