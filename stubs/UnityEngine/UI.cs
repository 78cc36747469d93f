// A plain stand-in for Unity's UnityEngine.UI, written from what the game's scripts call.
namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float value;
    }
}
