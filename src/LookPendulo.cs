/*
 * Each frame, turns this object so its local x-axis points at target, as long as target is set.
 */
using UnityEngine;

public class LookPendulo : MonoBehaviour
{
    public Transform target;


    private void Update()
    {
        if(target != null)
        {
            transform.right =target.position - transform.position;
        }
    }


}
