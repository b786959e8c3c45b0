/// <summary>
/// Static camera size limits, 3.5 to 4.6, and a LOW_DEVICE_FRONTIER constant.
/// </summary>
public class ClassConstants
{
    public static float MIN_SIZE_CAMERA = 3.5f;
    public static float MAX_SIZE_CAMERA = 4.6f;

    public const float LOW_DEVICE_FRONTIER = 960;
}
