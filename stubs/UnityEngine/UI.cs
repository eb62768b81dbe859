// Stand-in for the Unity engine's UI (not Unity's code): labels, buttons and images.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Text : Graphic
    {
        private string value;

        public string text
        {
            get => value;
            set
            {
                this.value = value;
                // Unity's Text does not log when its text is set; this stub also writes the
                // object's name and the new text to the log.
                Debug.Log(name + ": " + value);
            }
        }
    }

    public class Image : Graphic
    {
    }

    public class Button : MonoBehaviour
    {
        private bool usable = true;

        public bool interactable
        {
            get => usable;
            set
            {
                if (usable == value) return;
                usable = value;
                // Unity's Button logs nothing when interactable changes; this stub logs "usable"
                // or "locked", and only when the value really changes.
                Debug.Log(name + (value ? " usable" : " locked"));
            }
        }
    }
}
