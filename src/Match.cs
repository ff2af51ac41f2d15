/*
 * Sets the parent piece's isMatched while this trigger overlaps "zonaBase" and clears it when the
 * trigger leaves.
 */
using UnityEngine;

public class Match : MonoBehaviour
{

    public int numberMatch;

    public void OnTriggerStay2D(Collider2D other)
    {

      if(other.tag == "zonaBase")
        {
            transform.parent.GetComponent<AnimalPropieties>().isMatched = true;
        }
    }
    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "zonaBase")
        {
            transform.parent.GetComponent<AnimalPropieties>().isMatched = false;
        }
    }

}
