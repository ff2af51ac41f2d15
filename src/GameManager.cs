/*
 * Tracks turns and scores. Start reads the player count saved under "CJ" and shows the first
 * cards, and CambioTurno redraws the cards and advances turno cyclically. FinPartida flags the
 * current player and shows the score screen after a delay.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public int cantidadJuadores;
    public int turno;
    public int turnoJugador =1;
    public int[] puntajeJugadores;
    public int cantidadCartas;

    public bool salto;
    public bool reverso;
    public bool quitarCartas;

    public CardManager cartasManager;
    public Pendulo pendulo;

    public GameObject cartasUI;
    public GameObject playersUI;

    public GameObject scoreUI;
    public Text[] puntajeJugadorUI;

    public bool spell;


    // Start is called before the first frame update
    public void Start()
    {
        cantidadJuadores = PlayerPrefs.GetInt("CJ");
        puntajeJugadores = new int[cantidadJuadores];
        quitarCartas = false;
        cartasManager.displayCards(quitarCartas);
    }

    public void CambioTurno()
    {
        Debug.Log("Turno " + turno);       
            Debug.Log("cAMBIO TURNO");

        Debug.Log("Qutar cartas" + quitarCartas);
        cartasManager.displayCards(quitarCartas);
        // turno wraps by the player count, so with 3 players turn 2 goes back to 0. A count of 0
        // makes the modulo throw.
        turno++;
        turno %= cantidadJuadores;
    }

    public void FinPartida()
    {
        // -1 flags the player who knocked the tower down. EsperarPuntaje shows that entry as 0
        // with a message instead of the number.
        puntajeJugadores[turno] = -1;
        pendulo.CaeTorre();
        StartCoroutine(EsperarPuntaje());
    }

    IEnumerator EsperarPuntaje()
    {
        yield return new WaitForSeconds(4);
        cartasUI.SetActive(false);
        playersUI.SetActive(false);
        // puntajeJugadorUI needs at least cantidadJuadores entries.
        for (int i = 0; i < cantidadJuadores; i++)
        {
            puntajeJugadorUI[i].text = puntajeJugadores[i] + "";
            if (puntajeJugadores[i] == -1)
            { puntajeJugadorUI[i].text = "0 - Botó la torre"; }
        }
        scoreUI.SetActive(true);
    }
}
