/*
 * Enum selecting a color correction mode: Simple = 0, Advanced = 1.
 */
using UnityEngine;

public enum ColorCorrectionMode
{
    Simple = 0,
    Advanced = 1,
}
