using UnityEngine;

public class CambioDeAmbiente : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
        // Above height 33, card draws switch to environment 1, then this component removes itself
        // so it fires once.
        if (transform.position.y > 33)
        {
            GameObject.FindGameObjectWithTag("cardManager").GetComponent<CardManager>().enviromentLevel = 1;
           
            Destroy(this);
       }
   }
}
