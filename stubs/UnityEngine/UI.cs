// A stand-in for Unity's UI: a text, and an image whose fade is at once (no renderer here).
namespace UnityEngine.UI;

public class Text : MonoBehaviour
{
    public string text;
}
public class Image : MonoBehaviour
{
    public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => GetComponent<CanvasRenderer>().SetAlpha(alpha);
}
