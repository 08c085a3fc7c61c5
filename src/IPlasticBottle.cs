/// <summary>
/// Single-method contract: implementers provide a parameterless I_PlasticBottle method.
/// </summary>
public interface IPlasticBottle
{
    void I_PlasticBottle();
}
