/*
 * Keeps a four-player score display in step with the GameManager. Each frame it checks gm.turno
 * and, when it changes, moves the current-player label under that player's panel. addPoints adds
 * points in gm.puntajeJugadores to the player whose turn just passed, then starts a coroutine that
 * counts the shown number toward that total. currentPoints holds the on-screen values separately
 * from the real scores.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public struct Environmet
{
    public Animal[] animals1x3;
    public Animal[] animals2x2;
    public Animal[] animals5x1;
}
[System.Serializable]
public struct Animal
{
    public GameObject UI_Animal;
    public GameObject PREFAB_Animal;
}

[System.Serializable]
public struct Spell
{
    public GameObject UI_Spell;
    public GameObject PREFAB_Spell;
}

public class UIPlayers : MonoBehaviour
{
    public int[] currentPoints;
    public Text p1Text;
    public Text p2Text;
    public Text p3Text;
    public Text p4Text;
    public GameObject p1;
    public GameObject p2;
    public GameObject p3;
    public GameObject p4;

    public GameObject currentLabel;
    /// <summary>
    /// Starts at 0, so the label is first placed only once gm.turno takes a value other than 0.
    /// </summary>
    int currentTurn;
    /// <summary>
    /// Delay between count-up steps, recomputed from the credited player's new total on each
    /// addPoints call.
    /// </summary>
    public float upgrateTime;

    public GameManager gm;


    void Start()
    {
        currentPoints = new int[4];
        currentTurn = 0;
        p1Text.text = "0";
        p2Text.text = "0";
        p3Text.text = "0";
        p4Text.text = "0";
    }

    void Update()
    {
        if(gm.turno != currentTurn)
        {
            setCurrentPlayer();
            currentTurn = gm.turno;
        }
    }

    public void setCurrentPlayer()
    {
        switch(gm.turno)
        {
            case 0:
                // Passing false keeps the label's local layout under the new parent, and
                // SetAsFirstSibling puts it first among the panel's children.
                currentLabel.transform.SetParent(p1.transform, false);
                currentLabel.transform.SetAsFirstSibling();
            break;
            case 1:
                currentLabel.transform.SetParent(p2.transform, false);
                currentLabel.transform.SetAsFirstSibling();
            break;
            case 2:
                currentLabel.transform.SetParent(p3.transform, false);
                currentLabel.transform.SetAsFirstSibling();
            break;
            case 3:
                currentLabel.transform.SetParent(p4.transform, false);
                currentLabel.transform.SetAsFirstSibling();
            break;
        }
    }

    public void addPoints(int points)
    {
        int player = gm.turno;
        // Adding the player count minus one before the modulo steps back one turn without going
        // negative, e.g. turno 0 with 4 players gives (0+3)%4 = 3.
        player += gm.cantidadJuadores - 1;
        player %= gm.cantidadJuadores;
        Debug.Log("Sumo puntos " + player);
        gm.puntajeJugadores[player] += points;
        Debug.Log(gm.puntajeJugadores[player]);
        // Spreads a full count from zero over about half a second, e.g. a total of 50 gives 0.01 s
        // per step.
        upgrateTime = 0.5f/gm.puntajeJugadores[player];
        StartCoroutine(updatePoints(player));
    }

    IEnumerator updatePoints(int player)
    {
        while(gm.puntajeJugadores[player] != currentPoints[player])
        {
            currentPoints[player]++;
            // If the real score is below the shown one, the increment overshoots and this clamp
            // drops the display to the real score in one step.
            if(gm.puntajeJugadores[player] < currentPoints[player])
            {
                currentPoints[player] = gm.puntajeJugadores[player];
            }
            switch(player)
            {
                case 0:
                    p1Text.text = currentPoints[player].ToString();
                break;
                case 1:
                    p2Text.text = currentPoints[player].ToString();
                break;
                case 2:
                    p3Text.text = currentPoints[player].ToString();
                break;
                case 3:
                    p4Text.text = currentPoints[player].ToString();
                break;
            }
            yield return new WaitForSeconds(upgrateTime);
        }
    }
}
