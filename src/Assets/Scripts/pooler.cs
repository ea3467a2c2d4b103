/*
 * Pools and spawns fish and turtles: Start fills one queue per prefab with cantidad copies, then
 * Iniciar runs a loop spawning one object every 1 to 3 seconds. Each spawn takes from a random
 * queue, places the object at the pooler's x with a random height, and takes it back after 5
 * seconds unless a collision already returned it through reencolar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class pooler : MonoBehaviour
{

    public static pooler instance;
    Queue<GameObject> colaTortuga;
    Queue<GameObject> colaPez;

    [SerializeField]
    private GameObject prefab;
    [SerializeField]
    private GameObject  prefab2;




    [SerializeField]
    private int cantidad;


    public void Awake()
    {
        instance = this;

    }


    void Start()
    {

        colaPez= new Queue<GameObject>();

        for (int i = 0; i < cantidad; i++)
        {

            colaPez.Enqueue(Instantiate(prefab, transform.position, transform.rotation));



        }

        colaTortuga = new Queue<GameObject>();

        for (int i = 0; i < cantidad; i++)
        {

            colaTortuga.Enqueue(Instantiate(prefab2, transform.position, transform.rotation));

           

        }
        Iniciar();

    }
    void Update()
    {
       
    }

   public void Iniciar()
    {
        StartCoroutine(TimeToSpawn());
        StartCoroutine(Reiniciar());
    }
    public IEnumerator Reiniciar()
    {
        // Integer Random.Range excludes its maximum, so the wait is 1, 2 or 3 seconds.
        yield return new WaitForSeconds(Random.Range(1,4));
        Iniciar();
    }

    private IEnumerator TimeToSpawn()
    {
      
        GameObject objeto = desencolar();
        yield return new WaitForSeconds(5f);
        // A hit has already deactivated and enqueued the object, so this check keeps it from being
        // queued twice.
        if (objeto.activeSelf) reencolar(objeto);

    }

    private GameObject  desencolar()
    {
        // Returns 1 or 2, so fish and turtles have equal odds.
        if (Random.Range(1,3) == 1) {
            GameObject objeto = colaPez.Dequeue();
            objeto.transform.position = new Vector3(transform.position.x, Random.Range(-2f, 3f), transform.position.z);
            objeto.SetActive(true);
            return objeto;
        }
        else {
            GameObject objeto = colaTortuga.Dequeue();
            objeto.transform.position = new Vector3(transform.position.x, Random.Range(-2f, 3f), transform.position.z);
            objeto.SetActive(true);
            return objeto;
        }



    }

    

    public void reencolar(GameObject objeto) {
        // Instantiate appends "(Clone)", so only copies of a prefab named tortuga go back to the
        // turtle queue.
        if (objeto.name == "tortuga(Clone)") {
            objeto.SetActive(false);
            colaTortuga.Enqueue(objeto);

        }
        else {
            objeto.SetActive(false);
            colaPez.Enqueue(objeto);

        }
        
       

        


    }



}
