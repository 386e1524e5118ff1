using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the play scene and the title screen in code, as the Unity scenes hold them: the game's
/// own components with their public fields filled as the inspector would. Art and sound are blank
/// placeholders.
/// </summary>
public class Escena
{
    public GameObject camara, estado, botonSonido, botonMusica, pausa, anuncios, juego, vidas, gameOver, nave, joystick, emisor;
    public TextMesh textoSonidos, textoMusica;

    /// <summary>
    /// The play scene. The Emitter's waves go through the fifteen kinds of Oleadas() in each stage
    /// of 25, the kinds past the fifteenth coming round again, and the stage's boss closes it:
    /// Box1 on wave 24, Boss02 on 49 and BOSS03 on 74.
    /// </summary>
    public static Escena Construir(int oleadas = 76)
    {
        Escena e = Comun();
        GameObject manager = Objeto("Manager", "Untagged", 0, 0);
        manager.AddComponent<Manager>();

        e.pausa = Objeto("CamaraPausa", "Untagged", 0, 20);
        CamaraPAUSA camaraPausa = e.pausa.AddComponent<CamaraPAUSA>();
        e.textoSonidos = camaraPausa.sonidos = Hijo(e.pausa, "TextoSonidos", 0, 0).AddComponent<TextMesh>();
        e.textoMusica = camaraPausa.music = Hijo(e.pausa, "TextoMusica", 0, -1).AddComponent<TextMesh>();

        e.anuncios = Objeto("Anuncios", "Untagged", 0, 20);
        ActivarBotonAnuncios botones = e.anuncios.AddComponent<ActivarBotonAnuncios>();
        botones.botonRemoveADS = Hijo(e.anuncios, "BotonRemoveADS", 0, 0);
        botones.textoRemoveADS = Hijo(e.anuncios, "TextoRemoveADS", 0, 0);
        botones.botonADSRemoved = Hijo(e.anuncios, "BotonADSRemoved", 0, 0);
        botones.textoADSRemoved = Hijo(e.anuncios, "TextoADSRemoved", 0, 0);
        botones.botonADSRemoved.SetActive(false);
        botones.textoADSRemoved.SetActive(false);

        GameObject servicios = Objeto("GameServices", "Untagged", 0, 0);
        servicios.AddComponent<GameServices>();

        e.juego = Objeto("ControladorJuego", "Untagged", 0, 0);
        ControladorJuego controlador = e.juego.AddComponent<ControladorJuego>();

        e.vidas = Objeto("Vidas", "Untagged", -8, -5);
        Vidas vidas = e.vidas.AddComponent<Vidas>();
        vidas.juego = controlador;
        vidas.vida1 = Hijo(e.vidas, "vida1", 0.5f, 0);
        vidas.vida2 = Hijo(e.vidas, "vida2", 0, 0);
        vidas.vida3 = Hijo(e.vidas, "vida3", 1, 0);
        vidas.vida4 = Hijo(e.vidas, "vida4", 1.5f, 0);
        vidas.vida5 = Hijo(e.vidas, "vida5", 2, 0);
        vidas.vida6 = Hijo(e.vidas, "vida6", 2.5f, 0);
        vidas.vida7 = Hijo(e.vidas, "vida7", 3, 0);
        vidas.vida8 = Hijo(e.vidas, "vida8", 3.5f, 0);
        vidas.vida9 = Hijo(e.vidas, "vida9", 4, 0);
        vidas.bonus = Prefab("BonusVida", "Untagged");
        vidas.bonus.AddComponent<EliminarParticulas>();

        e.gameOver = Objeto("GameOver", "Untagged", 0, 30);
        ActivarGameOver activarGameOver = e.gameOver.AddComponent<ActivarGameOver>();
        activarGameOver.juego = controlador;
        activarGameOver.camaraGameOver = Hijo(e.gameOver, "CamaraGameOver", 0, 0);
        activarGameOver.camaraGameOverSINcontinues = Hijo(e.gameOver, "CamaraGameOverSINcontinues", 0, 0);
        activarGameOver.camaraGameOver.SetActive(false);
        activarGameOver.camaraGameOverSINcontinues.SetActive(false);

        // The joystick moves the ship before ControladorNave clamps it.
        e.joystick = Objeto("Joystick", "Joystick", -6, -4);
        e.nave = Nave(controlador);
        controlador.nave = e.nave;
        e.joystick.AddComponent<ETCJoystick>().target = e.nave.transform;

        GameObject lateralIzquierdo = Caja(Objeto("LateralIzquierdo", "Laterales", -9.3f, 0), 0.4f, 12, false);
        GameObject lateralDerecho = Caja(Objeto("LateralDerecho", "Laterales", 9.3f, 0), 0.4f, 12, false);

        // Activated in the scene's order, so each Awake finds what it reads.
        foreach (GameObject objeto in new[] { manager, e.pausa, e.anuncios, servicios, e.juego, e.vidas, e.gameOver,
            lateralIzquierdo, lateralDerecho, e.nave, e.joystick })
        {
            objeto.SetActive(true);
        }

        // Built once the ship is in the scene, for the enemies that aim at it.
        e.emisor = Objeto("Emitter", "Emitter", 0, 0);
        Emitter emitter = e.emisor.AddComponent<Emitter>();
        // The level's card hides after 3 s; its sound plays only with sounds on.
        emitter.camaraNiveles = Prefab("CamaraNiveles", "Untagged");
        emitter.camaraNiveles.AddComponent<MensajeAutodestruible>();
        Sonido(emitter.camaraNiveles, false);
        emitter.camaraNiveles.AddComponent<ControlarSonido>();
        GameObject[] tipos = Oleadas();
        GameObject[] jefes = { OleadaJefe(Jefe(typeof(Box1), null)), OleadaJefe(Jefe(typeof(Boss02), Abanico<DisparoAbanico5>())),
            OleadaJefe(Jefe(typeof(BOSS03), Abanico<DisparoAbanico>())) };
        emitter.waves = new GameObject[oleadas];
        for (int i = 0; i < oleadas; i++)
        {
            emitter.waves[i] = i % 25 == 24 ? jefes[i / 25] : tipos[i % 25 % tipos.Length];
        }
        e.emisor.SetActive(true);
        return e;
    }

