// The start: builds the two scenes on the Unity stand-in and plays frames from typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Escenas
{
    /// <summary>
    /// Construir sets both. jugador is null in the menu scene, and that is how Orden tells the two
    /// scenes apart.
    /// </summary>
    public static GameObject jugador, perdio;
    static TextMeshProUGUI texto;

    public static void Main()
    {
        // This has to be set before LoadScene, which clears Motor.objetos and the coroutines and
        // then calls it with the scene name.
        SceneManager.constructor = Construir;
        SceneManager.LoadScene("menu");
        Console.WriteLine("menu");
        string linea;
        while (!Application.salir && (linea = Console.ReadLine()) != null)
        {
            Console.WriteLine(Orden(linea));
        }
    }

    public static string Orden(string linea)
    {
        string[] partes = linea.Split(' ');
        // Only the word click presses the mouse. Fotograma clears the flag after its Update pass,
        // so the press lasts one frame.
        Input.clic = partes[0] == "click";
        // The list is copied first because an invoked method may load a scene and clear
        // Motor.objetos. Any public parameterless method with the same name as the word, such as
        // Salir, is called on each object's first MonoBehaviour, including inactive objects.
        foreach (MonoBehaviour m in Motor.objetos.Select(o => o.GetComponent<MonoBehaviour>()).ToList())
        {
            m?.GetType().GetMethod(partes[0], Type.EmptyTypes)?.Invoke(m, null);
        }
        // esperar 0.3 runs 15 frames: s goes 0.3, 0.28 … 0.02 and then to about 0, which fails the
        // 0.01 test; that test absorbs rounding. Any other word runs a single frame.
        for (float s = partes[0] == "esperar" ? float.Parse(partes[1]) : 0.02f; s > 0.01f; s -= 0.02f)
        {
            Motor.Fotograma();
        }
        return jugador == null ? "menu" : $"prototipo t={Time.time:0.00} y={jugador.transform.position.y:0.00} jugador={(jugador.GetComponent<SpriteRenderer>().color == Color.red ? "rojo" : "blanco")} vidas={Motor.objetos.Count(o => o.name == "vida" && o.activeSelf)} tortugas={texto.text} perdio={(perdio.activeSelf ? "si" : "no")}";
    }

    static GameObject Objeto(string nombre, float x, float y, params Type[] tipos)
    {
        GameObject objeto = new(nombre, tipos);
        objeto.transform.position = new(x, y);
        return objeto;
    }

    static void Llenar(GameObject objeto, params object[] campos)
    {
        MonoBehaviour script = objeto.GetComponent<MonoBehaviour>();
        for (int i = 0; i < campos.Length; i += 2)
        {
            // Arguments come in name, value pairs, and private fields are found as well. A
            // misspelt name makes GetField return null, so the call throws.
            script.GetType().GetField((string)campos[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, campos[i + 1]);
        }
    }

    public static void Construir(string nombre)
    {
        jugador = null;
        if (nombre == "menu")
        {
            new GameObject(nombre, typeof(MainMenu));
            return;
        }
        jugador = Objeto("jugador", -6, 0, typeof(Rigidbody2D), typeof(Collider2D), typeof(SpriteRenderer), typeof(movimiento));
        Objeto("borde", -6, 5.5f, typeof(Collider2D), typeof(limitesScript));
        Objeto("borde", -6, -5.5f, typeof(Collider2D), typeof(limitesScript));
        GameObject fondo = new("fondo", typeof(moverFondo));
        Llenar(fondo, "fondo1", Objeto("panel", -4.4f, 0), "fondo2", Objeto("panel", 13.2f, 0), "fondo3", Objeto("panel", 30.7f, 0));
        // The fondo object sits at the origin, so the panels keep their positions and from here on
        // follow fondo's position.
        Motor.objetos.FindAll(o => o.name == "panel").ForEach(o => o.transform.parent = fondo.transform);
        Type[] obstaculo = { typeof(Collider2D), typeof(SpriteRenderer), typeof(obstaculoScript) };
        GameObject pez = new("pez", obstaculo), tortuga = new("tortuga", obstaculo), sonido = new("sonido", typeof(tiempoVida));
        pez.SetActive(false);
        tortuga.SetActive(false);
        Llenar(sonido, "tiempoDeVida", 1f);
        // Taking these out of the list makes them prefabs: they get no Start, no Update and no
        // trigger. Instantiate copies them, and copies of pez and tortuga start inactive like
        // their originals.
        Motor.objetos.RemoveAll(o => o.name is "pez" or "tortuga" or "sonido");
        // The GameObject constructor has already sent Awake, so these fields are set only in time
        // for Start on the first frame.
        Llenar(Objeto("pooler", 10, 0, typeof(pooler)), "cantidad", 6, "prefab", pez, "prefab2", tortuga);
        texto = new GameObject("texto", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        texto.text = "0";
        perdio = new("perdio");
        perdio.SetActive(false);
        Llenar(new("lifeManager", typeof(lifeManager)), "perdio", perdio, "imagenesVidas", new List<GameObject> { new("vida"), new("vida"), new("vida") }, "texto", texto.gameObject, "sonidoVida", sonido, "sonidoTortuga", sonido);
    }
}
