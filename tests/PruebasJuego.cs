using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The player's side of the game: settings, the ship, its weapons, lives, power-ups, waves.
/// </summary>
public class PruebasJuego : Prueba
{
    [Fact]
    public void Sonido_y_musica_se_cambian_se_guardan_y_se_respetan()
    {
        Escena escena = Juego();
        GameObject musica = Musica.musica.gameObject;
        Host.Frame();
        Assert.Equal(("ON", Color.green), (escena.textoSonidos.text, escena.textoSonidos.color));

        escena.botonSonido.SendMessage("OnMouseUp");
        escena.botonMusica.SendMessage("OnMouseUp");
        GameObject otraMusica = new GameObject("OtraMusica");
        otraMusica.AddComponent<Musica>();
        ETCInput.PressButton("Fire");
        Host.Frame(2);
        Assert.Equal(("OFF", Color.red), (escena.textoSonidos.text, escena.textoSonidos.color));
        Assert.Equal(("OFF", Color.red), (escena.textoMusica.text, escena.textoMusica.color));
        Assert.False(musica.GetComponent<AudioSource>().isPlaying);
        Assert.True(otraMusica == null);
        Assert.False(GameObject.FindWithTag("Bala").GetComponent<AudioSource>().isPlaying);
        Assert.False(Crear(Escena.Explosion(), 0, 0).GetComponent<AudioSource>().isPlaying);

        // The saved values come back on the next start.
        Host.Reset();
        escena = Juego();
        Host.Frame();
        Assert.Equal((0, 0), (EstadoJuego.estadoJuego.sonidos, EstadoJuego.estadoJuego.music));
        escena.botonMusica.SendMessage("OnMouseUp");
        Host.Frame();
        Assert.True(musica == null);
        Assert.True(Musica.musica.GetComponent<AudioSource>().isPlaying);
    }
}
