/*
 * Checks which action maps the static input manager leaves enabled after each mode call, as read
 * back through GameScene.MapsOn. Every test starts from SceneTest's constructor, so it begins with
 * a fresh input instance and every map off.
 */
using Example;
using static Assets.InputSystem.PlayerInputManager;

namespace Tests
{
    public class InputTests : SceneTest
    {
        [Fact]
        public void InputModesLeaveOnlyTheirMapAndConsole()
        {
            PlayerLevel();
            // Console stays on beside each gameplay map, and each new mode turns the previous
            // mode's map off.
            Assert.Equal("Player, Console", GameScene.MapsOn());
            CarLevel();
            Assert.Equal("Car, Console", GameScene.MapsOn());
            MiniGameLevel();
            Assert.Equal("Console, MiniGame", GameScene.MapsOn());
            Disable();
            // Disable turns Console off as well, so the list is empty.
            Assert.Equal("", GameScene.MapsOn());
        }

        [Fact]
        public void OverlaysReturnToTheLastGameplayMode()
        {
            CarLevel();
            OpenNote();
            Assert.Equal("Console, Note", GameScene.MapsOn());
            // Closing an overlay brings back the gameplay mode that was active before it opened.
            CloseNote();
            Assert.Equal("Car, Console", GameScene.MapsOn());

            PlayerLevel();
            OpenDialog();
            Assert.Equal("Console, DialogCutscene", GameScene.MapsOn());
            CloseDialog();
            Assert.Equal("Player, Console", GameScene.MapsOn());
        }

        [Fact]
        public void RestartGivesAFreshInstanceAndTheOldOneStopsFiring()
        {
            // Keeps the pre-Restart instance so the test can show its handlers no longer run.
            Assets.InputSystem.PlayerInput old = PlayerInput;
            int fired = 0;
            old.Player.OpenWeaponsMenu.performed += context => fired++;
            PlayerLevel();

            Restart();
            Assert.NotSame(old, PlayerInput);
            Assert.Equal("", GameScene.MapsOn());
            PlayerLevel();
            // Pressing the old instance's action while the new one has Player on must not reach
            // the handler, so fired stays 0.
            old.Player.OpenWeaponsMenu.Press();
            Assert.Equal(0, fired);
        }

        [Fact]
        public void CloseChangesNothingWhenItsOverlayIsNotOpenOrAfterDisable()
        {
            PlayerLevel();
            OpenNote();
            // Closing a different overlay from the one that is open leaves the maps unchanged.
            CloseMenu();
            Assert.Equal("Console, Note", GameScene.MapsOn());

            Disable();
            // With no gameplay mode to return to, this open and close pair leaves only Console on.
            OpenMenu();
            CloseMenu();
            Assert.Equal("Console", GameScene.MapsOn());
        }
    }
}
