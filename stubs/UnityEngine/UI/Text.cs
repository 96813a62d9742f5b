// Stand-in for Unity's UI Text, not the real engine: the text is kept, nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}
