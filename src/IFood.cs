/// <summary>
/// Single-method contract: implementers provide a parameterless I_Food method.
/// </summary>
public interface IFood
{
    void I_Food();
}
