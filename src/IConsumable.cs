/// <summary>
/// Contract for items identified by a readable and writable integer ID.
/// </summary>
public interface IConsumable
{
    int ID { get; set; }
}
