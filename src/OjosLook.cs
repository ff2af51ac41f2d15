/*
 * Each frame, points this object's local x-axis at target. StartEye sets the target and hides
 * ojoQuieto, and Pendulo calls it for each new piece.
 */
using UnityEngine;

public class OjosLook : MonoBehaviour
{
    public Transform target;
    public GameObject ojoQuieto;


    private void Update()
    {
        if (target != null)
        {
            transform.right = target.position - transform.position;
        }
    }

    public void StartEye( Transform target)
    {
        this.target = target;
        ojoQuieto.SetActive(false);
    }

}