    /// <summary>
    /// The title screen: the big enemy that bobs, the five small ones sent down one diagonal every
    /// 7 s and, where they leave, what removes them.
    /// </summary>
    public static Escena Inicio()
    {
        Escena e = Comun();
        GameObject grande = Objeto("EnemigoGrande", "Untagged", 5, 0);
        grande.AddComponent<Rigidbody2D>();
        grande.AddComponent<SpriteRenderer>();
        grande.AddComponent<EnemigoGrandePantallaInicio>();
        GameObject peke = Caja(Prefab("EnemigoPeke", "enemigoPeke"), 0.3f, 0.3f, true);
        peke.AddComponent<SpriteRenderer>();
        peke.AddComponent<EnemigoPekePantallaInicio>();
        GameObject creador = Objeto("CreadorEnemigosPeke", "Untagged", 0, 0);
        creador.AddComponent<CreadorEnemigosPeke>().enemigoPekes = peke;
        GameObject destructor = Caja(Objeto("DestructorEnemigosPeke", "Untagged", 4, -4), 1, 1, false);
        destructor.AddComponent<DestructorEnemigosPeke>();
        foreach (GameObject objeto in new[] { grande, creador, destructor })
        {
            objeto.SetActive(true);
        }
        return e;
    }

    /// <summary>
    /// What both scenes hold: the camera, the saved state, the music and the sound and music buttons.
    /// </summary>
    static Escena Comun()
    {
        Escena e = new Escena();
        e.camara = Objeto("Main Camera", "MainCamera", 0, 0);
        e.camara.transform.position = new Vector3(0, 0, -10);
        Camera camara = e.camara.AddComponent<Camera>();
        camara.orthographicSize = 5.35f;
        camara.aspect = 19f / 10.7f;

        e.estado = Objeto("EstadoJuego", "Untagged", 0, 0);
        e.estado.AddComponent<EstadoJuego>();
        GameObject musica = Objeto("Musica", "Untagged", 0, 0);
        Sonido(musica, true);
        musica.AddComponent<Musica>();
        e.botonSonido = Objeto("BotonSonido", "Untagged", -8, 4.5f);
        e.botonSonido.AddComponent<CambiarSonido>();
        e.botonMusica = Objeto("BotonMusica", "Untagged", -7, 4.5f);
        e.botonMusica.AddComponent<CambiarMusica>();
        foreach (GameObject objeto in new[] { e.camara, e.estado, musica, e.botonSonido, e.botonMusica })
        {
            objeto.SetActive(true);
        }
        return e;
    }

