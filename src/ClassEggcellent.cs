/// <summary>
/// Animation component with no behaviour beyond ClassBaseAnimation.
/// </summary>
public class ClassEggcellent : ClassBaseAnimation
{
}
