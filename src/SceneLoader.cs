/*
 * Loads the scene at the given build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
   
    public void CargarEcena(int ecena)
    {
        SceneManager.LoadScene(ecena);
    }

}
