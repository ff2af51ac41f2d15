/*
 * Spawns a copy of prefUISiguiente each time SiguienteJugador is called.
 */
using UnityEngine;

public class CanvasControler : MonoBehaviour
{
    public GameObject prefUISiguiente;

    public void SiguienteJugador(int numJugador)
    {
        Instantiate(prefUISiguiente);
    }
}
