// Stand-in for NGUI's UILabel (not NGUI): a component that holds its text, drawn by nothing.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}
