/*
 * Building upgrade panel that runs the base Init on Start.
 */
using UnityEngine;

public class TutengUpGradePanel : BuildingUpgradePanel {

	
	void Start ()
    {
        Init();
	}

}
