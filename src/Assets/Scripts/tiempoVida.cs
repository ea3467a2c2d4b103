/*
 * Destroys its own object tiempoDeVida seconds after it starts.
 */
using UnityEngine;

public class tiempoVida : MonoBehaviour
{
    public float tiempoDeVida;
   
    void Start() {

        Destroy(this.gameObject, tiempoDeVida);
    }

    void Update()
    {
       
    }

   
}