    static GameObject Nave(ControladorJuego controlador)
    {
        GameObject nave = Objeto("Nave", "Player", 0, -4);
        nave.AddComponent<Animator>();
        nave.AddComponent<SpriteRenderer>();
        nave.AddComponent<PolygonCollider2D>().size = new Vector2(0.9f, 0.9f);
        Sonido(nave, false);
        nave.AddComponent<Rigidbody2D>();

        Disparar disparar = nave.AddComponent<Disparar>();
        disparar.bala = Bala(typeof(Bala1), "Bala", 0.2f, 0.4f);
        disparar.balaIzquierda = Bala(typeof(Bala1), "Bala", 0.2f, 0.4f);
        disparar.balaDerecha = Bala(typeof(BalaNaveDerecha), "Bala", 0.2f, 0.4f);
        disparar.bala2 = Bala(typeof(Bala2), "Bala2", 0.4f, 1);
        Bala2 laser = disparar.bala2.GetComponent<Bala2>();
        laser.bonus = PowerUp("Bonus", "Untagged");
        laser.escudo = PowerUp("PowerUpEscudo", "escudo");
        laser.bonusBalasAbanico = PowerUp("BonusDisparo", "BonusDisparo");
        laser.bonusDisparoDoble = PowerUp("PowerUpDisparoDoble", "PowerUpDisparoDoble");
        laser.vidaExtra = PowerUp("ExtraLife", "ExtraLife");
        disparar.misil = Bala(typeof(MisilBuscaEnemigo), "misil", 0.3f, 0.5f);

        ControladorNave controladorNave = nave.AddComponent<ControladorNave>();
        controladorNave.juego = controlador;
        controladorNave.disparo = disparar;
        controladorNave.barraLaser = Objeto("BarraLaser", "Untagged", 8, -5);
        controladorNave.barraMisiles = Objeto("BarraMisiles", "Untagged", 8, -4.5f);
        controladorNave.sonidoDesactivacionEscudo = Objeto("SonidoEscudo", "Untagged", 0, 0);
        Sonido(controladorNave.sonidoDesactivacionEscudo, false);

        controladorNave.escudo = Caja(Hijo(nave, "Escudo", 0, 0), 1.2f, 1.2f, false);
        controladorNave.escudo.tag = "escudo";
        Sonido(controladorNave.escudo, false);
        controladorNave.escudo.AddComponent<Escudo>().sonido = controladorNave.sonidoDesactivacionEscudo;
        controladorNave.escudo.SetActive(false);

        controladorNave.burbuja = Caja(Hijo(nave, "Burbuja", 0, 0), 2, 2, false);
        controladorNave.burbuja.AddComponent<SpriteRenderer>();
        controladorNave.burbuja.AddComponent<Burbuja>().efectoExplosion = Explosion();
        controladorNave.burbuja.SetActive(false);

        controladorNave.barraLaser.SetActive(true);
        controladorNave.barraMisiles.SetActive(true);
        return nave;
    }

