/*
 * Serializable enum choosing a bloom blend mode: Screen = 0, Add = 1.
 */
using UnityEngine;
using System;

[Serializable]
public enum BloomScreenBlendMode
{
    Screen = 0,
    Add = 1,
}
