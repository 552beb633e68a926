/*
 * Two sun shaft enums: resolution Low/Normal/High and blend Screen/Add.
 */
using UnityEngine;

public enum SunShaftsResolution
{
    Low = 0,
    Normal = 1,
    High = 2,
}

public enum ShaftsScreenBlendMode
{
    Screen = 0,
    Add = 1,
}