    /// <summary>
    /// The fifteen kinds of wave, the ordinary ones first: every enemy class with its shots, the
    /// leaders (LazarilloNuevo on wave 3, Lazarillo on 5, 7, 9 and 12, with enemies that take the
    /// speed it posts), the meteors, a column of twelve for the laser and the spinning shields.
    /// </summary>
    static GameObject[] Oleadas()
    {
        GameObject[] o = Enumerable.Range(0, 15).Select(i => Oleada("Oleada" + i)).ToArray();
        Vector3[] camino = { new Vector3(-8, 5, 0), new Vector3(0, 4.5f, 0), new Vector3(8, 5, 0) };
        Fila(o[0], 3, null, typeof(Enemigo03), typeof(Enemigo03), typeof(Enemigo03));
        Fila(o[0], 4.2f, null, typeof(Enemigo01));
        Fila(o[1], 3.5f, null, typeof(Enemigo02), typeof(Enemigo02), typeof(Enemigo02));
        Fila(o[1], 2, BalaDirigida(), typeof(Enemigo04), typeof(Enemigo04));
        Fila(o[2], 4.2f, Abanico<DisparoAbanico5>(), typeof(Enemigo01Nuevo));
        Fila(o[2], 3, null, typeof(Enemigo02Nuevo), typeof(Enemigo03Nuevo), typeof(Enemigo03Nuevo), typeof(Enemigo02Nuevo));
        Parte(o[3], Lazarillo<LazarilloNuevo>(new Vector3(-8, 5, 0), new Vector3(8, 5, 0)));
        Fila(o[3], 4.5f, null, typeof(Enemigo03Guia));
        Fila(o[3], 3, BalaDirigida(), typeof(Enemigo04Nuevo), typeof(Enemigo04Nuevo), typeof(Enemigo04Nuevo));
        // Three on one path, one behind the other, each stopping at its own place.
        for (int i = 0; i < 3; i++)
        {
            Parte(o[4], Enemigo(typeof(Ene03CAE), -6 - 1.5f * i, 4)).GetComponent<SWS.splineMove>().waypoints =
                new[] { new Vector3(6, 4, 0), new Vector3(6, 2, 0), new Vector3(-6, 2, 0), new Vector3(-2 + 2 * i, 3, 0) };
        }
        Fila(o[4], 1, null, typeof(Enemigo03ConEscudo));
        Parte(o[5], Lazarillo<Lazarillo>(camino));
        Fila(o[5], 3.5f, null, typeof(Ene02Oscilante), typeof(Ene02Oscilante));
        Fila(o[5], 2, null, typeof(Enemigo03), typeof(Enemigo03));
        // Side by side, so they turn at each other.
        Fila(o[6], 3.5f, null, typeof(Ene03Choca), typeof(Ene04Choca), typeof(Ene03Choca), typeof(Ene04Choca));
        Fila(o[6], 2, Abanico<DisparoAbanico>(), typeof(Ene01Choca), typeof(Ene01Choca));
        Parte(o[7], Lazarillo<Lazarillo>(camino));
        Fila(o[7], 3, null, typeof(Enemigo03ArribaAbajo), typeof(Enemigo04ArribaAbajo), typeof(Enemigo03ArribaAbajo), typeof(Enemigo04ArribaAbajo));
        Fila(o[8], 3.5f, null, typeof(Ene03CaeSinCamino), typeof(Ene03CaeSinCamino), typeof(Ene03CaeSinCamino));
        Fila(o[8], 2, null, typeof(Ene04CaeSinCamino), typeof(Ene04CaeSinCamino));
        Parte(o[9], Lazarillo<Lazarillo>(camino));
        Fila(o[9], 3.5f, null, typeof(Enemigo04), typeof(Enemigo04));
        Parte(o[9], Meteo02Prefab()).transform.position = new Vector3(-4, 0, 0);
        Parte(o[9], Meteo02Prefab()).transform.position = new Vector3(4, 0, 0);
        // Twelve in one column: the laser that passes them all earns the extra life.
        for (int i = 0; i < 12; i++)
        {
            Parte(o[10], Enemigo(typeof(Enemigo01SinMovimiento), 5, -1.5f + 0.5f * i));
        }
        // Only with its own kind: it asks the enemy it meets for its health.
        Fila(o[11], 3, null, typeof(E3ChocayCae), typeof(E3ChocayCae), typeof(E3ChocayCae), typeof(E3ChocayCae));
        Parte(o[12], Lazarillo<Lazarillo>(camino));
        Fila(o[12], 1.5f, null, typeof(E4ChocaArriba), typeof(E4ChocaArriba));
        Fila(o[12], 4, Burbuja(), typeof(Enemigo02));
        GameObject meteo = Parte(o[13], Enemigo(typeof(Ene01Meteo), 0, 3));
        Parte(o[13], HaloEne01Meteo(meteo));
        for (int i = 0; i < 4; i++)
        {
            Parte(o[13], Meteorito03Prefab()).transform.position = new Vector3(-6 + 4 * i, 1, 0);
        }
        // The centre stands on x = 0, where the inverse circle mirrors the other.
        GameObject centro = Parte(o[14], Enemigo(typeof(Enemigo01SinMovimiento), 0, 3));
        Parte(o[14], EscudoGiratorio(centro.transform, false));
        Parte(o[14], EscudoGiratorio(centro.transform, true));
        Fila(o[14], 0, null, typeof(Ene03HaciaArriba), typeof(Ene03HaciaArriba));
        return o;
    }

