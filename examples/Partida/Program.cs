/*
 * Runs a built scene from text commands on standard input, one per line, and prints state and
 * notifications to standard output. Main builds the title screen when the first argument is
 * "inicio", or otherwise the play scene with its default 76 waves. It then registers one Avisos
 * object for every name in Avisos.Nombres. Each line either drives input, runs Host frames, clicks
 * a sound or music button, or prints a summary through Ver. Any other line is echoed back with the
 * command list.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: builds the play scene (or, given "inicio", the title screen), then plays it from
/// commands read one a line from standard input, as Unity's player runs the scene with a finger
/// on the screen.
/// </summary>
public static class Program
{
    /// <summary>
    /// Lists the same commands and argument forms that the branches in Main accept.
    /// </summary>
    const string Comandos = "comandos: eje X (-1 a 1, 0 suelta) | pulsar Fire|FireLaser|Misiles | frames N | clic sonido|musica | ver";

    public static void Main(string[] args)
    {
        Escena escena = args.Length > 0 && args[0] == "inicio" ? Escena.Inicio() : Escena.Construir();
        Avisos avisos = new GameObject("Avisos").AddComponent<Avisos>();
        foreach (string nombre in Avisos.Nombres)
        {
            NotificationCenter.DefaultCenter().AddObserver(avisos, nombre);
        }

        string linea;
        while ((linea = Console.ReadLine()) != null)
        {
            string[] partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (partes.Length == 0) continue;
            // Only a two-word line has an argument, so "pulsar Fire now" or "ver all" reaches the
            // unknown-command branch.
            string argumento = partes.Length == 2 ? partes[1] : null;
            // The invariant culture means "eje 0.5" parses on any machine while "eje 0,5" is
            // rejected.
            if (partes[0] == "eje" && float.TryParse(argumento, NumberStyles.Float, CultureInfo.InvariantCulture, out float x))
            {
                ETCInput.SetFinger(x);
            }
            else if (partes[0] == "pulsar" && (argumento == "Fire" || argumento == "FireLaser" || argumento == "Misiles"))
            {
                // The press counts for the next frame, which runs at once.
                ETCInput.PressButton(argumento);
                Host.Frame();
            }
            else if (partes[0] == "frames" && int.TryParse(argumento, out int frames) && frames >= 0)
            {
                // A count of 0 passes the check; negative or non-numeric counts fall through to
                // the unknown-command branch.
                Host.Frame(frames);
            }
            else if (partes[0] == "clic" && (argumento == "sonido" || argumento == "musica"))
            {
                (argumento == "sonido" ? escena.botonSonido : escena.botonMusica).SendMessage("OnMouseUp");
            }
            else if (partes[0] == "ver" && argumento == null)
            {
                Ver(escena);
            }
            else
            {
                Console.WriteLine("orden desconocida: " + linea.Trim() + " | " + Comandos);
            }
        }
    }

    /// <summary>
    /// Prints one line of state; the tag summary groups active objects by tag, leaves out
    /// "Untagged" and sorts ordinally, for example "Enemigo=3 Player=1".
    /// </summary>
    static void Ver(Escena escena)
    {
        string etiquetas = string.Join(" ", Host.ActiveObjects.Where(o => o.tag != "Untagged").GroupBy(o => o.tag)
            .OrderBy(g => g.Key, StringComparer.Ordinal).Select(g => g.Key + "=" + g.Count()));
        // The title screen has no ship.
        if (escena.nave == null)
        {
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "tiempo {0:0.00} | {1}", Time.time, etiquetas));
            return;
        }
        ControladorJuego juego = escena.juego.GetComponent<ControladorJuego>();
        Disparar disparar = escena.nave.GetComponent<Disparar>();
        // Both scenes activate an EstadoJuego in Comun, and its Awake sets this static, so it is
        // filled by the time Ver runs.
        EstadoJuego estado = EstadoJuego.estadoJuego;
        Vector3 posicion = escena.nave.transform.position;
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
            "tiempo {0:0.00} | oleada {1} | nave ({2:0.00}, {3:0.00}) {4} | vidas {5} continues {6} | laser {7} misiles {8} | sonidos {9} {10} | music {11} {12} | {13}",
            Time.time, escena.emisor.GetComponent<Emitter>().currentWave, posicion.x, posicion.y,
            escena.nave.activeSelf ? "activa" : "inactiva", juego.vidas, juego.continues, disparar.laser, disparar.misiles,
            estado.sonidos, escena.textoSonidos.text, estado.music, escena.textoMusica.text, etiquetas));
    }
}

/// <summary>
/// Prints, as they are posted, the notifications that tell the player something.
/// </summary>
public class Avisos : MonoBehaviour
{
    /// <summary>
    /// Every name here has a method of the same name below that Main subscribes for.
    /// </summary>
    public static readonly string[] Nombres = { "incrementarPuntos", "incrementarPuntosconBonus", "naveAlcanzada", "haMuerto",
        "addVida", "addContinues", "hayAnuncios", "continuarSinAnuncios" };

    void incrementarPuntos(Notification notificacion) { Escribir(notificacion); }
    void incrementarPuntosconBonus(Notification notificacion) { Escribir(notificacion); }
    void naveAlcanzada(Notification notificacion) { Escribir(notificacion); }
    void haMuerto(Notification notificacion) { Escribir(notificacion); }
    void addVida(Notification notificacion) { Escribir(notificacion); }
    void addContinues(Notification notificacion) { Escribir(notificacion); }
    void hayAnuncios(Notification notificacion) { Escribir(notificacion); }
    void continuarSinAnuncios(Notification notificacion) { Escribir(notificacion); }

    void Escribir(Notification notificacion)
    {
        // A notification named haMuerto at 12.5 s prints "[12.50] haMuerto", with its data after a
        // space when the data is not null.
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0:0.00}] {1}{2}", Time.time, notificacion.name,
            notificacion.data == null ? "" : " " + notificacion.data));
    }
}
