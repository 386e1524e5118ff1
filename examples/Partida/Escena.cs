using UnityEngine;

/// <summary>
/// Builds the play scene in code, as the Unity scene holds it: the game's own components with
/// their public fields filled as the inspector would. Art and sound are blank placeholders.
/// </summary>
public class Escena
{
    public GameObject camara, estado, botonSonido, botonMusica, pausa, anuncios, juego, vidas, gameOver, nave, joystick, emisor;
    public TextMesh textoSonidos, textoMusica;

    /// <summary>
    /// The scene with the Emitter's waves cycling ordinary enemies, meteors and the Box1 boss.
    /// </summary>
    public static Escena Construir(int oleadas = 76)
    {
        Escena e = new Escena();
        e.camara = Objeto("Main Camera", "MainCamera", 0, 0);
        e.camara.transform.position = new Vector3(0, 0, -10);
        Camera camara = e.camara.AddComponent<Camera>();
        camara.orthographicSize = 5.35f;
        camara.aspect = 19f / 10.7f;

        e.estado = Objeto("EstadoJuego", "Untagged", 0, 0);
        e.estado.AddComponent<EstadoJuego>();
        GameObject manager = Objeto("Manager", "Untagged", 0, 0);
        manager.AddComponent<Manager>();
        GameObject musica = Objeto("Musica", "Untagged", 0, 0);
        Sonido(musica, true);
        musica.AddComponent<Musica>();
        e.botonSonido = Objeto("BotonSonido", "Untagged", -8, 4.5f);
        e.botonSonido.AddComponent<CambiarSonido>();
        e.botonMusica = Objeto("BotonMusica", "Untagged", -7, 4.5f);
        e.botonMusica.AddComponent<CambiarMusica>();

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

        e.emisor = Objeto("Emitter", "Emitter", 0, 0);
        Emitter emitter = e.emisor.AddComponent<Emitter>();
        emitter.camaraNiveles = Prefab("CamaraNiveles", "Untagged");
        emitter.camaraNiveles.AddComponent<MensajeAutodestruible>();
        GameObject[] tipos = { OleadaEnemigos(), OleadaMeteoritos(), OleadaJefe() };
        emitter.waves = new GameObject[oleadas];
        for (int i = 0; i < oleadas; i++)
        {
            emitter.waves[i] = tipos[i % tipos.Length];
        }

        // Activated in the scene's order, so each Awake finds what it reads.
        foreach (GameObject objeto in new[] { e.camara, e.estado, manager, musica, e.botonSonido, e.botonMusica, e.pausa, e.anuncios,
            servicios, e.juego, e.vidas, e.gameOver, lateralIzquierdo, lateralDerecho, e.nave, e.joystick, e.emisor })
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
        disparar.bala = Bala<Bala1>("Bala1", "Bala", 0.2f, 0.4f);
        disparar.balaIzquierda = Bala<Bala1>("BalaIzquierda", "Bala", 0.2f, 0.4f);
        disparar.balaDerecha = Bala<BalaNaveDerecha>("BalaDerecha", "Bala", 0.2f, 0.4f);
        disparar.bala2 = Bala<Bala2>("Bala2", "Bala2", 0.4f, 1);
        Bala2 laser = disparar.bala2.GetComponent<Bala2>();
        laser.bonus = PowerUp("Bonus", "Untagged");
        laser.escudo = PowerUp("PowerUpEscudo", "escudo");
        laser.bonusBalasAbanico = PowerUp("BonusDisparo", "BonusDisparo");
        laser.bonusDisparoDoble = PowerUp("PowerUpDisparoDoble", "PowerUpDisparoDoble");
        laser.vidaExtra = PowerUp("ExtraLife", "ExtraLife");
        disparar.misil = Bala<MisilBuscaEnemigo>("Misil", "misil", 0.3f, 0.5f);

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
    /// Three Enemigo03 and an Enemigo01 with its three-bullet fan.
    /// </summary>
    static GameObject OleadaEnemigos()
    {
        GameObject oleada = Prefab("OleadaEnemigos", "Untagged");
        oleada.AddComponent<WaveScript>();
        for (int i = -1; i <= 1; i++)
        {
            GameObject enemigo03 = Enemigo03Prefab();
            enemigo03.transform.position = new Vector3(4 * i, 3, 0);
            enemigo03.transform.parent = oleada.transform;
        }
        GameObject enemigo01 = Enemigo<Enemigo01>("Enemigo01", 0, 4.2f, 0.8f);
        enemigo01.GetComponent<Enemigo01>().efectoParticulas = Particulas();
        enemigo01.GetComponent<Enemigo01>().abanico3Balas = Abanico3();
        enemigo01.transform.parent = oleada.transform;
        return oleada;
    }

    /// <summary>
    /// Ene01Meteo with its halo and four Meteorito03.
    /// </summary>
    static GameObject OleadaMeteoritos()
    {
        GameObject oleada = Prefab("OleadaMeteoritos", "Untagged");
        oleada.AddComponent<WaveScript>();
        GameObject meteo = Enemigo<Ene01Meteo>("Ene01Meteo", 0, 3, 0.8f);
        meteo.GetComponent<Ene01Meteo>().efectoParticulas = Particulas();
        meteo.GetComponent<Ene01Meteo>().abanico3Balas = Abanico3();
        meteo.transform.parent = oleada.transform;
        GameObject halo = Caja(Prefab("HaloEne01Meteo", "Untagged"), 1.6f, 1.6f, true);
        halo.AddComponent<HaloEne01Meteo>().padre = meteo;
        halo.transform.parent = oleada.transform;
        for (int i = 0; i < 4; i++)
        {
            GameObject meteorito = Meteorito03Prefab();
            meteorito.transform.position = new Vector3(-6 + 4 * i, 1, 0);
            meteorito.transform.parent = oleada.transform;
        }
        return oleada;
    }

    public static GameObject Meteorito03Prefab()
    {
        GameObject meteorito = Caja(Prefab("Meteorito03", "Meteorito"), 0.8f, 0.8f, true);
        meteorito.AddComponent<SpriteRenderer>();
        meteorito.AddComponent<Meteorito03>().efectoParticulas = Particulas();
        return meteorito;
    }

    /// <summary>
    /// The Box1 boss on its path, with its five guns.
    /// </summary>
    static GameObject OleadaJefe()
    {
        GameObject oleada = Prefab("OleadaJefe", "Untagged");
        oleada.AddComponent<WaveScript>();
        GameObject jefe = Prefab("Box1", "Enemigo");
        jefe.transform.position = new Vector3(0, 3, 0);
        jefe.AddComponent<PolygonCollider2D>().size = new Vector2(3, 2);
        jefe.AddComponent<Rigidbody2D>();
        jefe.AddComponent<SpriteRenderer>();
        Sonido(jefe, false);
        jefe.AddComponent<Box1>();
        SWS.splineMove camino = jefe.AddComponent<SWS.splineMove>();
        camino.waypoints = new[] { new Vector3(-4, 3, 0), new Vector3(4, 3, 0), new Vector3(0, 3, 0) };
        camino.speed = 1.5f;
        Box1 box1 = jefe.GetComponent<Box1>();
        box1.efectoExplosion = Explosion();
        box1.explosionFinal = Explosion();
        GameObject bala = BalaEnemigo01();
        GameObject[] armas = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            armas[i] = Prefab("Disparo0" + (i + 1), "Untagged");
            armas[i].transform.position = new Vector3(-1.2f + 0.6f * i, 2.2f, 0);
            armas[i].transform.parent = jefe.transform;
            if (i % 2 == 0)
            {
                armas[i].AddComponent<Box1Disparo1>().bala = bala;
            }
            else
            {
                armas[i].AddComponent<Box1Disparo2>().bala = bala;
            }
        }
        box1.disparo01 = armas[0];
        box1.disparo02 = armas[1];
        box1.disparo03 = armas[2];
        box1.disparo04 = armas[3];
        box1.disparo05 = armas[4];
        jefe.transform.parent = oleada.transform;
        return oleada;
    }

