using UnityEngine;

/// <summary>
/// Empty MonoBehaviour with no fields or methods, so attaching it adds no behaviour of its own.
/// </summary>
public class CanBreakThings : MonoBehaviour
{
    
}
