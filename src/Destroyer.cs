/*
 * Destroys any "animal"-tagged object that collides with this one.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour
{

    private void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.tag == "animal")
        {
            Destroy(other.gameObject);
        }
    }
}
