// Replacement for NGUI 2.x's UIRoot: the root of the UI, with the screen height it is laid out for.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;
}
