// Stand-in for the Unity engine, not the engine itself: keyboard and mouse input that the host feeds in.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static bool mouseDown;
        /// <summary>The "Mouse X" axis, set by the host.</summary>
        public static float mouseX;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>The host presses (or releases) a key; the change shows in the next frame.</summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed ? held.Add(key) : held.Remove(key)) (pressed ? down : up).Add(key);
        }

        /// <summary>The host clicks the left button at a screen point, for the next frame.</summary>
        public static void Click(Vector3 screenPoint)
        {
            mousePosition = screenPoint;
            mouseDown = true;
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            mouseDown = false;
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool anyKeyDown => down.Count > 0 || mouseDown;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal": return Axis(KeyCode.D, KeyCode.RightArrow) - Axis(KeyCode.A, KeyCode.LeftArrow);
                case "Vertical": return Axis(KeyCode.W, KeyCode.UpArrow) - Axis(KeyCode.S, KeyCode.DownArrow);
                case "Mouse X": return mouseX;
                default: return 0;
            }
        }

        static float Axis(KeyCode a, KeyCode b) => GetKey(a) || GetKey(b) ? 1 : 0;
    }

    public enum EventType { KeyDown, KeyUp, Repaint }

    public class Event
    {
        public KeyCode keyCode;
        public EventType type;

        /// <summary>In OnGUI: the key pressed this frame, else the key released this frame, else a repaint with None.</summary>
        public static Event current => Input.down.Count > 0 ? new Event { keyCode = Input.down.First(), type = EventType.KeyDown }
            : new Event { keyCode = Input.up.FirstOrDefault(), type = Input.up.Count > 0 ? EventType.KeyUp : EventType.Repaint };
    }
}
