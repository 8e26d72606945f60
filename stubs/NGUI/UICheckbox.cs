// Replacement for NGUI 2.x's UICheckbox: a toggle button.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
}
