// Stand-in for Unity's UI (UnityEngine.UI): the two components that MobileCam drives.
namespace UnityEngine.UI
{
    public class RawImage : MonoBehaviour
    {
        public Texture texture;
        public RectTransform rectTransform = new RectTransform();
    }

    public class AspectRatioFitter : MonoBehaviour
    {
        public float aspectRatio;
    }
}
