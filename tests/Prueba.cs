using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one scene for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with its own save folder, and fails if a script threw.
/// </summary>
public abstract class Prueba : IDisposable
{
    readonly string carpeta = Path.Combine(Path.GetTempPath(), "juego-" + Guid.NewGuid());
    protected Oyente oyente;

    protected Prueba()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", carpeta);
        Host.Reset();
        UnityEngine.Random.InitState(7);
    }

    public void Dispose()
    {
        List<Exception> errores = Host.Errors.ToList();
        Host.Reset();
        if (Directory.Exists(carpeta)) Directory.Delete(carpeta, true);
        Assert.Empty(errores);
    }

    /// <summary>
    /// The start's play scene, with an observer of the notifications.
    /// </summary>
    protected Escena Juego(int oleadas = 0)
    {
        Escena escena = Escena.Construir(oleadas);
        oyente = new GameObject("Oyente").AddComponent<Oyente>();
        foreach (MethodInfo metodo in typeof(Oyente).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            NotificationCenter.DefaultCenter().AddObserver(oyente, metodo.Name);
        }
        return escena;
    }

    protected static void Segundos(float segundos) => Host.Frame((int)Math.Round(segundos * 60));

    protected static GameObject Crear(GameObject prefab, float x, float y) =>
        (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);

    /// <summary>
    /// A shot with no script of its own: a small box with a body and the given tag.
    /// </summary>
    protected static GameObject Disparo(string tag, float x, float y) => Crear(Escena.Caja(Escena.Prefab(tag, tag), 0.2f, 0.2f, true), x, y);

    /// <summary>
    /// An enemy of the given class from the start's prefab, its fields changed first where asked.
    /// </summary>
    protected static GameObject Enemigo(Type tipo, float x, float y, Action<MonoBehaviour> inspector = null)
    {
        GameObject prefab = Escena.Enemigo(tipo, x, y);
        inspector?.Invoke(Script(prefab, tipo));
        return Crear(prefab, x, y);
    }

    protected static MonoBehaviour Script(GameObject objeto, Type tipo) =>
        (MonoBehaviour)typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(tipo).Invoke(objeto, null);

    protected static int Cuantos(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
}

/// <summary>
/// Keeps every notification that it observes, with its data.
/// </summary>
public class Oyente : MonoBehaviour
{
    public List<Notification> recibidas = new List<Notification>();

    public List<object> Datos(string nombre) => recibidas.Where(n => n.name == nombre).Select(n => n.data).ToList();

    void incrementarPuntos(Notification n) { recibidas.Add(n); }
    void incrementarPuntosconBonus(Notification n) { recibidas.Add(n); }
    void naveAlcanzada(Notification n) { recibidas.Add(n); }
    void haMuerto(Notification n) { recibidas.Add(n); }
    void addVida(Notification n) { recibidas.Add(n); }
    void addContinues(Notification n) { recibidas.Add(n); }
    void hayAnuncios(Notification n) { recibidas.Add(n); }
    void continuarSinAnuncios(Notification n) { recibidas.Add(n); }
    void velocidadEnemigo(Notification n) { recibidas.Add(n); }
    void HayBala(Notification n) { recibidas.Add(n); }
}
