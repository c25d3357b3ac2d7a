/*
 * Holds one static flag, which the range scene sets to true before its frames run.
 */
using UnityEngine;

public class scriptforTouchEvents : MonoBehaviour {
    public static bool canRaycast;
}
