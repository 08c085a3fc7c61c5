/// <summary>
/// Abstract Consumeable subtype with no members; StopConsumeAnimation checks for this type to send
/// finished items to the trash bin.
/// </summary>
public abstract class Drug : Consumeable
{
}
