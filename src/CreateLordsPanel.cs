using UnityEngine;

/// <summary>
/// The panel where a new player names the lord and picks the class; the choice is kept here until
/// the player's data exists.
/// </summary>
public class CreateLordsPanel : MonoBehaviour
{
    public static string RoleName = string.Empty;
    public static int RoleOccupation = 1;
}
