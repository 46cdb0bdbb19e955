// Stand-in for Unity's UnityEngine.UI (part of the engine): the fields that the game sets.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class RawImage : MonoBehaviour
    {
        public Texture texture;
    }

    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
    }
}
