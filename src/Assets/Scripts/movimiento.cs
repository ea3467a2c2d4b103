/*
 * Player control: a left click sets the Rigidbody2D velocity straight up at 5 units per second,
 * and herido tints the sprite red for 0.25 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class movimiento : MonoBehaviour
{
    private int fuerza=5;
    private float inicio;
    private Rigidbody2D rigidbody;
    private SpriteRenderer sprite;
    
    
    void Start()
    {
        rigidbody=GetComponent<Rigidbody2D>();
        sprite=GetComponent<SpriteRenderer>();
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Assigning instead of adding velocity gives the same jump whether the body is rising
            // or falling.
            rigidbody.velocity=Vector2.up*fuerza;
        }
    } 

   public void herido(){
        
       StartCoroutine(timeWait());
       
    }
    IEnumerator timeWait()
    {
        sprite.color =Color.red ;
        yield return new WaitForSeconds(.25f);
        sprite.color = Color.white;
    }
}
