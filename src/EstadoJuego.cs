using UnityEngine;
using System.IO;

/// <summary>
/// Saved game state. The first instance survives scene loads; later copies destroy themselves.
/// </summary>
public class EstadoJuego : MonoBehaviour {

    public static EstadoJuego estadoJuego;

    // 1 on, 0 off
    public int sonidos = 1;
    public int music = 1;
    // Saved start level; the bosses save it so a restart begins from there.
    public int nivelInicio;
    // Level this run starts at (Emitter reads it).
    public int nivelActual;
    public int noAnuncios;

    private string rutaArchivo;

    void Awake () {
        if (estadoJuego == null)
        {
            estadoJuego = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (estadoJuego != this)
        {
            Destroy(gameObject);
            return;
        }
        rutaArchivo = Path.Combine(Application.persistentDataPath, "datosJuego.dat");
        Cargar();
        nivelActual = nivelInicio;
    }

    public void Guardar()
    {
        using (BinaryWriter archivo = new BinaryWriter(File.Create(rutaArchivo)))
        {
            archivo.Write(sonidos);
            archivo.Write(music);
            archivo.Write(nivelInicio);
            archivo.Write(noAnuncios);
        }
    }

    void Cargar()
    {
        if (!File.Exists(rutaArchivo)) return;
        using (BinaryReader archivo = new BinaryReader(File.OpenRead(rutaArchivo)))
        {
            sonidos = archivo.ReadInt32();
            music = archivo.ReadInt32();
            nivelInicio = archivo.ReadInt32();
            noAnuncios = archivo.ReadInt32();
        }
    }
}
