/*
 * Counts down 60 seconds on objects that implement IBrokenBottle, then sends each one to the trash
 * bin. For any other type, Update does nothing.
 */
using UnityEngine;

public abstract class MoveObjectsToTrashBin : MonoBehaviour
{
    private Transform _transform;

    private void Awake()
    {
        _transform = transform;
    }

    private void Update()
    {
        if (this is IBrokenBottle)
        {
            timeToMove -= Time.deltaTime;
            if (timeToMove < 0)
            {
                // timeToMove is never reset, so once it drops below zero this call repeats every
                // frame.
                S_Transform.MoveObjectToTrashBin(_transform, 0f, 0f, 0f);                
            }
        }   
    }
    private float timeToMove = 60f;
}
