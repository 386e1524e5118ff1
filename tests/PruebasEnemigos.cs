/*
 * Tests the enemy scripts by driving frames through Host and checking what comes out: tag counts
 * from Cuantos, the rigidbodies' velocities and positions, and the notifications the Oyente
 * records. Every test first calls Juego(), which builds the scene and registers the observer. It
 * then places enemies, shots, bosses or meteors from Escena's prefabs with the base helpers
 * Enemigo, Crear and Disparo. The Inspector helper at the end rewrites an enemy prefab's public
 * float fields by name before the enemy is instantiated. That lets one theory hold an enemy still
 * and make it fire faster, and another give a still enemy a speed.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The enemies, their shots, the bosses, the meteors and the pieces that spin or circle.
/// </summary>
public class PruebasEnemigos : Prueba
{
    /// <summary>
    /// Each row gives the enemy class, whether it starts at scale 0 and grows, the points it must
    /// report when killed, and which end state the switch below checks. A value of 0 points means
    /// no incrementarPuntos notification at all.
    /// </summary>
    [Theory]
    [InlineData(typeof(Enemigo01), false, 15, "inactivo")]
    [InlineData(typeof(Enemigo01Nuevo), true, 15, "inactivo")]
    [InlineData(typeof(Enemigo01SinMovimiento), false, 0, "destruido")]
    [InlineData(typeof(Enemigo02), false, 10, "inactivo")]
    [InlineData(typeof(Enemigo02Nuevo), true, 10, "inactivo")]
    [InlineData(typeof(Ene02Oscilante), true, 10, "inactivo")]
    [InlineData(typeof(Enemigo03), false, 5, "inactivo")]
    [InlineData(typeof(Enemigo03Nuevo), true, 5, "inactivo")]
    [InlineData(typeof(Enemigo03ArribaAbajo), true, 5, "inactivo")]
    [InlineData(typeof(Enemigo03ConEscudo), false, 10, "escudo")]
    [InlineData(typeof(Enemigo03Guia), false, 5, "oculto")]
    [InlineData(typeof(Enemigo04), false, 5, "inactivo")]
    [InlineData(typeof(Enemigo04ArribaAbajo), true, 5, "inactivo")]
    [InlineData(typeof(Enemigo04Nuevo), true, 5, "inactivo")]
    [InlineData(typeof(Ene01Choca), true, 15, "inactivo")]
    [InlineData(typeof(Ene03CAE), false, 5, "cae")]
    [InlineData(typeof(Ene03CaeSinCamino), true, 5, "cae")]
    [InlineData(typeof(Ene03Choca), true, 5, "inactivo")]
    [InlineData(typeof(Ene03HaciaArriba), true, 5, "inactivo")]
    [InlineData(typeof(Ene04CaeSinCamino), false, 5, "cae")]
    [InlineData(typeof(Ene04Choca), true, 5, "inactivo")]
    [InlineData(typeof(E3ChocayCae), true, 5, "cae")]
    [InlineData(typeof(E4ChocaArriba), true, 5, "inactivo")]
    public void Cada_enemigo_crece_dispara_y_muere_con_sus_puntos(Type tipo, bool crece, int puntos, string final)
    {
        Escena escena = Juego();
        // A second Enemigo-tagged object far to the left; only the "oculto" case uses it,
        // deactivating it later to see the guide enemy react.
        GameObject otro = Crear(Escena.Prefab("OtroEnemigo", "Enemigo"), -8, 4);
        // Still above the ship, and quick to fire.
        GameObject enemigo = Enemigo(tipo, 0, 2, script => Inspector(script, 0, 0.2f));
        // Checked right after instantiation, before any frame: growers sit at localScale.x 0, the
        // others at 1.
        Assert.Equal(crece ? 0 : 1, enemigo.transform.localScale.x);
        // Runs for up to 240 frames (4 s at 60 frames per second) and stops at the first enemy
        // shot of either tag.
        for (int i = 0; i < 240 && Cuantos("BalaEnemigo") + Cuantos("BalaAbanico") == 0; i++) Host.Frame();
        Assert.True(Cuantos("BalaEnemigo") + Cuantos("BalaAbanico") > 0);
        // The ship leaves the bottom centre before the 2 s (120 frames) pass. By then a grower
        // must have reached a scale of at least 1.9 and any other enemy must still be at least 1.
        escena.nave.transform.position = new Vector3(-8, -4, 0);
        Segundos(2);
        Assert.True(enemigo.transform.localScale.x >= (crece ? 1.9f : 1));

        SpriteRenderer sprite = enemigo.GetComponent<SpriteRenderer>();
        // Fires a player shot onto the enemy's position at most 30 times, three frames apart. The
        // loop stops once the enemy is destroyed (Unity's null check), deactivated, or has
        // reported points.
        for (int i = 0; i < 30 && enemigo != null && enemigo.activeSelf && oyente.Datos("incrementarPuntos").Count == 0; i++)
        {
            Disparo("Bala", enemigo.transform.position.x, enemigo.transform.position.y);
            Host.Frame();
            // The hit tint is checked only on the first pass, one frame after the first shot is
            // placed.
            if (i == 0) Assert.Equal(new Color(1, 0, 0.6f, 1), sprite.color);
            Host.Frame(2);
        }
        // Compares the sequences element by element, so the notification data must be a boxed int
        // equal to the row's points. For example, Enemigo01 must give exactly { 15 }.
        Assert.Equal(puntos == 0 ? new object[0] : new object[] { puntos }, oyente.Datos("incrementarPuntos"));
        // Only the "escudo" row, Enemigo03ConEscudo, may leave one escudo-tagged object; every
        // other row expects none.
        Assert.Equal(final == "escudo" ? 1 : 0, Cuantos("escudo"));
        switch (final)
        {
            case "destruido":
                // Unity's overloaded == reports a destroyed object as null, which tells destroyed
                // apart from merely inactive.
                Assert.True(enemigo == null);
                break;
            case "cae":
                // A faller stays active and must have a vertical velocity of exactly -4.
                Assert.Equal((true, -4f), (enemigo.activeSelf, enemigo.GetComponent<Rigidbody2D>().velocity.y));
                // Falling, it no longer fires, even straight above the ship.
                foreach (GameObject bala in GameObject.FindGameObjectsWithTag("BalaEnemigo")) UnityEngine.Object.Destroy(bala);
                // For 30 frames the ship is kept directly under the faller's x, so any new
                // BalaEnemigo could only have come from it.
                for (int i = 0; i < 30; i++)
                {
                    escena.nave.transform.position = new Vector3(enemigo.transform.position.x, -4, 0);
                    Host.Frame();
                }
                Assert.Equal(0, Cuantos("BalaEnemigo"));
                // 3 s (180 frames) later the faller must have deactivated itself.
                Segundos(3);
                Assert.False(enemigo.activeSelf);
                break;
            case "oculto":
                // The guide stays active but hidden, with its renderer off and tag "None", so
                // lookups by the "Enemigo" tag no longer find it.
                Assert.Equal((true, false, "None"), (enemigo.activeSelf, sprite.enabled, enemigo.tag));
                // Once the only other Enemigo-tagged object is inactive, the guide must deactivate
                // and take the "Enemigo" tag back within one frame.
                otro.SetActive(false);
                Host.Frame();
                Assert.Equal((false, "Enemigo"), (enemigo.activeSelf, enemigo.tag));
                break;
            default:
                Assert.False(enemigo.activeSelf);
                break;
        }
    }

    /// <summary>
    /// Each row gives the drop (bajada) added to the start y of 1 at the first turn, and the exact
    /// x velocity after it. For example, Enemigo03ConEscudo must turn to -2 and end at y 0.5. Rows
    /// with a bajada of 1 end higher, at y 2.
    /// </summary>
    [Theory]
    [InlineData(typeof(Enemigo01), -0.5f, -1f)]
    [InlineData(typeof(Enemigo01Nuevo), -0.5f, -1f)]
    [InlineData(typeof(Enemigo01SinMovimiento), -0.3f, -1.2f)]
    [InlineData(typeof(Enemigo02), -0.5f, -1f)]
    [InlineData(typeof(Enemigo02Nuevo), -0.5f, -1f)]
    [InlineData(typeof(Enemigo03), -0.5f, -1f)]
    [InlineData(typeof(Enemigo03Nuevo), -0.5f, -1f)]
    [InlineData(typeof(Enemigo03ConEscudo), -0.5f, -2f)]
    [InlineData(typeof(Enemigo03Guia), -0.5f, -1f)]
    [InlineData(typeof(Enemigo04), -0.5f, -1f)]
    [InlineData(typeof(Enemigo04Nuevo), -0.5f, -1f)]
    [InlineData(typeof(Ene01Choca), -0.6f, -1f)]
    [InlineData(typeof(Ene03CaeSinCamino), -0.6f, -1f)]
    [InlineData(typeof(Ene03Choca), -0.6f, -1f)]
    [InlineData(typeof(Ene03HaciaArriba), 1f, -1.1f)]
    [InlineData(typeof(Ene04CaeSinCamino), -0.5f, -1f)]
    [InlineData(typeof(Ene04Choca), -0.6f, -1f)]
    [InlineData(typeof(E3ChocayCae), -0.6f, -1f)]
    [InlineData(typeof(E4ChocaArriba), 1f, -1.1f)]
    public void Cada_enemigo_gira_en_los_laterales(Type tipo, float bajada, float velocidad)
    {
        Juego();
        // The one that does not move is put against the wall.
        GameObject enemigo = Enemigo(tipo, tipo == typeof(Enemigo01SinMovimiento) ? 8.8f : 6, 1, script => Inspector(script, 1, 6));
        Rigidbody2D cuerpo = enemigo.GetComponent<Rigidbody2D>();
        // Waits up to 600 frames (10 s) for the x velocity to go negative, which is the first turn
        // at the right side.
        for (int i = 0; i < 600 && cuerpo.velocity.x >= 0; i++) Host.Frame();
        // Compared to 4 decimal places, like the y position below.
        Assert.Equal(velocidad, cuerpo.velocity.x, 4);
        Assert.Equal(1 + bajada, enemigo.transform.position.y, 4);
    }

    [Fact]
    public void Los_enemigos_toman_la_velocidad_avisada_y_el_oscilante_gira_en_el_muro()
    {
        Juego();
        GameObject enemigo = Enemigo(typeof(Ene02Oscilante), 6, 1);
        Rigidbody2D cuerpo = enemigo.GetComponent<Rigidbody2D>();
        // Those that move diagonally keep doing so at the new speed.
        Rigidbody2D diagonal03 = Enemigo(typeof(Enemigo03ArribaAbajo), -6, -2, script => ((Enemigo03ArribaAbajo)script).MovimientoEjeXeY = true).GetComponent<Rigidbody2D>();
        Rigidbody2D diagonal04 = Enemigo(typeof(Enemigo04ArribaAbajo), -6, 2, script => ((Enemigo04ArribaAbajo)script).MovimientoEjeXeY = true).GetComponent<Rigidbody2D>();
        Segundos(2.5f);
        // After 2.5 s (150 frames) the oscillating enemy's x velocity must be 0.
        Assert.Equal(0, cuerpo.velocity.x);
        // No frame passes between the post and the checks, so the observers must apply the new
        // speed during PostNotification itself.
        NotificationCenter.DefaultCenter().PostNotification(cuerpo, "velocidadEnemigo", 2f);
        Assert.Equal(2, cuerpo.velocity.x);
        // A diagonal mover takes the posted speed on both axes, giving (2, 2).
        Assert.Equal((new Vector2(2, 2), new Vector2(2, 2)), (diagonal03.velocity, diagonal04.velocity));
        Segundos(2);
        // After 2 s more it has met the wall: it moves at -2 and sits at y 0.5.
        Assert.Equal((-2f, 0.5f), (cuerpo.velocity.x, enemigo.transform.position.y));
    }

    /// <summary>
    /// Each row gives a wave number and the exact number of enemy shots alive after 3 s: wave 0
    /// allows 9, wave 6 only 3.
    /// </summary>
    [Theory]
    [InlineData(0, 9)]
    [InlineData(6, 3)]
    public void Las_balas_enemigas_se_limitan_segun_la_oleada(int oleada, int tope)
    {
        Escena escena = Juego();
        // The cap is chosen from the Emitter's currentWave, set here directly instead of playing
        // through the waves.
        escena.emisor.GetComponent<Emitter>().currentWave = oleada;
        // fireRate 0.05 keeps the enemy firing far faster than the cap allows, so the count
        // reaches the cap.
        Enemigo(typeof(Enemigo02), -3, 4, script => Inspector(script, 1, 0.05f));
        Segundos(3);
        Assert.Equal(tope, Cuantos("BalaEnemigo"));
    }

    /// <summary>
    /// Each row gives a wave and the shot's falling speed; only these three points are checked:
    /// wave 0 gives 2, wave 7 gives 2.5, wave 33 gives 4.
    /// </summary>
    [Theory]
    [InlineData(0, 2f)]
    [InlineData(33, 4f)]
    [InlineData(7, 2.5f)]
    public void La_bala_enemiga_cae_a_la_velocidad_de_su_oleada(int oleada, float velocidad)
    {
        Escena escena = Juego();
        escena.emisor.GetComponent<Emitter>().currentWave = oleada;
        GameObject bala = Crear(Escena.BalaEnemigo01(), -6, 0);
        Host.Frame();
        // One frame after creation the shot must move straight down, with an x velocity of 0.
        Assert.Equal(new Vector2(0, -velocidad), bala.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void Los_disparos_enemigos_apuntan_se_abren_en_abanico_y_salen_de_la_pantalla()
    {
        Juego();
        GameObject dirigida = Crear(Escena.BalaDirigida(), 3, 0);
        GameObject burbuja = Crear(Escena.Burbuja(), -3, 0);
        Crear(Escena.Abanico<DisparoAbanico3>(), 6, 3);
        Crear(Escena.Abanico<DisparoAbanico5>(), 6, 3);
        Crear(Escena.Abanico<DisparoAbanico>(), 6, 3);
        Host.Frame(2);
        // The three fan emitters together must leave 15 fan shots after two frames.
        Assert.Equal(15, Cuantos("BalaAbanico"));
        // Only 7 distinct velocities among the 15 shots, so several fans share directions.
        Assert.Equal(7, GameObject.FindGameObjectsWithTag("BalaAbanico").Select(b => b.GetComponent<Rigidbody2D>().velocity).Distinct().Count());
        Assert.True(GameObject.FindGameObjectsWithTag("BalaAbanico").All(b => b.GetComponent<Rigidbody2D>().velocity.y < 0));
        // The emitters themselves must be gone; no active object's name starts with
        // DisparoAbanico.
        Assert.Equal(0, Host.ActiveObjects.Count(o => o.name.StartsWith("DisparoAbanico")));
        Segundos(0.5f);
        // Both fly straight at where the ship was, at (0, -4).
        Vector3 camino = dirigida.transform.position - new Vector3(3, 0, 0);
        // From (3, 0) towards (0, -4) the path is (-3, -4), of length 5, so the unit direction is
        // (-0.6, -0.8).
        Assert.Equal(-0.6f, camino.x / camino.magnitude, 3);
        Assert.Equal(-0.8f, camino.y / camino.magnitude, 3);
        camino = burbuja.transform.position - new Vector3(-3, 0, 0);
        // From (-3, 0) the path to (0, -4) is (3, -4), so its unit x component is 0.6.
        Assert.Equal(0.6f, camino.x / camino.magnitude, 3);
        Assert.True(burbuja.transform.localScale.x > 2);
        // 10 s (600 frames) later no fan or aimed shot is left on screen.
        Segundos(10);
        Assert.Equal(0, Cuantos("BalaAbanico") + Cuantos("BalaDirigida"));
    }

    /// <summary>
    /// Each row gives the boss class, its health and the level saved at its death. The shot count
    /// must equal vida / 50, for example 4500 / 50 = 90 shots for Box1, within the loop's cap of
    /// 200.
    /// </summary>
    [Theory]
    [InlineData(typeof(Box1), 4500, 25)]
    [InlineData(typeof(Boss02), 5000, 50)]
    [InlineData(typeof(BOSS03), 5500, 75)]
    public void El_jefe_muere_guarda_el_nivel_y_se_hunde(Type tipo, int vida, int nivel)
    {
        Escena escena = Juego();
        escena.nave.transform.position = new Vector3(-8, -4, 0);
        // Escena.Jefe takes a fan prefab for the boss; the ship was already moved to the corner,
        // away from the boss's shots.
        GameObject jefe = Crear(Escena.Jefe(tipo, Escena.Abanico<DisparoAbanico3>()), 0, 3);
        int disparos = 0;
        // One shot per frame until the first addContinues notification, which marks the boss's
        // death.
        for (; disparos < 200 && oyente.Datos("addContinues").Count == 0; disparos++)
        {
            Disparo("Bala", jefe.transform.position.x, jefe.transform.position.y);
            Host.Frame();
        }
        Assert.Equal(vida / 50, disparos);
        // The death leaves ControladorJuego.continues at 12.
        Assert.Equal(12, escena.juego.GetComponent<ControladorJuego>().continues);
        Assert.Equal(new Vector2(0, -1), jefe.GetComponent<Rigidbody2D>().velocity);
        Assert.False(jefe.GetComponent<SWS.splineMove>().tween.IsPlaying());
        Assert.False(jefe.GetComponent<PolygonCollider2D>().enabled);
        // Every public field whose name starts with "disparo" is read from the boss script and
        // cast to GameObject; each of them must be inactive.
        Assert.True(tipo.GetFields().Where(c => c.Name.StartsWith("disparo")).All(c => !((GameObject)c.GetValue(Script(jefe, tipo))).activeSelf));
        // At least 10 active objects named Explosion01.
        Assert.True(Host.ActiveObjects.Count(o => o.name == "Explosion01") >= 10);
        // 12 s (720 frames) later the sinking boss must be inactive.
        Segundos(12);
        Assert.False(jefe.activeSelf);
        // Host.Reset and a new Juego() keep the test's save folder. The level read by the new
        // start can only come from what was saved when the boss died.
        Host.Reset();
        Juego();
        Assert.Equal((nivel, nivel), (EstadoJuego.estadoJuego.nivelInicio, EstadoJuego.estadoJuego.nivelActual));
    }

    [Fact]
    public void Las_armas_de_los_jefes_disparan_y_su_escudo_para_los_disparos()
    {
        Escena escena = Juego();
        // Both stay where they are, Box1 to the left.
        GameObject box1 = Escena.Jefe(typeof(Box1), null);
        // Turning off onStart on the spline mover keeps each boss at the spot where it was
        // created.
        box1.GetComponent<SWS.splineMove>().onStart = false;
        Box1 armas = Crear(box1, -5, 3).GetComponent<Box1>();
        GameObject boss02 = Escena.Jefe(typeof(Boss02), Escena.Abanico<DisparoAbanico3>());
        boss02.GetComponent<SWS.splineMove>().onStart = false;
        Crear(boss02, 0, 3);
        // 6.1 s is 366 frames.
        Segundos(6.1f);
        // Records the x of two of Box1's guns. The timed gun must have fired by now, and the aimed
        // one must not have fired while the ship was not below it.
        float temporizada = armas.disparo01.transform.position.x, apuntada = armas.disparo02.transform.position.x;
        GameObject[] balas = GameObject.FindGameObjectsWithTag("BalaEnemigo");
        Assert.Contains(balas, b => b.transform.position.x == temporizada);
        Assert.DoesNotContain(balas, b => b.transform.position.x == apuntada);
        // Exactly two shots sit at an x of exactly plus or minus 0.37, compared as floats.
        Assert.Equal(2, balas.Count(b => Math.Abs(b.transform.position.x) == 0.37f));
        Assert.True(Cuantos("BalaAbanico") >= 3);
        // Once the ship stands under the aimed gun, a shot appears at its x within one frame.
        escena.nave.transform.position = new Vector3(apuntada, -4, 0);
        Host.Frame();
        Assert.Contains(GameObject.FindGameObjectsWithTag("BalaEnemigo"), b => b.transform.position.x == apuntada);

        // Exactly one active ColliderBoss02 must exist. One frame after shots of all three player
        // tags are placed on it, none of them is left.
        Vector3 escudo = Host.ActiveObjects.Single(o => o.name == "ColliderBoss02").transform.position;
        Disparo("Bala", escudo.x, escudo.y);
        Disparo("Bala2", escudo.x, escudo.y);
        Disparo("misil", escudo.x, escudo.y);
        Host.Frame();
        Assert.Equal(0, Cuantos("Bala") + Cuantos("Bala2") + Cuantos("misil"));
    }

    [Fact]
    public void Los_meteoritos_dan_la_vuelta_se_parten_y_protegen_al_ene01meteo()
    {
        Escena escena = Juego();
        // The ship is moved to the corner, out of the way of the test's shots.
        escena.nave.transform.position = new Vector3(-8, -4, 0);
        GameObject meteo = Enemigo(typeof(Ene01Meteo), 0, 3);
        GameObject halo = Crear(Escena.HaloEne01Meteo(meteo), 0, 3);
        GameObject meteorito = Crear(Escena.Meteorito03Prefab(), 9, 0);
        // Starting at x 9 with velocidadX 4, it moves only 0.8 in 0.2 s (12 frames). Reaching x <
        // -8 therefore requires a wrap to the other side.
        meteorito.GetComponent<Meteorito03>().velocidadX = 4;
        // One still below the bottom edge comes back just inside the top one, and stays there.
        Meteorito03 abajo = Crear(Escena.Meteorito03Prefab(), 0, -5.4f).GetComponent<Meteorito03>();
        abajo.velocidadX = abajo.velocidadY = 0;
        Segundos(0.2f);
        Assert.True(meteorito.transform.position.x < -8);
        // With both speeds 0, the one placed at y -5.4 must be at y 5.3 and stay there.
        Assert.Equal(5.3f, abajo.transform.position.y, 4);
        UnityEngine.Object.Destroy(abajo.gameObject);

        Disparo("Bala", 0, 3);
        Host.Frame();
        // While the halo is active, a hit on Ene01Meteo leaves vida at 700 and posts exactly one
        // HayBala.
        Assert.Equal((700, 1), (meteo.GetComponent<Ene01Meteo>().vida, oyente.Datos("HayBala").Count));

        // The splitting meteor is held in place with velocidadY 0.
        Crear(Escena.Meteo02Prefab(), 4, -1).GetComponent<Meteo02NoDestruye>().velocidadY = 0;
        Host.Frame();
        GameObject bala = Disparo("Bala", 4, -1.5f);
        // The bullet starts just below it, moving up at 6.
        bala.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
        Host.Frame();
        // One frame later the bullet's vertical velocity is -4.2. Three objects are tagged
        // Meteorito, and the Meteorito03 above is among them, since the loop below destroys it.
        Assert.Equal((-4.2f, 3), (bala.GetComponent<Rigidbody2D>().velocity.y, Cuantos("Meteorito")));

        // The bullet is deactivated so it takes no part in the hits that follow.
        bala.SetActive(false);
        // Shoots whichever Meteorito is found first, at most three times, one frame per shot.
        for (int i = 0; i < 3 && Cuantos("Meteorito") > 0; i++)
        {
            Vector3 objetivo = GameObject.FindWithTag("Meteorito").transform.position;
            Disparo("Bala", objetivo.x, objetivo.y);
            Host.Frame();
        }
        Host.Frame();
        // Each destroyed meteor reports 15 points.
        Assert.Equal(new object[] { 15, 15, 15 }, oyente.Datos("incrementarPuntos"));
        Assert.True(meteorito == null);
        // With the meteors gone the halo is inactive, so a hit now costs Ene01Meteo 50: vida goes
        // from 700 to 650.
        Assert.False(halo.activeSelf);
        Disparo("Bala", 0, 3);
        Host.Frame(2);
        Assert.Equal(650, meteo.GetComponent<Ene01Meteo>().vida);
    }

    [Fact]
    public void GiroEscudo_gira_y_absorbe_y_los_circulares_rodean_su_centro()
    {
        Juego();
        // The centre stands on x = 0, where the inverse circle mirrors the other.
        GameObject centro = new GameObject("Centro");
        centro.transform.position = new Vector3(0, 2, 0);
        // Two orbiters around the same centre; the flag passed to EscudoGiratorio makes the second
        // one the inverse circle.
        GameObject circular = Crear(Escena.EscudoGiratorio(centro.transform, false), 0, 0);
        GameObject inverso = Crear(Escena.EscudoGiratorio(centro.transform, true), 0, 0);
        Segundos(1);
        Vector3 eje = circular.transform.rotation * new Vector3(1, 0, 0);
        // Rotating the x axis and taking atan2 gives the spin angle. A precision of 0 compares
        // whole degrees, so after 1 s the angle must round to 25.
        Assert.Equal(25, Mathf.Atan2(eje.y, eje.x) * Mathf.Rad2Deg, 0);
        // The distance to the centre must equal the MovCircular's radio to 3 decimals.
        Assert.Equal(circular.GetComponent<MovCircular>().radio, (circular.transform.position - centro.transform.position).magnitude, 3);
        // The inverse orbiter's x is the negative of the other's at the same y.
        Assert.Equal((-circular.transform.position.x, circular.transform.position.y), (inverso.transform.position.x, inverso.transform.position.y));

        Vector3 escudo = circular.transform.position;
        Disparo("Bala", escudo.x, escudo.y);
        Disparo("misil", escudo.x, escudo.y);
        Host.Frame();
        // Both kinds of player shot are removed on contact with the spinning shield, and exactly
        // one HayBala is posted.
        Assert.Equal((0, 0, 1), (Cuantos("Bala"), Cuantos("misil"), oyente.Datos("HayBala").Count));
    }

    /// <summary>
    /// Rewrites an enemy script's public float fields by name. Each field whose name starts with
    /// "fireRate" takes ritmo. Each field whose name starts with "velocidad" takes velocidad,
    /// either always when velocidad is 0 or otherwise only where the field is still 0. For example,
    /// (script, 0, 0.2f) stops every speed, while (script, 1, 6) gives only the zero speeds a value
    /// of 1.
    /// </summary>
    static void Inspector(MonoBehaviour script, float velocidad, float ritmo)
    {
        foreach (FieldInfo campo in script.GetType().GetFields().Where(c => c.FieldType == typeof(float)))
        {
            if (campo.Name.StartsWith("fireRate")) campo.SetValue(script, ritmo);
            if (campo.Name.StartsWith("velocidad") && (velocidad == 0 || (float)campo.GetValue(script) == 0)) campo.SetValue(script, velocidad);
        }
    }
}
