/// <summary>
/// Marker contract: implementers are broken bottle pieces, which MoveObjectsToTrashBin clears away.
/// </summary>
public interface IBrokenBottle
{
}
