/// <summary>
/// Enum of two edge detection modes, Thin = 0 and Thick = 1.
/// </summary>
public enum EdgeDetectMode
{
    Thin = 0,
    Thick = 1,
}
