using UnityEngine;

public static class S_Transform
{
    #region Instantiation
    public static Transform InstantiateObject(Transform prefab, 
                                              Vector3 pos, 
                                              Quaternion rot)
    {
        // Метод создает объект из префаба.
        Transform _object = null;

        if (prefab)
        {
            _object = Transform.Instantiate(prefab, pos, rot);
        }

        return _object;
    }

    public static GameObject InstantiateObject(GameObject prefab, 
                                              Vector3 pos, 
                                              Quaternion rot)
    {
        // Метод создает объект из префаба.
        GameObject _object = null;

        if (prefab)
        {
            _object = GameObject.Instantiate(prefab, pos, rot);
        }

        return _object;
    }

    public static Consumeable InstantiateObject(Consumeable prefab, 
                                                Vector3 pos, 
                                                Quaternion rot)
    {
        // Метод создает объект из префаба.
        Consumeable _object = null;

        if (prefab)
        {
            _object = Transform.Instantiate(prefab, pos, rot);
        }

        return _object;
    }
    #endregion

    #region Parenting
    public static void MoveObjectToTrashBin(Transform go)
    {
        // Метод перемещает объект в мусорку, удаляя
        // возможность его взаимодействия с миром и
        // деактивируя его.
        go.GetComponent<MeshRenderer>().enabled = false;
        go.GetComponent<Collider>().enabled = false;

        go.transform.parent = GameObject.Find("Trash Bin").transform;

        go.gameObject.SetActive(false);
    }

    public static void MoveObjectToTrashBin(Transform go, float xPos, float yPos, float zPos)
    {
        // Метод перемещает объект в мусорку, удаляя
        // возможность его взаимодействия с миром и
        // деактивируя его.
        go.transform.parent = GameObject.Find("Trash Bin").transform;

        go.localPosition = new Vector3(xPos, yPos, zPos);
        go.localRotation = Quaternion.Euler(0, 0, 0);

        go.gameObject.SetActive(false);
    }

    public static void MoveToParent(Transform go, Transform parent)
    {
        // Метод перемещает объект в выбранный родительский объект.
        go.parent = parent;
    }

    public static void MoveToParent(Transform go, Transform parent, float xPos, float yPos, float zPos)
    {
        // Метод перемещает объект в выбранный родительский объект 
        // с определённой позиции.
        go.parent = parent;
        go.localPosition = new Vector3(xPos, yPos, zPos);
        go.rotation = Quaternion.identity;
    }

    public static void MoveToParent(Transform go, Transform parent, float xPos, float yPos, float zPos, Rigidbody rb)
    {
        // Метод перемещает объект в выбранный родительский объект 
        // с определённой позиции, а также меняет характеристики
        // компонента Rigidbody.
        go.parent = parent;
        go.localPosition = new Vector3(xPos, yPos, zPos);
        go.rotation = Quaternion.identity;

        rb.useGravity = false;
        rb.constraints = RigidbodyConstraints.FreezeAll;
    }

    public static void MoveToParent(Transform go, Transform parent, float xPos, float yPos, float zPos, float xScale, float yScale, float zScale, Rigidbody rb)
    {
        // Метод перемещает объект в выбранный родительский объект 
        // с определённой позиции, а также меняет характеристики
        // компонента Rigidbody.
        go.parent = parent;
        go.localPosition = new Vector3(xPos, yPos, zPos);
        go.localScale = new Vector3(xScale, yScale, zScale);
        go.rotation = Quaternion.identity;

        rb.useGravity = false;
        rb.constraints = RigidbodyConstraints.FreezeAll;
    }

    public static void RemoveFromParent(Transform go)
    {
        // Метод убирает объект из родительского объекта.
        go.parent = null;
    }

    public static void RemoveFromParent(Transform go, Rigidbody rb)
    {
        // Метод убирает объект из родительского объекта,
        // а также меняет характеристики компонента Rigidbody.
        go.parent = null;

        rb.useGravity = true;
        rb.constraints = RigidbodyConstraints.None;
    }

    public static void RemoveFromParent(Transform go, Rigidbody rb, float xScale, float yScale, float zScale)
    {
        // Метод убирает объект из родительского объекта,
        // а также меняет характеристики компонента Rigidbody.
        go.localScale = new Vector3(xScale, yScale, zScale);
        go.parent = null;

        rb.useGravity = true;
        rb.constraints = RigidbodyConstraints.None;
    }

    public static void RemoveFromParentAndThrowObject(Transform go, Transform throwParent, Rigidbody rb, float throwForce)
    {
        go.parent = null;

        rb.useGravity = true;
        rb.constraints = RigidbodyConstraints.None;

        rb.AddForce(throwParent.forward * throwForce);
    }
    #endregion
}
