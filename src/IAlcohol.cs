/// <summary>
/// Single-method contract: implementers provide a parameterless I_Alcohol method.
/// </summary>
public interface IAlcohol
{
    void I_Alcohol();
}
