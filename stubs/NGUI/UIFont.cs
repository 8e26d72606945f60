// Replacement for NGUI 2.x's UIFont: the font a label prints with (no glyphs, nothing is drawn).
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
