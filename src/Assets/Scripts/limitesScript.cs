/*
 * Flashes an object inside this trigger between red and white: entering starts a 0.25 s red phase,
 * and each time that phase ends the object turns white and a coroutine begins the next red phase
 * 0.25 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class limitesScript : MonoBehaviour
{
    float inicio;
   
    void Start()
    {
    }
    void Update()
    {
        
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        SpriteRenderer r=collision.gameObject.GetComponent<SpriteRenderer>();
       
        if (inicio < Time.time)
        {
            r.color = Color.white;
           
            StartCoroutine(timeWait());

        }
        else
        {
            r.color = Color.red;
        }
       
    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        inicio = Time.time + .25f;
      
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        // Leaving restores white whatever phase was showing.
        collision.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
       

    }

    IEnumerator timeWait()
    {
       
        yield return new WaitForSeconds(.25f);
        inicio = Time.time + .25f;
       
    }

}
