/*
 * Tests of the button hint. It is expected to alternate its scheme's two sprites each 0.5 s and to
 * switch to the keyboard set at once on a scheme change. A device pairing must not change it, and
 * it must hold still at time scale 0 and once its object is inactive.
 */
using Example;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.Users;

namespace Tests
{
    public class HintTests : SceneTest
    {
        [Fact]
        public void HintBlinksAndFollowsTheControlScheme()
        {
            GameScene scene = new GameScene();
            scene.Wake();
            // Right after Wake the sprite is expected to be pad1, then pad0 after one 0.5 s frame.
            string first = scene.HintImage.sprite.name;
            UnityHost.Frame(0.5f);
            Assert.Equal(new[] { "pad1", "pad0" }, new[] { first, scene.HintImage.sprite.name });

            scene.User.ActivateControlScheme("Keyboard");
            Assert.Equal("key0", scene.HintImage.sprite.name);
        }

        [Fact]
        public void HintIgnoresOtherChangesStopsAtTimeScaleZeroAndOnceDisabled()
        {
            GameScene scene = new GameScene();
            scene.Wake();
            // A pairing raises DevicePaired from another user, which is expected to leave the
            // sprite as it was.
            new InputUser().PairDevice(new InputDevice());
            Assert.Equal("pad1", scene.HintImage.sprite.name);

            Time.timeScale = 0f;
            UnityHost.Frame(0.5f);
            UnityHost.Frame(0.5f);
            Assert.Equal("pad1", scene.HintImage.sprite.name);

            // The scheme change after this must not reach the disabled hint.
            scene.Hint.gameObject.SetActive(false);
            scene.User.ActivateControlScheme("Keyboard");
            Assert.Equal("pad1", scene.HintImage.sprite.name);
        }
    }
}
