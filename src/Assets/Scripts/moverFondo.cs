/*
 * Scrolls this object left at 2 units per second and moves any of the three backgrounds that
 * reaches x = -22 back to x = 30.7, a jump of 52.7 units, so they repeat endlessly.
 */
using UnityEngine;

public class moverFondo : MonoBehaviour
{
    private int speed = 2;
    [SerializeField]
    private GameObject fondo1;
    [SerializeField]
    private GameObject fondo2;
    [SerializeField]
    private GameObject fondo3;
    
    void Start()
    {
        
    }
    void Update()
    {
        transform.Translate(Vector3.left * Time.deltaTime * speed);
        if (fondo1.transform.position.x <= -22f)
        {
            fondo1.transform.position = new Vector3(30.7f, fondo1.transform.position.y);
        }
        if (fondo2.transform.position.x <= -22f)
        {
            fondo2.transform.position = new Vector3(30.7f, fondo1.transform.position.y);
        }
        if (fondo3.transform.position.x <= -22f)
        {
            fondo3.transform.position = new Vector3(30.7f, fondo1.transform.position.y);
        }
    }
}
