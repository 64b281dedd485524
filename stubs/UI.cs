// Stand-in for Unity's UI packages: UnityEngine.Events, UnityEngine.UI (buttons and sliders),
// UnityEngine.SceneManagement and TextMeshPro (TMPro). Nothing is drawn; the host reads the values
// and presses the buttons.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private Action m_Calls;

        public void AddListener(Action call) => m_Calls += call;

        public void Invoke() => m_Calls?.Invoke();
    }

    public class UnityEvent<T0>
    {
        private Action<T0> m_Calls;

        public void AddListener(Action<T0> call) => m_Calls += call;

        public void Invoke(T0 arg0) => m_Calls?.Invoke(arg0);
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Component
    {
        private float m_Value;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        /// <summary>Kept between 0 and 1; a change calls the listeners.</summary>
        public float value
        {
            get => m_Value;
            set
            {
                value = Math.Clamp(value, 0f, 1f);
                if (value == m_Value)
                    return;
                m_Value = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>The scenes of the build by index, each made by the host as its scene file would hold it.</summary>
        public static readonly Dictionary<int, Action> scenesInBuild = new Dictionary<int, Action>();
        private static int s_Loaded = -1;
        private static int s_Pending = -1;

        /// <summary>The scene is swapped after the current frame, as Unity does.</summary>
        public static void LoadScene(int sceneBuildIndex) => s_Pending = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = s_Loaded };

        internal static void LoadPending()
        {
            if (s_Pending < 0)
                return;
            s_Loaded = s_Pending;
            s_Pending = -1;
            Engine.Load(scenesInBuild[s_Loaded]);
        }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        public string text = "";
    }

    public class TextMeshPro : TMP_Text
    {
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TMP_Dropdown : UnityEngine.Component
    {
        public int value;
    }
}
