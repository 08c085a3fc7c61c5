/// <summary>
/// Single-method contract: implementers provide a parameterless I_GlassBottle method.
/// </summary>
public interface IGlassBottle
{
    void I_GlassBottle();
}
