using UnityEngine;

public static class S_OnCollisionEnter
{
    /// <summary>
    /// Ломает объект-стекло: заменяет объект на его
    /// разбитую модель.
    /// (URP)
    /// </summary>
    /// <param name="_coll">Коллизия</param>
    /// <param name="_bottle">Объект для разбития</param>
    /// <param name="_brokenPrefab">Модель созданная после разбития</param>
    /// <param name="_hitPower">Минимальный урон, который необходимо нанести объекту для разбития</param>
    public static void OnCollisionGlassBottle(Collision _coll, Transform _bottle, Transform _brokenPrefab, float _hitPower)
    {
        if (_coll != null)
        {
            if (_coll.gameObject.GetComponent<CanBreakThings>())
            {
                if (_coll.relativeVelocity.sqrMagnitude >= _hitPower)
                {
                    SFX_Storage.bottleHitGroundSFX();

                    S_Transform.MoveObjectToTrashBin(_bottle);

                    Transform brokenBottle = S_Transform.InstantiateObject(_brokenPrefab, _bottle.position, _bottle.rotation);

                    if (brokenBottle != null)
                    {
                        // Осколки-объекты.
                        foreach (Transform brokenPart in brokenBottle)
                        {
                            // Импульсивная физика.
                            brokenPart.GetComponent<Rigidbody>().isKinematic = false;
                        }
                    }
                }
                else
                {
                    SFX_Storage.emptyBottleHitGroundSFX();
                }
            }
        }
    }

    /// <summary>
    /// Ломает объект-стекло: заменяет объект на его
    /// разбитую модель.
    /// (URP)
    /// </summary>
    /// <param name="_coll">Коллизия</param>
    /// <param name="_window">Объект для разбития</param>
    /// <param name="_brokenPrefab">Модель созданная после разбития</param>
    /// <param name="_hitPower">Минимальный урон, который необходимо нанести объекту для разбития</param>
    public static void OnCollisionWindowGlass(Collision _coll, Transform _window, Transform _brokenPrefab, float _hitPower)
    {
        if (_coll != null)
        {
            if (_coll.gameObject.GetComponent<CanBreakThings>())
            {
                if (_coll.relativeVelocity.sqrMagnitude >= _hitPower)
                {
                    SFX_Storage.brokenWindowSFX();

                    S_Transform.MoveObjectToTrashBin(_window);

                    S_Transform.InstantiateObject(_brokenPrefab, _window.position, _window.rotation);
                }
            }
        }
    }
}
