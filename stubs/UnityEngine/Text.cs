// A stand-in for Unity 4's UI text, not Unity's code: only the member the game's scripts call.
namespace UnityEngine.UI;

public class Text : Behaviour
{
    public Color color = Color.white;
}
