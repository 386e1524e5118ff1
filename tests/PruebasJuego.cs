/*
 * Tests the player's side of the game frame by frame. Input goes through ETCInput's PressButton
 * and SetFinger, and frames run through Host. Each test then checks the ship's components,
 * ControladorJuego's lives and continues, tag counts and the notifications the Oyente records.
 * Most tests start with Juego(); tests that then call Host.Reset() and Juego() again expect what
 * EstadoJuego saved to come back in the new start. The helpers at the end press a button for one
 * frame, stack plain enemy boxes, and count wave objects. They also end a wave by deactivating
 * every Enemigo and Meteorito, and build a leader on a two-point path.
 */
using System.Collections.Generic;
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
        // The level card's sound, with sounds on and then off.
        GameObject tarjeta = escena.emisor.GetComponent<Emitter>().camaraNiveles;
        // Created while sounds are still on; one frame later the sound label must read ON in
        // green.
        GameObject conSonido = Crear(tarjeta, 0, 0);
        Host.Frame();
        Assert.Equal(("ON", Color.green), (escena.textoSonidos.text, escena.textoSonidos.color));

        // Both buttons react to OnMouseUp, switching sounds and music off. A second Musica added
        // afterwards must be gone by the next frame, so only the first music object is kept.
        escena.botonSonido.SendMessage("OnMouseUp");
        escena.botonMusica.SendMessage("OnMouseUp");
        GameObject otraMusica = new GameObject("OtraMusica");
        otraMusica.AddComponent<Musica>();
        GameObject sinSonido = Crear(tarjeta, 0, 0);
        // Fire is pressed so that a Bala exists for the silence check below.
        ETCInput.PressButton("Fire");
        Host.Frame(2);
        // The card created with sounds on plays; the one created after switching off does not.
        Assert.Equal((true, false), (conSonido.GetComponent<AudioSource>().isPlaying, sinSonido.GetComponent<AudioSource>().isPlaying));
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
        // The new start reads both settings back as 0, which is off.
        Assert.Equal((0, 0), (EstadoJuego.estadoJuego.sonidos, EstadoJuego.estadoJuego.music));
        escena.botonMusica.SendMessage("OnMouseUp");
        Host.Frame();
        // The music object from the first start no longer exists, and turning music on makes the
        // current Musica.musica play.
        Assert.True(musica == null);
        Assert.True(Musica.musica.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void El_joystick_mueve_la_nave_y_la_deja_dentro_de_la_pantalla()
    {
        Escena escena = Juego();
        Animator animator = escena.nave.GetComponent<Animator>();
        // The right edge of the view in world x, less 0.6; the ship must stop exactly there.
        float borde = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, 0)).x - 0.6f;
        ETCInput.SetFinger(0.5f);
        Segundos(0.5f);
        // After half a second at half right, the animator direction is 2 and the ship is still
        // strictly inside the bounds.
        Assert.Equal(2, animator.GetInteger("direccion"));
        Assert.InRange(escena.nave.transform.position.x, 0.1f, borde - 0.1f);
        Segundos(3);
        // After 3 s more it is held at the edge, to 4 decimals.
        Assert.Equal(borde, escena.nave.transform.position.x, 4);
        ETCInput.SetFinger(-1);
        Segundos(3);
        // Full left gives direction 1 and the mirrored limit, -borde.
        Assert.Equal((1, -borde), (animator.GetInteger("direccion"), escena.nave.transform.position.x));
        ETCInput.SetFinger(0);
        Host.Frame();
        // Letting go resets the direction to 0 within one frame without moving the ship.
        Assert.Equal((0, -borde), (animator.GetInteger("direccion"), escena.nave.transform.position.x));
    }

    [Fact]
    public void Disparar_saca_balas_laser_y_misiles()
    {
        Escena escena = Juego();
        Disparar disparar = escena.nave.GetComponent<Disparar>();
        Pulsar("Fire");
        Pulsar("Fire");
        // Two presses in consecutive frames give a single Bala, because the second press comes
        // while the first shot is still alive.
        Assert.Equal(1, Cuantos("Bala"));
        Segundos(2);
        Assert.Equal(0, Cuantos("Bala"));
        // With both double and fan shot on, one press gives 4 bullets.
        disparar.disparoDoble = true;
        disparar.disparoAbanico = true;
        Pulsar("Fire");
        Assert.Equal(4, Cuantos("Bala"));
        Segundos(2);
        Pulsar("FireLaser");
        Pulsar("Misiles");
        // One laser and one missile volley each take one unit, leaving both counters at 15. A
        // single missile press gives 2 missiles.
        Assert.Equal((1, 15, 2, 15), (Cuantos("Bala2"), disparar.laser, Cuantos("misil"), disparar.misiles));
        // With no enemy to home on, the missiles are gone.
        Host.Frame();
        Assert.Equal(0, Cuantos("misil"));
    }

    [Fact]
    public void La_municion_vuelve_de_una_en_una_hasta_16()
    {
        Escena escena = Juego();
        Disparar disparar = escena.nave.GetComponent<Disparar>();
        // Laser starts below the cap of 16; missiles start at the cap.
        disparar.laser = 10;
        disparar.misiles = 16;
        Segundos(31);
        // 31 s (1860 frames) raise the laser only from 10 to 11, and the missiles at 16 stay
        // there.
        Assert.Equal((11, 16), (disparar.laser, disparar.misiles));
        disparar.misiles = 10;
        Segundos(10);
        // 10 more seconds raise the missiles from 10 to 11 while the laser stays at 11.
        Assert.Equal((11, 11), (disparar.laser, disparar.misiles));
    }

    [Fact]
    public void No_se_dispara_mientras_hay_una_bala_o_un_laser()
    {
        Escena escena = Juego();
        Disparar disparar = escena.nave.GetComponent<Disparar>();
        Pulsar("FireLaser");
        // HayBala is posted by hand right after the laser, with no frame in between.
        NotificationCenter.DefaultCenter().PostNotification(disparar, "HayBala");
        Pulsar("Fire");
        Pulsar("FireLaser");
        // Neither Fire nor a second FireLaser fires: no Bala, the one laser shot still alive, and
        // laser at 15 after its single use.
        Assert.Equal((0, 1, 15), (Cuantos("Bala"), Cuantos("Bala2"), disparar.laser));
        disparar.laser = 0;
        Segundos(2);
        // With the laser counter at 0 and 2 s passed, FireLaser fires nothing.
        Pulsar("FireLaser");
        Assert.Equal(0, Cuantos("Bala2"));
    }

    [Fact]
    public void El_misil_busca_otro_enemigo_cuando_el_suyo_se_destruye()
    {
        Juego();
        GameObject cerca = Crear(Escena.Caja(Escena.Prefab("Enemigo", "Enemigo"), 0.3f, 0.3f, false), -3, 0);
        GameObject lejos = Crear(Escena.Caja(Escena.Prefab("Enemigo", "Enemigo"), 0.3f, 0.3f, false), 4, 2);
        // The missile starts at (0, -3). The near target is about 4.24 away (sqrt 18) and the far
        // one about 6.40 (sqrt 41).
        GameObject misil = Crear(Escena.Bala(typeof(MisilBuscaEnemigo), "misil", 0.3f, 0.5f), 0, -3);
        Segundos(1);
        // Within 1 s it has reached the nearer box, to within 0.1.
        Assert.True((misil.transform.position - cerca.transform.position).magnitude < 0.1f);
        Object.Destroy(cerca);
        Segundos(1.5f);
        // After its target is destroyed, it reaches the other box within 1.5 s.
        Assert.True((misil.transform.position - lejos.transform.position).magnitude < 0.1f);
        Object.Destroy(lejos);
        Host.Frame(2);
        // With no enemy left, the missile is gone after two frames.
        Assert.True(misil == null);
    }

    [Fact]
    public void El_laser_que_pasa_por_doce_enemigos_da_bonus_y_una_vida_extra()
    {
        Juego();
        // Twelve boxes stacked at x 0, from y -2 up to y 3.5, in the laser's path from the ship.
        Enemigos(12);
        Pulsar("FireLaser");
        Segundos(1.5f);
        // One bonus notification carries the count of enemies crossed, 12. One ExtraLife and one
        // object named Bonus appear.
        Assert.Equal(new object[] { 12 }, oyente.Datos("incrementarPuntosconBonus"));
        Assert.Equal(1, Cuantos("ExtraLife"));
        Assert.Equal(1, Host.ActiveObjects.Count(o => o.name == "Bonus"));
    }

    /// <summary>
    /// Each row gives the enemies crossed, the bonus notifications expected, and the power-ups
    /// expected across the three power-up tags. Neither row produces an ExtraLife.
    /// </summary>
    [Theory]
    [InlineData(1, 0, 0)]
    [InlineData(8, 1, 1)]
    public void El_laser_premia_segun_los_enemigos_que_pasa(int enemigos, int bonus, int powerUps)
    {
        Juego();
        Enemigos(enemigos);
        Pulsar("FireLaser");
        Segundos(1.5f);
        Assert.Equal(bonus, oyente.Datos("incrementarPuntosconBonus").Count);
        Assert.Equal(powerUps, Cuantos("escudo") + Cuantos("BonusDisparo") + Cuantos("PowerUpDisparoDoble"));
        Assert.Equal(0, Cuantos("ExtraLife"));
    }

    [Fact]
    public void Cada_impacto_quita_una_vida_y_la_ultima_para_el_juego()
    {
        Escena escena = Juego();
        ControladorJuego juego = escena.juego.GetComponent<ControladorJuego>();
        Vidas vidas = escena.vidas.GetComponent<Vidas>();
        // A shot placed on the ship at (0, -4) hits it within two frames.
        Crear(Escena.BalaEnemigo01(), 0, -4);
        Host.Frame(2);
        // One hit leaves 2 lives and turns the ship's collider off for a spell of invulnerability.
        Assert.Equal((2, false), (juego.vidas, escena.nave.GetComponent<PolygonCollider2D>().enabled));
        // With 2 lives the vida2 icon shows and vida1 is hidden.
        Assert.Equal((true, false), (vidas.vida2.activeSelf, vidas.vida1.activeSelf));
        Segundos(4);
        // The collider is back on after 4 s (240 frames).
        Assert.True(escena.nave.GetComponent<PolygonCollider2D>().enabled);
        Crear(Escena.BalaEnemigo01(), 0, -4);
        // 4.1 s lets the collider come back before the third shot.
        Segundos(4.1f);
        Crear(Escena.BalaEnemigo01(), 0, -4);
        Host.Frame(2);
        Assert.Equal(3, oyente.Datos("naveAlcanzada").Count);
        Assert.Single(oyente.Datos("haMuerto"));
        // The third hit leaves 0 lives, posts haMuerto once, deactivates the ship and sets
        // Time.timeScale to 0.
        Assert.Equal((0, false, 0f), (juego.vidas, escena.nave.activeSelf, Time.timeScale));
        Assert.False(vidas.vida2.activeSelf);
    }

    [Fact]
    public void Dos_impactos_a_la_vez_quitan_una_sola_vida()
    {
        Escena escena = Juego();
        Crear(Escena.BalaEnemigo01(), 0, -4);
        // Two shots arrive together, 0.2 apart.
        Crear(Escena.BalaEnemigo01(), 0.2f, -4);
        Segundos(1);
        // Only one hit is counted, since the second touches the ship while its collider is already
        // off.
        Assert.Single(oyente.Datos("naveAlcanzada"));
        Assert.Equal(2, escena.juego.GetComponent<ControladorJuego>().vidas);
    }

    [Fact]
    public void Los_power_ups_dan_escudo_vida_y_disparos_hasta_el_siguiente_impacto()
    {
        Escena escena = Juego();
        ControladorNave nave = escena.nave.GetComponent<ControladorNave>();
        Disparar disparar = escena.nave.GetComponent<Disparar>();
        ControladorJuego juego = escena.juego.GetComponent<ControladorJuego>();
        // All three power-ups are placed on the ship and are picked up within two frames.
        Crear(Escena.PowerUp("PowerUpEscudo", "escudo"), 0, -4);
        Crear(Escena.PowerUp("BonusDisparo", "BonusDisparo"), 0, -4);
        Crear(Escena.PowerUp("PowerUpDisparoDoble", "PowerUpDisparoDoble"), 0, -4);
        Host.Frame(2);
        Assert.Equal((true, true, true), (nave.escudo.activeSelf, disparar.disparoAbanico, disparar.disparoDoble));
        // A shot just above the ship meets the shield first.
        Crear(Escena.BalaEnemigo01(), 0, -3.3f);
        Host.Frame(10);
        // The shield absorbs the shot: the shield goes off, the shot is gone, and lives stay at 3.
        // The double shot is kept.
        Assert.Equal((false, 0, 3), (nave.escudo.activeSelf, Cuantos("BalaEnemigo"), juego.vidas));
        Assert.True(disparar.disparoDoble);

        Crear(Escena.PowerUp("ExtraLife", "ExtraLife"), 0, -4);
        Host.Frame(2);
        Assert.Single(oyente.Datos("addVida"));
        // The extra life posts addVida, raises the lives to 4 and shows the vida3 icon.
        Assert.Equal((4, true), (juego.vidas, escena.vidas.GetComponent<Vidas>().vida3.activeSelf));
        Assert.Equal(1, Host.ActiveObjects.Count(o => o.name == "BonusVida"));

        Crear(Escena.BalaEnemigo01(), 0, -4);
        Host.Frame(2);
        // The next hit removes both the fan and the double shot and takes the lives back to 3.
        Assert.Equal((false, false, 3), (disparar.disparoAbanico, disparar.disparoDoble, juego.vidas));
    }

    [Fact]
    public void La_burbuja_atrapa_la_nave_hasta_diez_balas()
    {
        Escena escena = Juego();
        GameObject burbuja = escena.nave.GetComponent<ControladorNave>().burbuja;
        // A bubble fired from above travels to the ship and traps it within 1 s.
        Crear(Escena.Burbuja(), 0, -1);
        Segundos(1);
        Assert.True(burbuja.activeSelf);
        // The stick is held full right the whole time; while trapped the ship must not move.
        ETCInput.SetFinger(1);
        // Nine presses, each followed by three frames in all, still leave the ship in the bubble
        // at x 0.
        for (int i = 0; i < 9; i++)
        {
            Pulsar("Fire");
            Host.Frame(2);
        }
        Assert.True(burbuja.activeSelf);
        Assert.Equal(0, escena.nave.transform.position.x);
        // The tenth shot frees it, and within 10 frames the held stick carries it past x 1.
        Pulsar("Fire");
        Host.Frame(2);
        Assert.False(burbuja.activeSelf);
        Host.Frame(10);
        Assert.True(escena.nave.transform.position.x > 1);
    }

    [Fact]
    public void Game_over_ofrece_continuar_mientras_quedan_continues()
    {
        Escena escena = Juego();
        ControladorJuego juego = escena.juego.GetComponent<ControladorJuego>();
        ActivarGameOver gameOver = escena.gameOver.GetComponent<ActivarGameOver>();
        Host.Frame();
        // One frame has passed since the start; this first death shows the game-over camera with
        // continues.
        NotificationCenter.DefaultCenter().PostNotification(juego, "haMuerto");
        Assert.True(gameOver.camaraGameOver.activeSelf);
        // Only a test marks the ads as bought.
        EstadoJuego.estadoJuego.noAnuncios = 1;
        NotificationCenter.DefaultCenter().PostNotification(juego, "haMuerto");
        // Counted over both deaths, hayAnuncios and continuarSinAnuncios arrive once each.
        Assert.Equal((1, 1), (oyente.Datos("hayAnuncios").Count, oyente.Datos("continuarSinAnuncios").Count));
        juego.continues = 0;
        NotificationCenter.DefaultCenter().PostNotification(juego, "haMuerto");
        // With no continues left, the camera without continues is shown.
        Assert.True(gameOver.camaraGameOverSINcontinues.activeSelf);
        NotificationCenter.DefaultCenter().PostNotification(juego, "addContinues");
        // addContinues restores continues to 12.
        Assert.Equal(12, juego.continues);

        // Two hits leave one life; a continue gives three again, so a third hit does not kill.
        Crear(Escena.BalaEnemigo01(), 0, -4);
        Segundos(4.1f);
        Crear(Escena.BalaEnemigo01(), 0, -4);
        Host.Frame(2);
        // Posted right after the second hit, with one life left.
        NotificationCenter.DefaultCenter().PostNotification(juego, "continuar");
        Host.Frame();
        // After the continue, the ship's collider is off.
        Assert.False(escena.nave.GetComponent<PolygonCollider2D>().enabled);
        Segundos(4.1f);
        Crear(Escena.BalaEnemigo01(), 0, -4);
        Host.Frame(2);
        Assert.Equal(3, oyente.Datos("naveAlcanzada").Count);
        Assert.True(escena.nave.activeSelf);
        // The third hit leaves 2 lives; the ship stays active and the game keeps running at
        // timeScale 1.
        Assert.Equal((2, 1f), (juego.vidas, Time.timeScale));
    }

    [Fact]
    public void El_emisor_saca_las_oleadas_desde_el_nivel_guardado()
    {
        Juego();
        EstadoJuego.estadoJuego.nivelInicio = 1;
        // The saved start level only matters to the next start, hence the reset before Juego(3).
        EstadoJuego.estadoJuego.Guardar();
        Host.Reset();
        Escena escena = Juego(3);
        Emitter emitter = escena.emisor.GetComponent<Emitter>();
        Segundos(3.9f);
        // At 3.9 s (234 frames) no enemy is out yet and the level card is showing.
        Assert.Equal((0, 1), (Cuantos("Enemigo"), Host.ActiveObjects.Count(o => o.name == "CamaraNiveles")));
        Segundos(0.2f);
        // 0.2 s later, at 4.1 s in all, the wave counter reads 1 (the saved start), with 5 enemies
        // and one active WaveScript object.
        Assert.Equal((1, 5, 1), (emitter.currentWave, Cuantos("Enemigo"), Oleadas()));
        Matar();
        // Clearing the wave moves on to wave 2, and no WaveScript object remains.
        Assert.Equal((2, 0), (emitter.currentWave, Oleadas()));
        Segundos(4.1f);
        Assert.Equal(5, Cuantos("Enemigo"));
        Matar();
        // After wave 2 is cleared in a three-wave game, currentWave reads 0.
        Assert.Equal(0, emitter.currentWave);
    }

    [Fact]
    public void La_partida_trae_cada_clase_sus_lazarillos_la_columna_y_un_jefe_cada_25_oleadas()
    {
        Escena escena = Juego(76);
        Emitter emitter = escena.emisor.GetComponent<Emitter>();
        HashSet<string> vistos = new HashSet<string>();
        // Away from the turrets that fire at the ship below them.
        Vector3 aparte = escena.nave.transform.position = new Vector3(-7, -4, 0);
        for (int oleada = 0; oleada < 76; oleada++)
        {
            Segundos(4.1f);
            // Each 4.1 s (246 frames) brings exactly the next wave, because the previous one was
            // cleared at the end of each pass.
            Assert.Equal(oleada, emitter.currentWave);
            string[] nombres = Host.ActiveObjects.Select(o => o.name).ToArray();
            vistos.UnionWith(nombres);
            // Waves 24, 49 and 74 must hold a boss. Integer division picks its name: 24 / 25 = 0
            // gives Box1, 49 / 25 = 1 gives Boss02, 74 / 25 = 2 gives BOSS03.
            if (oleada % 25 == 24) Assert.Contains(new[] { "Box1", "Boss02", "BOSS03" }[oleada / 25], nombres);
            if (oleada is 5 or 7 or 9 or 12)
            {
                // Once its path ends, the leader speeds up the enemies that are left.
                int avisos = oyente.Datos("velocidadEnemigo").Count;
                Segundos(6);
                // Exactly one new velocidadEnemigo notification after 6 s, and at least one enemy
                // moving at x velocity 2.
                Assert.Equal(avisos + 1, oyente.Datos("velocidadEnemigo").Count);
                Assert.Contains(GameObject.FindGameObjectsWithTag("Enemigo"), e => e.GetComponent<Rigidbody2D>().velocity.x == 2);
            }
            if (oleada == 10)
            {
                // At wave 10 the ship stands at x 5, under a column that the laser crosses for a
                // 12-enemy bonus.
                escena.nave.transform.position = new Vector3(5, -4, 0);
                Pulsar("FireLaser");
                Segundos(1.5f);
                Assert.Equal(new object[] { 12 }, oyente.Datos("incrementarPuntosconBonus"));
                Assert.Equal(1, Cuantos("ExtraLife"));
                escena.nave.transform.position = aparte;
            }
            Matar();
        }
        Assert.Equal(0, emitter.currentWave);
        // Every listed name must have been active at some point across the 76 waves.
        Assert.Subset(vistos, new HashSet<string> { "Enemigo01", "Enemigo01Nuevo", "Enemigo01SinMovimiento", "Enemigo02", "Enemigo02Nuevo",
            "Ene02Oscilante", "Enemigo03", "Enemigo03Nuevo", "Enemigo03ArribaAbajo", "Enemigo03ConEscudo", "Enemigo03Guia", "Enemigo04",
            "Enemigo04ArribaAbajo", "Enemigo04Nuevo", "Ene01Choca", "Ene03CAE", "Ene03CaeSinCamino", "Ene03Choca", "Ene03HaciaArriba",
            "Ene04CaeSinCamino", "Ene04Choca", "E3ChocayCae", "E4ChocaArriba", "Ene01Meteo", "HaloEne01Meteo", "Meteorito03",
            "Meteo02NoDestruye", "Lazarillo", "LazarilloNuevo", "GiroEscudo", "Box1", "Boss02", "ColliderBoss02", "BOSS03", "Aviso" });
    }

    [Fact]
    public void El_emisor_espera_mientras_la_nave_no_esta()
    {
        Escena escena = Juego(3);
        escena.nave.SetActive(false);
        // 6 s (360 frames) with the ship inactive bring no enemy.
        Segundos(6);
        Assert.Equal(0, Cuantos("Enemigo"));
        escena.nave.SetActive(true);
        Segundos(4.1f);
        // Once the ship is back, 4.1 s bring the first wave of 4.
        Assert.Equal(4, Cuantos("Enemigo"));
    }

    [Fact]
    public void El_lazarillo_acelera_a_los_enemigos_al_acabar_su_camino()
    {
        Escena escena = Juego();
        // The speed-up is expected at wave 5 and not at wave 6, as the next test shows.
        escena.emisor.GetComponent<Emitter>().currentWave = 5;
        GameObject enemigo = Enemigo(typeof(Enemigo02), -3, 2);
        GameObject lazarillo = Lazarillo<Lazarillo>();
        GameObject nuevo = Lazarillo<LazarilloNuevo>();
        Segundos(1);
        // The leader's path ends within 1 s and posts a single speed of 2, a float; the enemy
        // takes it.
        Assert.Equal(new object[] { 2f }, oyente.Datos("velocidadEnemigo"));
        Assert.Equal(2, enemigo.GetComponent<Rigidbody2D>().velocity.x);
        Segundos(1.5f);
        // At 2.5 s the new leader has no tween yet; by 2.6 s one is playing.
        Assert.Null(nuevo.GetComponent<SWS.splineMove>().tween);
        Segundos(0.1f);
        Assert.True(nuevo.GetComponent<SWS.splineMove>().tween.IsPlaying());
        enemigo.SetActive(false);
        Host.Frame();
        // One frame after the last enemy is deactivated, both leaders deactivate too.
        Assert.Equal((false, false), (lazarillo.activeSelf, nuevo.activeSelf));
    }

    [Fact]
    public void El_lazarillo_no_cambia_la_velocidad_en_otras_oleadas()
    {
        Escena escena = Juego();
        escena.emisor.GetComponent<Emitter>().currentWave = 6;
        Enemigo(typeof(Enemigo02), -3, 2);
        Lazarillo<Lazarillo>();
        Segundos(1);
        Assert.Empty(oyente.Datos("velocidadEnemigo"));
    }

    [Fact]
    public void La_pantalla_de_inicio_mueve_sus_enemigos_y_quita_los_pequenos()
    {
        // Builds the title screen instead of Juego(), so no observer is registered here.
        Escena.Inicio();
        GameObject grande = Host.ActiveObjects.Single(o => o.name == "EnemigoGrande");
        Host.Frame(6);
        // After 6 frames there are five small enemies moving at (3, -3).
        Assert.Equal(5, Cuantos("enemigoPeke"));
        Assert.Equal(new Vector2(3, -3), GameObject.FindWithTag("enemigoPeke").GetComponent<Rigidbody2D>().velocity);
        Segundos(1.1f);
        // After 1.1 s more, the big one moves down at 1 with its sprite flipped.
        Assert.Equal(new Vector2(0, -1), grande.GetComponent<Rigidbody2D>().velocity);
        Assert.True(grande.GetComponent<SpriteRenderer>().flipX);
        Segundos(2.5f);
        // The small enemies are gone 2.5 s later, and five are back after 3.5 s more.
        Assert.Equal(0, Cuantos("enemigoPeke"));
        Segundos(3.5f);
        Assert.Equal(5, Cuantos("enemigoPeke"));
    }

    [Fact]
    public void Los_efectos_y_avisos_se_quitan_a_su_tiempo()
    {
        Juego();
        GameObject particulas = Crear(Escena.Particulas(), 0, 0);
        GameObject explosion = Crear(Escena.Explosion(), 0, 0);
        GameObject aviso = new GameObject("Aviso");
        aviso.AddComponent<DestruirAviso>();
        GameObject mensaje = new GameObject("Mensaje");
        mensaje.AddComponent<MensajeAutodestruible>();
        // Each pair of waits brackets a lifetime in total seconds. The explosion goes between 0.25
        // and 0.35 s, the particles between 1.15 and 1.25 s, and the message between 2.95 and 3.05
        // s. The warning is still there at 3.05 s but gone by 8.05 s.
        Segundos(0.25f);
        Assert.True(explosion != null);
        Segundos(0.1f);
        Assert.True(explosion == null);
        Segundos(0.8f);
        Assert.True(particulas != null);
        Segundos(0.1f);
        Assert.True(particulas == null);
        Segundos(1.7f);
        Assert.True(mensaje.activeSelf);
        Segundos(0.1f);
        Assert.Equal((false, true), (mensaje.activeSelf, aviso.activeSelf));
        Segundos(5);
        Assert.False(aviso.activeSelf);
    }

    [Fact]
    public void El_boton_de_anuncios_cambia_cuando_se_han_quitado()
    {
        Escena escena = Juego();
        ActivarBotonAnuncios botones = escena.anuncios.GetComponent<ActivarBotonAnuncios>();
        Host.Frame();
        // One frame after the start, the remove-ads button shows and the removed button is hidden.
        Assert.Equal((true, false), (botones.botonRemoveADS.activeSelf, botones.botonADSRemoved.activeSelf));
        // Only a test marks the ads as bought.
        EstadoJuego.estadoJuego.noAnuncios = 1;
        Host.Frame();
        // One frame after noAnuncios is set, the buttons and their texts have swapped.
        Assert.Equal((false, false, true, true), (botones.botonRemoveADS.activeSelf, botones.textoRemoveADS.activeSelf,
            botones.botonADSRemoved.activeSelf, botones.textoADSRemoved.activeSelf));
    }

    [Fact]
    public void GameServices_activa_Play_Games_y_no_consigue_entrar()
    {
        Juego();
        Host.Frame();
        // After one frame the active social platform is Play Games.
        Assert.IsType<GooglePlayGames.PlayGamesPlatform>(Social.Active);
        bool? respuesta = null;
        Social.localUser.Authenticate(entrado => respuesta = entrado);
        // The callback must already have run, with false, before the assert. A null answer would
        // fail Assert.False too.
        Assert.False(respuesta);
    }

    [Fact]
    public void El_estado_guardado_vuelve_en_el_siguiente_inicio()
    {
        Juego();
        EstadoJuego estado = EstadoJuego.estadoJuego;
        estado.sonidos = 0;
        estado.nivelInicio = 50;
        estado.noAnuncios = 1;
        estado.Guardar();
        GameObject copia = new GameObject("OtroEstado");
        copia.AddComponent<EstadoJuego>();
        Host.Frame();
        // A second EstadoJuego destroys itself within a frame, and the static
        // EstadoJuego.estadoJuego still points at the first.
        Assert.True(copia == null);
        Assert.Same(estado, EstadoJuego.estadoJuego);
        Host.Reset();
        Juego();
        estado = EstadoJuego.estadoJuego;
        // Music was never changed, so it comes back as 1. nivelActual starts equal to the saved
        // nivelInicio of 50.
        Assert.Equal((0, 1, 50, 50, 1), (estado.sonidos, estado.music, estado.nivelInicio, estado.nivelActual, estado.noAnuncios));
    }

    [Fact]
    public void Las_notificaciones_llegan_con_sus_datos_solo_a_observadores_activos()
    {
        Juego();
        Oyente inactivo = new GameObject("Inactivo").AddComponent<Oyente>();
        Oyente destruido = new GameObject("Destruido").AddComponent<Oyente>();
        // Both extra observers are registered while still active, then one is deactivated and the
        // other destroyed before the post.
        NotificationCenter.DefaultCenter().AddObserver(inactivo, "velocidadEnemigo");
        NotificationCenter.DefaultCenter().AddObserver(destruido, "velocidadEnemigo");
        inactivo.gameObject.SetActive(false);
        Object.Destroy(destruido.gameObject);
        Host.Frame();
        NotificationCenter.DefaultCenter().PostNotification(inactivo, "velocidadEnemigo", 7f);
        Assert.Equal(new object[] { 7f }, oyente.Datos("velocidadEnemigo"));
        // The recorded sender is the object passed to PostNotification, even though that object's
        // own observer is inactive.
        Assert.Same(inactivo, oyente.recibidas[0].sender);
        Assert.Empty(inactivo.recibidas);
        Assert.Empty(destruido.recibidas);
    }

    /// <summary>
    /// Presses a button and runs one frame, so the scripts read the press in that frame.
    /// </summary>
    void Pulsar(string boton)
    {
        ETCInput.PressButton(boton);
        Host.Frame();
    }

    static void Enemigos(int cuantos)
    {
        for (int i = 0; i < cuantos; i++)
        {
            // Boxes are 0.3 wide and tagged Enemigo, 0.5 apart: box i sits at y -2 + 0.5 i, so the
            // twelfth is at 3.5.
            Crear(Escena.Caja(Escena.Prefab("Enemigo", "Enemigo"), 0.3f, 0.3f, false), 0, -2 + 0.5f * i);
        }
    }

    /// <summary>
    /// Counts active objects that carry a WaveScript.
    /// </summary>
    static int Oleadas() => Host.ActiveObjects.Count(o => o.GetComponent<WaveScript>() != null);

    /// <summary>
    /// Ends a wave by deactivating every Enemigo and Meteorito, then runs two frames before the
    /// caller checks the wave counter.
    /// </summary>
    static void Matar()
    {
        foreach (GameObject enemigo in GameObject.FindGameObjectsWithTag("Enemigo").Concat(GameObject.FindGameObjectsWithTag("Meteorito")))
        {
            enemigo.SetActive(false);
        }
        Host.Frame(2);
    }

    /// <summary>
    /// A leader on a straight path from (0, 4) to (1, 4), created at the path's start.
    /// </summary>
    static GameObject Lazarillo<T>() where T : MonoBehaviour, new() =>
        Crear(Escena.Lazarillo<T>(new Vector3(0, 4, 0), new Vector3(1, 4, 0)), 0, 4);
}
