// Stand-in for the Unity engine: the members the scripts call, and frames, coroutines, gravity and 2D triggers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute;

public record struct Vector2(float x, float y)
{
    public static Vector2 up => new(0, 1);
    public static Vector2 left => new(-1, 0);
    public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y);
}

public record struct Vector3(float x, float y, float z = 0)
{
    public static Vector3 left => new(-1, 0);
    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
}

public struct Quaternion;

public enum Color
{
    white, red
}

public record WaitForSeconds(float segundos);

public static class Time
{
    public static float time, deltaTime, timeScale = 1;
}

public static class Input
{
    public static bool clic;
    /// <summary>
    /// The button argument is ignored and the flag holds for every button; Unity answers for the
    /// given button only.
    /// </summary>
    public static bool GetMouseButtonDown(int boton) => clic;
}

public static class Random
{
    static System.Random azar = new();
    public static int Range(int min, int max) => azar.Next(min, max);
    public static float Range(float min, float max) => min + azar.NextSingle() * (max - min);
}

public static class Application
{
    public static bool salir;
    public static void Quit() => salir = true;
}

public class Transform
{
    public Transform parent;
    public Quaternion rotation;
    Vector3 local;

    Vector3 origen => parent?.position ?? default;

    public Vector3 position
    {
        get => origen + local;
        set => local = value + origen * -1;
    }

    public void Translate(Vector3 v) => position += v;
}

public class Object
{
    public static GameObject Instantiate(GameObject original) => Instantiate(original, original.transform.position, default);

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copia = new(original.name + "(Clone)", original.activeSelf, original.componentes.Select(c => (Component)c.MemberwiseClone()));
        copia.transform.position = position;
        return copia;
    }

    public static void Destroy(GameObject obj, float t) => Motor.Correr(Quitar(obj, t));

    static IEnumerator Quitar(GameObject obj, float t)
    {
        yield return new WaitForSeconds(t);
        Motor.objetos.Remove(obj);
    }
}

public class GameObject : Object
{
    public string name;
    public bool activeSelf = true;
    public Transform transform = new();
    internal List<Component> componentes;
    internal bool despierto, iniciado;

    public GameObject(string name, params Type[] tipos) : this(name, true, tipos.Select(t => (Component)Activator.CreateInstance(t)))
    {
    }

    internal GameObject(string name, bool activo, IEnumerable<Component> lista)
    {
        this.name = name;
        Motor.objetos.Add(this);
        componentes = lista.ToList();
        componentes.ForEach(c => c.gameObject = this);
        SetActive(activo);
    }

    internal void Enviar(string mensaje, params object[] argumentos) => componentes.ForEach(c =>
        c.GetType().GetMethod(mensaje, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, argumentos));

    public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Deactivating sends no OnDisable here, unlike Unity.
    /// </summary>
    public void SetActive(bool valor)
    {
        activeSelf = valor;
        if (valor && !despierto)
        {
            despierto = true;
            Enviar("Awake");
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string name => gameObject.name;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator rutina) => Motor.Correr(rutina);
}

public class SpriteRenderer : Component
{
    public Color color;
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
}

public class Collider2D : Component;

public static class Motor
{
    public static List<GameObject> objetos = new();
    internal static Dictionary<IEnumerator, float> corrutinas = new();
    internal static HashSet<(Collider2D, Collider2D)> tocando = new();

    internal static void Correr(IEnumerator rutina)
    {
        if (rutina.MoveNext())
        {
            // Every yield has to be a WaitForSeconds. A yield of null, which Unity treats as
            // waiting one frame, throws InvalidCastException here.
            corrutinas[rutina] = Time.time + ((WaitForSeconds)rutina.Current).segundos;
        }
    }

    static IEnumerable<T> Activos<T>() => objetos.Where(o => o.activeSelf).SelectMany(o => o.componentes.OfType<T>()).ToList();

    public static void Fotograma()
    {
        Time.deltaTime = 0.02f * Time.timeScale;
        Time.time += Time.deltaTime;
        foreach (GameObject o in objetos.Where(o => o.activeSelf).ToList())
        {
            if (!o.iniciado)
            {
                o.iniciado = true;
                o.Enviar("Start");
            }
            o.Enviar("Update");
        }
        Input.clic = false;
        foreach (var rutina in corrutinas.Where(r => r.Value <= Time.time).ToList())
        {
            corrutinas.Remove(rutina.Key);
            Correr(rutina.Key);
        }
        if (Time.timeScale == 0)
        {
            return;
        }
        foreach (Rigidbody2D r in Activos<Rigidbody2D>())
        {
            r.velocity = new(r.velocity.x, r.velocity.y - 9.81f * Time.deltaTime);
            r.transform.Translate(r.velocity * Time.deltaTime);
        }
        var cajas = Activos<Collider2D>();
        // Any pair closer than 1 unit on both axes counts as overlapping, whatever the colliders'
        // shape, size or isTrigger setting; Unity tests the real shapes.
        var ahora = new HashSet<(Collider2D, Collider2D)>(
            from a in cajas
            from b in cajas
            let d = a.transform.position + b.transform.position * -1
            where a != b && (a.GetComponent<Rigidbody2D>() ?? b.GetComponent<Rigidbody2D>()) != null
                && Math.Abs(d.x) < 1 && Math.Abs(d.y) < 1
            select (a, b));
        foreach (var (a, b) in ahora.Union(tocando))
        {
            b.gameObject.Enviar(!ahora.Contains((a, b)) ? "OnTriggerExit2D" : tocando.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D", a);
        }
        tocando = ahora;
    }
}