    /// <summary>
    /// A boss's wave, with the warning that shows for its first 8 s.
    /// </summary>
    static GameObject OleadaJefe(GameObject jefe)
    {
        GameObject oleada = Oleada("Oleada" + jefe.name);
        Parte(oleada, jefe);
        Pieza(oleada, "Aviso", 0, 0).AddComponent<DestruirAviso>();
        return oleada;
    }

    static GameObject Oleada(string nombre)
    {
        GameObject oleada = Prefab(nombre, "Untagged");
        oleada.AddComponent<WaveScript>();
        return oleada;
    }

    static GameObject Parte(GameObject oleada, GameObject parte)
    {
        parte.transform.parent = oleada.transform;
        return parte;
    }

    /// <summary>
    /// A row of enemies 3 apart, centred on x = 0, with the same shot.
    /// </summary>
    static void Fila(GameObject oleada, float y, GameObject disparo, params Type[] tipos)
    {
        for (int i = 0; i < tipos.Length; i++)
        {
            Parte(oleada, Enemigo(tipos[i], 3 * i - 1.5f * (tipos.Length - 1), y, disparo));
        }
    }

    /// <summary>
    /// An enemy prefab: the script, a body, a box, a sprite and a sound, tagged "Enemigo", with its
    /// fields filled as the inspector would: its shot (a bullet, or a fan for the fan fields; an
    /// enemy bullet or a three-bullet fan when none is given), the particles, the shield it drops,
    /// its hidden halo, the ship it aims at, and a speed of 1 where the script leaves it at 0.
    /// Ene03CAE gets the mover of its path.
    /// </summary>
    public static GameObject Enemigo(Type tipo, float x, float y, GameObject disparo = null)
    {
        GameObject enemigo = Caja(Prefab(tipo.Name, "Enemigo"), 0.8f, 0.8f, true);
        enemigo.transform.position = new Vector3(x, y, 0);
        enemigo.AddComponent<SpriteRenderer>();
        Sonido(enemigo, false);
        MonoBehaviour script = Agregar(enemigo, tipo);
        foreach (FieldInfo campo in tipo.GetFields())
        {
            if (campo.Name == "velocidad" && (float)campo.GetValue(script) == 0) campo.SetValue(script, 1f);
            if (campo.FieldType != typeof(GameObject)) continue;
            campo.SetValue(script, campo.Name switch
            {
                "bala" => disparo ?? BalaEnemigo01(),
                "abanico3Balas" or "abanicoBalas" => disparo ?? Abanico<DisparoAbanico3>(),
                "escudo" => PowerUp("PowerUpEscudo", "escudo"),
                "nave" => GameObject.FindWithTag("Player"),
                "Halo" => Pieza(enemigo, "Halo", 0, 0),
                _ => Particulas(),
            });
        }
        // The halo shows once the enemy has grown.
        if (script is Ene02Oscilante oscilante) oscilante.Halo.SetActive(false);
        if (script is Ene03CAE) enemigo.AddComponent<SWS.splineMove>();
        return enemigo;
    }

