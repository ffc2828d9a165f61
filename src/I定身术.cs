/// <summary>
/// A target the immobilize spell can freeze for a time.
/// </summary>
public interface I定身术
{
    void F_定身(float 时间);
}
