/*
 * Keeps the player's lives and turtle score, reachable through a static instance set in Awake;
 * obstacles call aumentarPuntaje or quitarVida on contact, which update the score text, hide life
 * icons and, at zero lives, show the game-over panel with time frozen.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine;

public class lifeManager : MonoBehaviour
{
    public static lifeManager instance;
    private int vidas=3;
    private int tortugas = 0;
    public GameObject sonidoVida;
    public GameObject sonidoTortuga;
    //Al morir
    [SerializeField]
    private GameObject perdio;
    [SerializeField]
    private List<GameObject> imagenesVidas;
    [SerializeField]
    private GameObject texto;
    private TextMeshProUGUI puntajeTexto;
   
    private void Awake()
    {
        instance = this;
     
    }
    void Start()
    {
        // Losing sets timeScale to 0 and that value outlives a scene reload, so it is restored
        // here.
        Time.timeScale = 1;
        puntajeTexto = texto.GetComponent<TextMeshProUGUI>();
    }
    void Update()
    {
        
    }

    public void aumentarPuntaje() {
        
        tortugas++;
        puntajeTexto.text = tortugas.ToString();
        Instantiate(sonidoTortuga);
        
    }
    public void quitarVida()
    {
      
        Instantiate(sonidoVida);
        
        vidas--;
        
         // Decrementing first makes the index match: with 3 lives, hits hide icons 2, 1, then 0.
         imagenesVidas[vidas].SetActive(false);
        if (vidas == 0)
        {
            perdio.SetActive(true);
            Time.timeScale = 0;
        }
        Instantiate(sonidoTortuga);
       
    }

    public void Jugar() {
        SceneManager.LoadScene("prototipo");
    }

    public void Menu() {
        SceneManager.LoadScene("menu");
    }

}
