using UnityEngine;

/// <summary>
/// The generic upgrade panel only runs the shared Init at start.
/// </summary>
public class UpGradePanel : BuildingUpgradePanel {

    

    // Use this for initialization
    void Start()
    {
        Init();
    }
}
