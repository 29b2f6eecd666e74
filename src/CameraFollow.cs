/*
 * Each frame, snaps this object to the target's position plus offset.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public GameObject target;
    public Vector3 offset;

    private void Update()
    {
        transform.position = target.transform.position + offset;
    }
}
