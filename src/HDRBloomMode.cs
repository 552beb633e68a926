/*
 * Enum of three HDR bloom settings: Auto, On and Off.
 */
using UnityEngine;

public enum HDRBloomMode
{
    Auto,
    On,
    Off,
}
