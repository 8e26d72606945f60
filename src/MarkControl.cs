using UnityEngine;

/// <summary>
/// Puts the selection mark on one child, found by name.
/// </summary>
public class MarkControl : MonoBehaviour
{
    public GameObject mark;

    public void SelectedOne(string childName)
    {
        Transform t = transform.Find(childName);
        mark.SetActive(t != null);
        if (t != null)
            mark.transform.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, mark.transform.localPosition.z);
    }
}
