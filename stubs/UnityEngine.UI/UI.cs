// Stand-in for Unity's UnityEngine.UI (GraphicRaycaster, Image): not Unity's code, only what the
// plug-in calls. Nothing is drawn or ray-cast here; the objects just hold their settings.
namespace UnityEngine.UI
{
    public class GraphicRaycaster : MonoBehaviour { }

    public class Image : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
    }
}
