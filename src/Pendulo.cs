/*
 * Spawns each chosen piece at originalPosition and hangs it from this body's Rigidbody2D through
 * the piece's DistanceJoint2D. It moves the camera follower to the previous piece and points every
 * "ojo" object at the new one. It also freezes placed pieces, and on collapse it resets the camera
 * and destroys the pedestal.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pendulo : MonoBehaviour
{
    public DistanceJoint2D joint;

    public GameObject[] animals;

    public GameObject primerAnimal;
    public GameObject currentAnimal;
    public GameObject prevAnimal;

    public Transform originalPosition;

    public Transform camaraFollower;

    public float[] cantidadSumTipoAnimal;

    public Transform inicioCamara;

    public int turno;

    public GameObject pedestal;
    public Transform posBonus;
    public GameObject prefBonus;

    private void Update()
    {

        
    }
    public void InstanceNewObject(GameObject tipo)
    {
        // turno counts spawns. The first spawn has no previous piece, and on the second the first
        // piece becomes primerAnimal, which DeadZone destroys.
        turno++;

        if(turno > 1)
        {
            prevAnimal = currentAnimal;
        }

        if(turno == 2)
        {
            primerAnimal = currentAnimal;
        }

        if(turno > 1)
        {
            // The previous piece needs a child named "PosicionCamara".
            camaraFollower.position = new Vector3(0, prevAnimal.transform.Find("PosicionCamara").transform.position.y);
        }

        currentAnimal = Instantiate(tipo, originalPosition.position, Quaternion.Euler (1,1,1));
        joint = currentAnimal.GetComponent<DistanceJoint2D>();
        joint.connectedBody = GetComponent<Rigidbody2D>();

        GameObject[] ojitos = GameObject.FindGameObjectsWithTag("ojo");

        foreach(GameObject O in ojitos)
        {
            O.GetComponent<OjosLook>().StartEye(currentAnimal.transform);
        }
    }
    
    public void StuckObjectInTower(GameObject padre)
    {
        padre.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
    }

    public void CaeTorre()
    {
        camaraFollower.position = new Vector3(0, inicioCamara.position.y);
       
        Destroy(pedestal);
    }

    public void InstanceImgBonus()
    {
    Instantiate(prefBonus, posBonus.transform.position, Quaternion.Euler(0,0,0));
}

}
