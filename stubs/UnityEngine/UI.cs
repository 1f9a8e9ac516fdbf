// Stand-in for the Unity engine's UI: a Text holds its string and a Slider its value, nothing is drawn.
using System;

namespace UnityEngine.UI {
    public class Text : MonoBehaviour {
        public string text = "";
    }

    public class Slider : MonoBehaviour {
        private float current;

        // Kept between the default minValue 0 and maxValue 1.
        public float value {
            get { return current; }
            set { current = Math.Clamp(value, 0, 1); }
        }
    }
}
