/*
 * Keeps a pixels-per-unit setting, 100 by default, as a ScriptableObject asset.
 */
using UnityEngine;

public class Shapes2DPrefs : ScriptableObject {
    public float pixelsPerUnit = 100f;
}
