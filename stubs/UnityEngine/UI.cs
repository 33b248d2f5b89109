// Stand-in for the Unity engine (not Unity's code): the UI components that the game's scripts use.
// onClick and onValueChanged hold what the editor would wire to a button, a slider or a dropdown.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Button : Component
    {
        public bool interactable = true;
        public Action onClick;
    }

    public class Slider : Component
    {
        public float value;
        public Action onValueChanged;
    }

    public class Dropdown : Component
    {
        public int value;
        public List<string> options = new List<string>();
        public Action onValueChanged;

        public void AddOptions(List<string> newOptions) => options.AddRange(newOptions);
    }
}
