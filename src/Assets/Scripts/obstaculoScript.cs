/*
 * Moves a pooled obstacle left at 6 units per second; on contact a turtle adds a point and
 * anything else costs a life, then the object returns to the pool.
 */
using UnityEngine;

public class obstaculoScript : MonoBehaviour
{
    private float speed = 6;
    
    void Start()
    {
        
    }
   
    void Update()
    {
        transform.Translate(Vector2.left * Time.deltaTime * speed);
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
      
       

        if (name == "tortuga(Clone)") {
            lifeManager.instance.aumentarPuntaje();

        }
        else {
            collision.GetComponent<movimiento>().herido();
            lifeManager.instance.quitarVida();

        }
        pooler.instance.reencolar(this.gameObject);
       

    }

}
