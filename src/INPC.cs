/// <summary>
/// Single-method contract: implementers provide a parameterless I_NPC method.
/// </summary>
public interface INPC
{
    void I_NPC();
}
