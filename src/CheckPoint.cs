using UnityEngine;

/// <summary>
/// Where a level restarts; zero means its beginning.
/// </summary>
public class CheckPoint
{
    public static Vector3 checkPointLocation = Vector3.zero;
}
