/*
 * Sets the parent piece's isCentered while this trigger overlaps "zonaBase" and clears it on exit.
 * The piece scores only while this is true.
 */
using UnityEngine;

public class CheckBase : MonoBehaviour
{

    public void OnTriggerStay2D(Collider2D other)
    {

        if(other.tag == "zonaBase")
        {
            transform.parent.GetComponent<AnimalPropieties>().isCentered = true;
        }
    }
    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "zonaBase")
        {
            transform.parent.GetComponent<AnimalPropieties>().isCentered = false;
        }
    }

}
