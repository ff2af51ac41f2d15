/*
 * Destroys its own GameObject time seconds after Start.
 */
using UnityEngine;

public class DeadTime : MonoBehaviour
{
    public float time;

    private void Start()
    {
        Destroy(gameObject, time);
    }
}
