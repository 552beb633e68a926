/*
 * Four depth-of-field settings enums; BokehDestination.BackgroundAndForeground (0x3) is the
 * bitwise OR of Background (0x1) and Foreground (0x2).
 */
using UnityEngine;

public enum DofResolution
{
    High = 2,
    Medium = 3,
    Low = 4,
}

public enum DofBlurriness
{
    Low = 1,
    High = 2,
    VeryHigh = 4,
}

public enum Dof34QualitySetting
{
    OnlyBackground = 1,
    BackgroundAndForeground = 2,
}

public enum BokehDestination
{
    Background = 0x1,
    Foreground = 0x2,
    BackgroundAndForeground = 0x3,
}
