// Replacement for NGUI 2.x's UIInput: a text field shown by its label; it has focus while it is the selected object.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public UILabel label;

    public string text { get { return label.text; } set { label.text = value; } }

    void Awake()
    {
        if (label == null) label = GetComponentInChildren<UILabel>();
    }

    public bool selected { get { return UICamera.selectedObject == gameObject; } }
}
