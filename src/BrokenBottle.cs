/*
 * Marks broken-bottle pieces; all behaviour comes from MoveObjectsToTrashBin and IBrokenBottle.
 */
using UnityEngine;

public class BrokenBottle : MoveObjectsToTrashBin, IBrokenBottle
{

}
