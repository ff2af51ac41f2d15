/*
 * Switches between the start, controls and player-selection panels by turning them on and off.
 * Guardar saves the chosen player count under the "CJ" key that GameManager reads in Start, then
 * loads scene index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour
{

    public GameObject startMenu;
    public GameObject controlersMenu;
    public GameObject playerSelectionMenu;

    public void startGame()
	{
        startMenu.SetActive(false);
        playerSelectionMenu.SetActive(true);
     }

    public void showControllers()
	{
        Debug.Log("Mostrar Controles");
        startMenu.SetActive(false);
        controlersMenu.SetActive(true);
    }

     public void exitGame()
	{
        // Application.Quit does nothing inside the Unity Editor.
        Application.Quit();
    }

    public void backFromControllersToStartMenu()
	{
        controlersMenu.SetActive(false);
        startMenu.SetActive(true);
    }

    public void backFromPlayersSelectToStartMenu()
    {
        playerSelectionMenu.SetActive(false);
        startMenu.SetActive(true);
    }
    public void Guardar(int cantidad)
    {
        PlayerPrefs.SetInt("CJ", cantidad);
        SceneManager.LoadScene(1);
    }
}
