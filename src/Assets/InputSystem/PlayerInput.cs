using UnityEngine.InputSystem;

namespace Assets.InputSystem
{
    /// <summary>
    /// The game's input actions, in the shape of the class that the Input System generates from the
    /// input actions asset, trimmed to the maps and actions the scripts use; the maps are built in code.
    /// A new instance starts with every map off.
    /// </summary>
    public class PlayerInput : IDisposable
    {
        private readonly List<InputActionMap> maps = new List<InputActionMap>();

        public PlayerInput()
        {
            Player = new PlayerActions(Map("Player"));
            Car = new Actions(Map("Car"));
            Load = new LoadActions(Map("Load"));
            Console = new Actions(Map("Console"));
            DialogCutscene = new Actions(Map("DialogCutscene"));
            WeapMenu = new WeapMenuActions(Map("WeapMenu"));
            Note = new Actions(Map("Note"));
            Domofon = new Actions(Map("Domofon"));
            Menu = new Actions(Map("Menu"));
            MiniGame = new Actions(Map("MiniGame"));
        }

        public PlayerActions Player { get; }
        public Actions Car { get; }
        public LoadActions Load { get; }
        public Actions Console { get; }
        public Actions DialogCutscene { get; }
        public WeapMenuActions WeapMenu { get; }
        public Actions Note { get; }
        public Actions Domofon { get; }
        public Actions Menu { get; }
        public Actions MiniGame { get; }

        /// <summary>
        /// Turn every map off
        /// </summary>
        public void Disable()
        {
            foreach (InputActionMap map in maps)
            {
                map.Disable();
            }
        }

        /// <summary>
        /// Release the maps, which leaves them off
        /// </summary>
        public void Dispose()
        {
            foreach (InputActionMap map in maps)
            {
                map.Dispose();
            }
        }

        private InputActionMap Map(string name)
        {
            InputActionMap map = new InputActionMap(name);
            maps.Add(map);
            return map;
        }

        /// <summary>
        /// One map of actions
        /// </summary>
        public class Actions
        {
            private readonly InputActionMap map;

            public Actions(InputActionMap map)
            {
                this.map = map;
            }

            public bool enabled { get { return map.enabled; } }

            public InputActionMap Get()
            {
                return map;
            }

            public void Enable()
            {
                map.Enable();
            }

            public void Disable()
            {
                map.Disable();
            }
        }

        public class PlayerActions : Actions
        {
            public PlayerActions(InputActionMap map) : base(map)
            {
                OpenWeaponsMenu = map.AddAction("OpenWeaponsMenu");
            }

            public InputAction OpenWeaponsMenu { get; }
        }

        public class LoadActions : Actions
        {
            public LoadActions(InputActionMap map) : base(map)
            {
                Continue = map.AddAction("Continue");
            }

            public InputAction Continue { get; }
        }

        public class WeapMenuActions : Actions
        {
            public WeapMenuActions(InputActionMap map) : base(map)
            {
                Close = map.AddAction("Close");
            }

            public InputAction Close { get; }
        }
    }
}
