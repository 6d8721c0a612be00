using UnityEngine;

/// <summary>
/// Main menu. selectMode is the mode chosen there, as a number.
/// </summary>
public class menu : MonoBehaviour
{
    public static int selectMode;
}
