/*
 * Menu buttons: EscenaJuego loads the "prototipo" scene and Salir quits the application.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class MainMenu : MonoBehaviour {
    void Start() {
        
    }
    void Update() {
    }
    public void EscenaJuego() {

        SceneManager.LoadScene("prototipo");

    }

    public void Salir() {
        Application.Quit();
    }
}
