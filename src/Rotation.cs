/*
 * Spins the object each frame around an axis whose x, y and z parts each ping-pong between 0 and
 * their length at their own speed.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
{
    [Space(10)]
    public float rotSpeedX = 0.5f;
    public float rotLengthX = 5f;

    [Space(10)]
    public float rotSpeedY = 0.5f;
    public float rotLengthY = 7f;

    [Space(10)]
    public float rotSpeedZ = 0.5f;
    public float rotLengthZ = 9f;

    public float rotSpeedAll = 3f;

    private Transform tr;

    void Awake() 
    { 
        tr = transform; 
    }


    void LateUpdate()
    {
        float time = Time.time;
        float px = Mathf.PingPong(rotSpeedX * time, rotLengthX);
        float py = Mathf.PingPong(rotSpeedY * time, rotLengthY);
        float pz = Mathf.PingPong(rotSpeedZ * time, rotLengthZ);

        // The angle is rotSpeedAll degrees per second, 3 by default; the ping-pong values only set
        // the axis direction.
        tr.Rotate(new Vector3(px, py, pz), rotSpeedAll * Time.deltaTime);
    }
}
