/*
 * Drives one swinging animal piece. On Start it gives its DistanceJoint2D to Pendulo and becomes
 * the LookPendulo target, and pressing "Soltar" turns the joint off so the piece drops. Child
 * triggers such as CheckBase and CheckPerfect set isCentered and isPefect. Once the piece is
 * centered and nearly level, Update scores it, freezes it through Pendulo, passes the turn through
 * GameManager and then disables itself.
 */
using UnityEngine;

public class AnimalPropieties : MonoBehaviour
{
    public bool isCurrentAnimal = true;
    public bool isCentered;
    public bool isMatched;
    public bool isPlane;
    public int tipo;

    public GameObject sPiezaEnTorre;
    public GameObject sBonus;

    public bool puedeSoltar;

    public bool isPefect;

    public UIPlayers uiPlayers;

    private int points;

    public void Start()
    {
        GetComponent<DistanceJoint2D>().enabled = true;
        GameObject.FindGameObjectWithTag("pendulo").GetComponent<Pendulo>().joint = GetComponent<DistanceJoint2D>();
        GameObject.FindGameObjectWithTag("look").GetComponent<LookPendulo>().target = transform;
        uiPlayers = GameObject.Find("Players").GetComponent<UIPlayers>();
    }

    public void Update()
    {
        if (Input.GetButtonDown("Soltar"))
        {
            
            
            GetComponent<DistanceJoint2D>().enabled = false;
            GameObject.FindGameObjectWithTag("look").GetComponent<LookPendulo>().target = null;
            GameObject.FindGameObjectWithTag("look").transform.rotation = Quaternion.Euler (0, 0, 0);
        }

        // isPlane is reset every frame. eulerAngles gives z in the range 0 to 360, so the piece
        // counts as level only within 1 degree of zero: 0.5 and 359.5 pass, but 10 fails.
        isPlane = true;
        if (transform.rotation.eulerAngles.z > 1)
        {
            if(transform.rotation.eulerAngles.z < 359)
            {
                isPlane = false;
            }
        }

        if (isCentered && isPlane)
        {
            isCurrentAnimal = false;

            // Sets the base points by tipo. Any other tipo leaves points at 0.
            switch (tipo)
            {
                case 0:
                     points = 10;
                    break;
                case 1:
                    points = 50;
                    break;
                case 2:
                    points = 20;
                    break;

            }

            GameObject.FindGameObjectWithTag("pendulo").GetComponent<Pendulo>().StuckObjectInTower(gameObject);
            GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>().CambioTurno();
            
            // A perfect landing adds 30, so tipo 2 scores 20 + 30 = 50.
            if (isPefect)
            {
                Instantiate(sBonus);
                GameObject.FindGameObjectWithTag("pendulo").GetComponent<Pendulo>().InstanceImgBonus();
                points += 30;
            }

            uiPlayers.addPoints(points);

            Instantiate(sPiezaEnTorre);
            
            // Disabling the component stops Update, so each piece is scored and passes the turn
            // only once.
            this.enabled = false;

        }
    }
}
