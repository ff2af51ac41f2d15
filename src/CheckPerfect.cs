/*
 * Keeps the parent piece's isPefect true while this trigger overlaps "perfectBase". That flag adds
 * the 30-point bonus when the piece scores.
 */
using UnityEngine;

public class CheckPerfect : MonoBehaviour
{

    public void OnTriggerStay2D(Collider2D other)
    {

        if (other.tag == "perfectBase")
        {
            transform.parent.GetComponent<AnimalPropieties>().isPefect = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "perfectBase")
        {
            transform.parent.GetComponent<AnimalPropieties>().isPefect = false;
        }
    }

}
