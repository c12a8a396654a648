// Stand-in for UnityEngine.UI, the engine's UI components: only the members that src/ calls.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public float fillAmount;
        public Sprite sprite;
        Sprite shownInstead;

        // As the engine's: the getter gives the override when one is set, else sprite.
        public Sprite overrideSprite
        {
            get { return shownInstead ?? sprite; }
            set { shownInstead = value; }
        }
    }

    public class Slider : MonoBehaviour
    {
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }
}