    /// <summary>
    /// A boss prefab on its path (BOSS03's a bezier), with its shots, its explosions and its five
    /// guns, which on Box1 fire by themselves: on a timer and at the ship below, in turn. Boss02
    /// has a part below it that soaks the player's shots.
    /// </summary>
    public static GameObject Jefe(Type tipo, GameObject abanico)
    {
        GameObject jefe = Prefab(tipo.Name, "Enemigo");
        jefe.transform.position = new Vector3(0, 3, 0);
        jefe.AddComponent<PolygonCollider2D>().size = new Vector2(3, 2);
        jefe.AddComponent<Rigidbody2D>();
        jefe.AddComponent<SpriteRenderer>();
        Sonido(jefe, false);
        SWS.splineMove camino = tipo == typeof(BOSS03) ? jefe.AddComponent<SWS.bezierMove>() : jefe.AddComponent<SWS.splineMove>();
        camino.waypoints = new[] { new Vector3(-4, 3, 0), new Vector3(4, 3, 0), new Vector3(0, 3, 0) };
        camino.speed = 1.5f;
        MonoBehaviour script = Agregar(jefe, tipo);
        GameObject bala = BalaEnemigo01();
        int armas = 0;
        foreach (FieldInfo campo in tipo.GetFields().Where(c => c.FieldType == typeof(GameObject)))
        {
            GameObject valor = campo.Name == "bala" ? bala : campo.Name == "abanicoBala" ? abanico : Explosion();
            if (campo.Name.StartsWith("disparo"))
            {
                valor = Pieza(jefe, campo.Name, -1.2f + 0.6f * armas, -0.8f);
                if (script is Box1 && armas % 2 == 0) valor.AddComponent<Box1Disparo1>().bala = bala;
                else if (script is Box1) valor.AddComponent<Box1Disparo2>().bala = bala;
                armas++;
            }
            campo.SetValue(script, valor);
        }
        if (script is Boss02) Caja(Pieza(jefe, "ColliderBoss02", 0, -1.6f), 1.5f, 0.4f, false).AddComponent<ColliderBoss02>();
        return jefe;
    }

    /// <summary>
    /// A wave's leader on its path from the first point; LazarilloNuevo starts its own path later.
    /// </summary>
    public static GameObject Lazarillo<T>(params Vector3[] puntos) where T : MonoBehaviour, new()
    {
        GameObject lazarillo = Caja(Prefab(typeof(T).Name, "Untagged"), 0.5f, 0.5f, true);
        lazarillo.transform.position = puntos[0];
        SWS.splineMove camino = lazarillo.AddComponent<SWS.splineMove>();
        camino.waypoints = puntos;
        camino.speed = 3;
        camino.onStart = typeof(T) != typeof(LazarilloNuevo);
        lazarillo.AddComponent<T>();
        return lazarillo;
    }

    public static GameObject HaloEne01Meteo(GameObject padre)
    {
        GameObject halo = Caja(Prefab("HaloEne01Meteo", "Untagged"), 1.6f, 1.6f, true);
        halo.transform.position = padre.transform.position;
        halo.AddComponent<HaloEne01Meteo>().padre = padre;
        return halo;
    }

    public static GameObject Meteorito03Prefab()
    {
        GameObject meteorito = Caja(Prefab("Meteorito03", "Meteorito"), 0.8f, 0.8f, true);
        meteorito.AddComponent<SpriteRenderer>();
        meteorito.AddComponent<Meteorito03>().efectoParticulas = Particulas();
        return meteorito;
    }

    public static GameObject Meteo02Prefab()
    {
        GameObject meteorito = Caja(Prefab("Meteo02NoDestruye", "Meteorito"), 1, 1, true);
        meteorito.AddComponent<SpriteRenderer>();
        Meteo02NoDestruye partido = meteorito.AddComponent<Meteo02NoDestruye>();
        partido.meteoritoMenor = Meteorito03Prefab();
        partido.explosion = Explosion();
        return meteorito;
    }

    /// <summary>
    /// A spinning shield that circles its centre; the inverse one mirrors the circle about x = 0.
    /// </summary>
    public static GameObject EscudoGiratorio(Transform centro, bool inverso)
    {
        GameObject escudo = Caja(Prefab("GiroEscudo", "escudoEnemigo"), 1, 1, true);
        escudo.AddComponent<SpriteRenderer>();
        escudo.AddComponent<GiroEscudo>();
        if (inverso)
        {
            MovCircuInverso circulo = escudo.AddComponent<MovCircuInverso>();
            circulo.centro = centro;
            circulo.radio = 1.5f;
            circulo.velocidad = 2;
            circulo.Xderecha = -1;
        }
        else
        {
            MovCircular circulo = escudo.AddComponent<MovCircular>();
            circulo.centro = centro;
            circulo.radio = 1.5f;
            circulo.velocidad = 2;
        }
        return escudo;
    }

