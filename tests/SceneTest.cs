using Assets.InputSystem;
using UnityEngine;

// The stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each test starts with no objects, time scale 1, no saved values and a fresh input instance with every map off
    /// </summary>
    public abstract class SceneTest
    {
        protected SceneTest()
        {
            UnityHost.Reset();
            PlayerInputManager.Restart();
            PlayerInputManager.Disable();
        }
    }
}