    public static GameObject Enemigo03Prefab()
    {
        GameObject enemigo = Enemigo<Enemigo03>("Enemigo03", 0, 0, 0.8f);
        enemigo.GetComponent<Enemigo03>().efectoParticulas = Particulas();
        enemigo.GetComponent<Enemigo03>().bala = BalaEnemigo01();
        return enemigo;
    }

    /// <summary>
    /// An enemy prefab: the script, a body, a box, a sprite and a sound, tagged "Enemigo".
    /// </summary>
    public static GameObject Enemigo<T>(string nombre, float x, float y, float lado) where T : MonoBehaviour, new()
    {
        GameObject enemigo = Caja(Prefab(nombre, "Enemigo"), lado, lado, true);
        enemigo.transform.position = new Vector3(x, y, 0);
        enemigo.AddComponent<SpriteRenderer>();
        Sonido(enemigo, false);
        enemigo.AddComponent<T>();
        return enemigo;
    }

    public static GameObject BalaEnemigo01() => Bala<BalaEnemigo01>("BalaEnemigo01", "BalaEnemigo", 0.2f, 0.2f);

    public static GameObject Abanico3()
    {
        GameObject abanico = Prefab("DisparoAbanico3", "Untagged");
        DisparoAbanico3 disparo = abanico.AddComponent<DisparoAbanico3>();
        disparo.balaCentro = Bala<BalaCentro>("BalaCentro", "BalaAbanico", 0.2f, 0.2f);
        disparo.balaIzquierda = Bala<BalaIzquierda>("BalaIzquierda", "BalaAbanico", 0.2f, 0.2f);
        disparo.balaDerecha = Bala<BalaDerecha>("BalaDerecha", "BalaAbanico", 0.2f, 0.2f);
        return abanico;
    }

    /// <summary>
    /// A shot prefab: its script, a body, a box and a sound that plays on awake.
    /// </summary>
    public static GameObject Bala<T>(string nombre, string tag, float ancho, float alto) where T : MonoBehaviour, new()
    {
        GameObject bala = Caja(Prefab(nombre, tag), ancho, alto, true);
        Sonido(bala, true);
        bala.AddComponent<T>();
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
}
