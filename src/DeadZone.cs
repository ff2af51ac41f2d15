/*
 * Ends the match when the piece still in play enters this trigger. Every "animal" object is
 * switched to Dynamic so the stacked pieces fall, primerAnimal is destroyed, and
 * GameManager.FinPartida is called.
 */
using UnityEngine;

public class DeadZone : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "animal" && other.GetComponent<AnimalPropieties>().isCurrentAnimal)
        {
            print("tirarTOrre");
            GameObject[] animales = GameObject.FindGameObjectsWithTag("animal");
            foreach (GameObject a in animales)
            {
                a.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            }
            Destroy(GameObject.FindGameObjectWithTag("pendulo").GetComponent<Pendulo>().primerAnimal);
            GameObject.Find("GameManager").GetComponent<GameManager>().FinPartida();
        }

    }

}