    public static GameObject BalaEnemigo01() => Bala(typeof(BalaEnemigo01), "BalaEnemigo", 0.2f, 0.2f);

    public static GameObject BalaDirigida() => Bala(typeof(BalaEnemigoDirigida), "BalaDirigida", 0.2f, 0.2f);

    public static GameObject Burbuja() => Bala(typeof(BurbujaDirigida), "BalaBurbuja", 0.3f, 0.3f);

    /// <summary>
    /// A fan prefab: each of its bullet fields holds the bullet class of that name.
    /// </summary>
    public static GameObject Abanico<T>() where T : MonoBehaviour, new()
    {
        GameObject abanico = Prefab(typeof(T).Name, "Untagged");
        T disparo = abanico.AddComponent<T>();
        foreach (FieldInfo campo in typeof(T).GetFields().Where(c => c.FieldType == typeof(GameObject)))
        {
            Type bala = typeof(T).Assembly.GetType(char.ToUpper(campo.Name[0]) + campo.Name.Substring(1));
            campo.SetValue(disparo, Bala(bala, "BalaAbanico", 0.2f, 0.2f));
        }
        return abanico;
    }

    /// <summary>
    /// A shot prefab: its script, a body, a box and a sound that plays on awake.
    /// </summary>
    public static GameObject Bala(Type tipo, string tag, float ancho, float alto)
    {
        GameObject bala = Caja(Prefab(tipo.Name, tag), ancho, alto, true);
        Sonido(bala, true);
        Agregar(bala, tipo);
        return bala;
    }

    /// <summary>
    /// A power-up prefab that falls slowly, as gravity takes it in the Unity scene.
    /// </summary>
    public static GameObject PowerUp(string nombre, string tag)
    {
        GameObject powerUp = Caja(Prefab(nombre, tag), 0.6f, 0.6f, true);
        powerUp.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -1.5f);
        return powerUp;
    }

    public static GameObject Particulas()
    {
        GameObject particulas = Prefab("Particulas", "Untagged");
        particulas.AddComponent<EliminarParticulas>();
        return particulas;
    }

    public static GameObject Explosion()
    {
        GameObject explosion = Prefab("Explosion01", "Untagged");
        Sonido(explosion, false);
        explosion.AddComponent<Explosion01>();
        return explosion;
    }

    /// <summary>
    /// A scene object, built inactive so its fields are filled before its Awake.
    /// </summary>
    public static GameObject Objeto(string nombre, string tag, float x, float y)
    {
        GameObject objeto = new GameObject(nombre);
        objeto.SetActive(false);
        objeto.tag = tag;
        objeto.transform.position = new Vector3(x, y, 0);
        return objeto;
    }

    public static GameObject Hijo(GameObject padre, string nombre, float x, float y)
    {
        GameObject hijo = new GameObject(nombre);
        hijo.transform.position = padre.transform.position + new Vector3(x, y, 0);
        hijo.transform.parent = padre.transform;
        return hijo;
    }

    /// <summary>
    /// A part of a prefab, which goes with it into the scene.
    /// </summary>
    static GameObject Pieza(GameObject padre, string nombre, float x, float y)
    {
        GameObject pieza = Prefab(nombre, "Untagged");
        pieza.transform.position = padre.transform.position + new Vector3(x, y, 0);
        return Parte(padre, pieza);
    }

    public static GameObject Prefab(string nombre, string tag)
    {
        GameObject prefab = Host.Prefab(nombre);
        prefab.tag = tag;
        return prefab;
    }

    public static GameObject Caja(GameObject objeto, float ancho, float alto, bool cuerpo)
    {
        objeto.AddComponent<BoxCollider2D>().size = new Vector2(ancho, alto);
        if (cuerpo)
        {
            objeto.AddComponent<Rigidbody2D>();
        }
        return objeto;
    }

    public static void Sonido(GameObject objeto, bool alDespertar)
    {
        AudioSource fuente = objeto.AddComponent<AudioSource>();
        fuente.clip = new AudioClip { length = 0.5f };
        fuente.playOnAwake = alDespertar;
    }

    // AddComponent for a class chosen at run time, as the inspector adds any script.
    static MonoBehaviour Agregar(GameObject objeto, Type tipo) =>
        (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(tipo).Invoke(objeto, null);
}
