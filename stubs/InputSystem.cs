// Stand-in for Unity's Input System package (UnityEngine.InputSystem): actions bound to a mouse
// button or a touch, raised when the host presses or releases that control at a point.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        private static readonly List<InputAction> s_Enabled = new List<InputAction>();
        private readonly List<string> m_Bindings = new List<string>();
        public readonly string name;

        public event Action<CallbackContext> started;
        public event Action<CallbackContext> canceled;

        public InputAction(string name = null, string binding = null)
        {
            this.name = name;
            if (binding != null)
                m_Bindings.Add(binding);
        }

        public void AddBinding(string path) => m_Bindings.Add(path);

        public void Enable()
        {
            if (!s_Enabled.Contains(this))
                s_Enabled.Add(this);
        }

        public void Disable() => s_Enabled.Remove(this);

        public struct CallbackContext
        {
            public InputAction action;
        }

        internal static void Raise(string control, bool pressed)
        {
            // Here only a binding string equal to the control's path fires; the Input System
            // resolves paths, so patterns match there too.
            foreach (InputAction action in s_Enabled.ToArray())
                if (action.m_Bindings.Contains(control))
                    (pressed ? action.started : action.canceled)?.Invoke(new CallbackContext { action = action });
        }
    }

    public class Vector2Control
    {
        internal Vector2 m_Value;

        public Vector2 ReadValue() => m_Value;
    }

    public class Pointer
    {
        public readonly Vector2Control position = new Vector2Control();
        private readonly string m_Press;

        protected Pointer(string press)
        {
            m_Press = press;
        }

        /// <summary>The host's part: the button or touch goes down at a point.</summary>
        public void Press(Vector2 at)
        {
            position.m_Value = at;
            InputAction.Raise(m_Press, true);
        }

        public void Release() => InputAction.Raise(m_Press, false);
    }

    public class Mouse : Pointer
    {
        /// <summary>
        /// Never null here; the Input System gives null when no mouse is present.
        /// </summary>
        public static Mouse current { get; } = new Mouse();

        private Mouse() : base("<Mouse>/leftButton")
        {
        }
    }

    public class Touchscreen : Pointer
    {
        public static Touchscreen current { get; } = new Touchscreen();

        private Touchscreen() : base("<Touchscreen>/primaryTouch/press")
        {
        }
    }
}
