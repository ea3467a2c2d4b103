/*
 * xUnit tests that play the game through Escenas.Orden, the same path the console loop uses, and
 * then check the status line it returns or look straight into Motor.objetos and the static flags.
 * Cargar rebuilds a scene and runs one frame, so every script has had its Start before a test
 * acts. Golpe pulls an obstacle from the pooler's private queue by reflection, puts it on the
 * player and runs one frame so the stub's overlap test fires an enter. Time.time and
 * Time.timeScale are static and LoadScene does not reset them, so they carry over from one test to
 * the next.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class JuegoTests
{
    static void Cargar(string escena)
    {
        SceneManager.constructor = Escenas.Construir;
        SceneManager.LoadScene(escena);
        Escenas.Orden("esperar 0.02");
    }

    /// <summary>
    /// Depends on the private field names of pooler and on its static instance having been set by
    /// the first frame.
    /// </summary>
    static Queue<GameObject> Cola(string nombre) => (Queue<GameObject>)typeof(pooler).GetField(nombre, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pooler.instance);

    static string Golpe(string cola)
    {
        // Dequeue takes the obstacle out of the queue for good.
        GameObject obstaculo = Cola(cola).Dequeue();
        obstaculo.transform.position = Escenas.jugador.transform.position;
        obstaculo.SetActive(true);
        return Escenas.Orden("esperar 0.02");
    }

    [Fact]
    public void Menu()
    {
        Cargar("menu");
        Escenas.Orden("Salir");
        Assert.True(Application.salir);
        Assert.StartsWith("prototipo", Escenas.Orden("EscenaJuego"));
    }

    [Fact]
    public void Salto()
    {
        Cargar("prototipo");
        Escenas.Orden("click");
        Assert.True(Escenas.jugador.transform.position.y > 0);
    }

    [Fact]
    public void PezHiere()
    {
        Cargar("prototipo");
        Assert.Contains("jugador=rojo vidas=2", Golpe("colaPez"));
        // Fifteen frames pass after the hit, and by then the player has to be white again.
        Assert.Contains("jugador=blanco", Escenas.Orden("esperar 0.3"));
    }

    [Fact]
    public void Fondo()
    {
        Cargar("prototipo");
        Escenas.Orden("esperar 9");
        Assert.True(Motor.objetos.First(o => o.name == "panel").transform.position.x > 30);
    }

    [Fact]
    public void TortugaSuma()
    {
        Cargar("prototipo");
        int enCola = Cola("colaTortuga").Count;
        Assert.Contains("tortugas=1", Golpe("colaTortuga"));
        Assert.Equal(enCola, Cola("colaTortuga").Count(o => !o.activeSelf));
    }

    [Fact]
    public void Pool()
    {
        Cargar("prototipo");
        // Right after loading, exactly one pooled clone is expected to be active.
        GameObject fuera = Motor.objetos.Single(o => o.activeSelf && o.name.EndsWith("(Clone)"));
        Escenas.Orden("esperar 5.1");
        Assert.False(fuera.activeSelf);
        Assert.True(fuera.transform.position.x < -19);
    }

    [Fact]
    public void TercerPez()
    {
        Cargar("prototipo");
        Golpe("colaPez");
        Golpe("colaPez");
        string linea = Golpe("colaPez");
        Assert.Contains("perdio=si", linea);
        // An identical line, t included, shows that time has stopped: with timeScale 0 the stub
        // adds a deltaTime of 0.
        Assert.Equal(linea, Escenas.Orden("esperar 1"));
        Escenas.Orden("Jugar");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("menu", Escenas.Orden("Menu"));
    }

    [Fact]
    public void Borde()
    {
        Cargar("prototipo");
        // With no click, the stub's gravity alone brings y to about -5.0 after 50 frames, which is
        // within 1 unit of the border at -5.5.
        Assert.Contains("jugador=rojo", Escenas.Orden("esperar 1"));
        Assert.Contains("jugador=blanco", Escenas.Orden("esperar 0.3"));
    }

    [Fact]
    public void Sonido()
    {
        Cargar("prototipo");
        Golpe("colaTortuga");
        // Instantiate names the copy sonido(Clone), and the 1 second set through tiempoDeVida in
        // Construir removes it before 1.1 s have passed.
        Assert.Contains(Motor.objetos, o => o.name == "sonido(Clone)");
        Escenas.Orden("esperar 1.1");
        Assert.DoesNotContain(Motor.objetos, o => o.name == "sonido(Clone)");
    }
}
