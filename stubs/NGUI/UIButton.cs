// Replacement for NGUI 2.x's UIButton: marks a button object (no colour change is drawn).
using UnityEngine;

public class UIButton : MonoBehaviour
{
}
