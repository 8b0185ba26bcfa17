// Stand-in for the Unity engine's UnityEngine.UI.Text (not Unity): a component that holds its text.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
