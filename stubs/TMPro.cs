// A stand-in for TextMesh Pro's TMPro: not the package, only the text member the game's scripts call.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component { public string text; }
}
