/*
 * Plays the program's scenes under xUnit, which makes a new instance per test, so the constructor
 * rebuilds a fresh world each time. Assertions mostly read the engine's printed lines captured in
 * Salida. Helpers feed input for single 1/60 s frames, teleport the player and wait on conditions,
 * and Completado checks a mini-game's shared finish.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the program's scenes on a fresh engine, as the program does, and reads what the
/// stand-in prints.
/// </summary>
public class JuegoTests
{
    private readonly StringWriter salida = new StringWriter();

    public JuegoTests()
    {
        // Redirected first so even the LoadScene line below is captured; the engine is static, so
        // Reset clears the objects and game time left by the previous test.
        Console.SetOut(salida);
        Engine.Reset();
        Escenas.Registrar();
        SceneManager.LoadScene(0);
        Engine.Frame(0f);
        // Frame(0) only builds the scene at its end; this frame runs the new scripts' Awake, Start
        // and a first Update.
        Frames(1);
    }

    private string Salida => salida.ToString();
    private static Transform Jugador => GameObject.Find("Player").transform;
    private static GameManager Manager => GameManager.GetInstancia();

    private static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Engine.Frame(1f / 60f);
    }

    private static void Pulsar(string boton)
    {
        // Input lasts one frame, because Frame clears it at its end, so a press must come right
        // before the frame that reads it; Mantener sets its axis again each frame for the same
        // reason.
        Input.Press(boton);
        Frames(1);
    }

    private static void Mantener(string eje, float valor, int n)
    {
        for (int i = 0; i < n; i++)
        {
            Input.Hold(eje, valor);
            Frames(1);
        }
    }

    /// <summary>Puts the player there for one frame, as if it had walked in.</summary>
    private static void Llevar(float x, float y)
    {
        // Overlaps are checked after Update in that frame, so trigger messages for the new place
        // arrive in this same frame.
        Jugador.position = new Vector2(x, y);
        Frames(1);
    }

    private static void HastaQue(Func<bool> condicion)
    {
        // The condition is checked before each frame; 3600 frames of 1/60 s is the minute in the
        // message.
        for (int i = 0; !condicion(); i++)
        {
            Assert.True(i < 3600, "waited a minute of game time");
            Frames(1);
        }
    }

    private static T Buscar<T>(string nombre) => GameObject.Find(nombre).GetComponent<T>();

    /// <summary>The completion that each mini-game reports, and its game off 2 s later.</summary>
    private void Completado(int cuadrante, string juego)
    {
        // Every caller completes one game, so the counter reads 1.
        Assert.Contains("se incrementa el contador 1", Salida);
        Assert.Contains($"Animator Cuadrante{cuadrante}: vanish{cuadrante} = True", Salida);
        Assert.Contains("AudioSource Effects2 plays Complete", Salida);
        Assert.NotNull(GameObject.Find(juego));
        // 121 frames is a little over the 2 s after which the game object must be gone.
        Frames(121);
        Assert.Null(GameObject.Find(juego));
    }

    [Fact]
    public void StartTheWorld_KeepsTheFirstAudioManagerOnReload()
    {
        Assert.Equal(0, SceneManager.loaded);
        Assert.Contains("AudioSource AudioManager plays 8bitsSong (loop)", Salida);
        Assert.True(Manager.CaminoTutorial.activeSelf);

        AudioManager primero = AudioManager.instance;
        GameManager viejo = Manager;
        // The first frame builds the new objects, and the second runs their Awake and Start, after
        // which the earlier AudioManager is still the instance.
        SceneManager.LoadScene(0);
        Frames(2);
        Assert.Same(primero, AudioManager.instance);
        // Assert.True with == is used instead of Assert.Null because only Object's overloaded ==
        // treats a destroyed object as null.
        Assert.True(primero != null);
        Assert.True(Manager.audioSource1 == null, "the duplicate AudioManager and its sources are gone");
        Assert.True(viejo == null);
        Assert.True(Manager != null);
    }

    [Fact]
    public void WalkAndJump()
    {
        Animator animator = Buscar<Animator>("Player");
        Frames(5);
        Assert.DoesNotContain("plays Walking", Salida);

        Mantener("Horizontal", -1f, 12);
        Assert.Equal(-1f, Jugador.position.x, 3);
        Assert.True(Buscar<SpriteRenderer>("Player").flipX);
        Assert.True(animator.GetBool("Walk") && animator.GetBool("Side"));
        Assert.Contains("AudioSource Effects1 plays Walking", Salida);
        Mantener("Vertical", 1f, 12);
        Assert.Equal(1f, Jugador.position.y, 3);
        Assert.True(animator.GetBool("Up") && !animator.GetBool("Side"));

        // Fire1 jumps: the next 20 frames of input have no effect, and after 15 more frames (35 in
        // all, about 0.58 s), 12 frames bring x from −1 back to 0.
        Pulsar("Fire1");
        Assert.False(animator.GetBool("Walk"));
        Assert.Contains("Animator Player: Jump", Salida);
        Assert.Contains("AudioSource Effects1 plays Jump", Salida);
        Mantener("Horizontal", 1f, 20);
        Assert.Equal(-1f, Jugador.position.x, 3);
        Frames(15);
        Mantener("Horizontal", 1f, 12);
        Assert.Equal(0f, Jugador.position.x, 3);
    }

    [Fact]
    public void CameraFollowsAfterASecond_AndJumpTogglesTheOverview()
    {
        Transform camara = Camera.main.transform;
        // The camera stays at 0 for 59 frames, just under 1 s, and has moved after 64.
        Llevar(11f, 0f);
        Frames(58);
        Assert.Equal(0f, camara.position.x);
        Frames(5);
        Assert.True(camara.position.x > 0f);

        Llevar(5f, 0f);
        Frames(60);
        // Jump switches to the overview: size 20, centred at 0, still 10 units back, with the
        // player unable to move; a second Jump returns to size 5 over the player.
        Pulsar("Jump");
        Assert.Equal(20f, Camera.main.orthographicSize);
        Assert.Equal(0f, camara.position.x);
        Assert.Equal(-10f, camara.position.z);
        Mantener("Horizontal", 1f, 5);
        Assert.Equal(5f, Jugador.position.x);
        Pulsar("Jump");
        Assert.Equal(5f, Camera.main.orthographicSize);
        Assert.Equal(5f, camara.position.x);
        Assert.Equal(-10f, camara.position.z);
    }

    [Fact]
    public void PlayClipGivesTheSoundToEverySourceOfThatName_AndAnUnknownNameOnlyWarns()
    {
        AudioSource[] fuentes = AudioManager.instance.sources;
        // Renaming the second source gives two sources the name Effects2, so both get the clip and
        // the line prints twice; the Split count minus one is that count.
        fuentes[1].name = "Effects2";
        AudioManager.instance.PlayClip("Complete", "Effects2");
        Assert.All(new[] { fuentes[1], fuentes[2] }, f => Assert.Equal("Complete", f.clip.name));
        Assert.Equal("8bitsSong", fuentes[0].clip.name);
        Assert.Equal(2, Salida.Split("AudioSource Effects2 plays Complete").Length - 1);

        AudioManager.instance.PlayClip("Nada", "Effects2");
        Assert.Contains("Warning: Sonido Nada no encontrado.", Salida);
        Assert.Equal("Complete", fuentes[2].clip.name);
    }

    [Fact]
    public void OnlyThePlayerEnteringAZoneTurnsItsGameOn()
    {
        GameObject juego = Buscar<ZonaJuegos>("Zona1").Juego;
        // An object with a collider that is not the player stands on Zona1's centre without
        // turning the game on.
        GameObject otro = new GameObject("Otro");
        otro.AddComponent<Collider2D>();
        otro.transform.position = new Vector2(6f, 4f);
        Frames(1);
        Assert.False(juego.activeSelf);

        Llevar(6f, 4f);
        Assert.True(juego.activeSelf);
    }

    [Fact]
    public void Tutorial_MarksEachBlockAndCompletesWithAll()
    {
        Llevar(6f, -4f);
        Frames(1);
        Pulsar("Fire1");
        Assert.DoesNotContain("Activado", Salida);

        for (int i = 1; i <= 3; i++)
        {
            Llevar(8f + 2 * i, -8f);
            Pulsar("Fire1");
            Assert.Equal(Color.red, Buscar<BloqueTutorial>("BloqueTutorial" + i).mySprite.color);
        }
        Assert.False(Manager.CaminoTutorial.activeSelf);
        Completado(4, "Tutorial");
    }

    [Fact]
    public void TilePuzzle_SolvedBySwapsAndRotations()
    {
        Llevar(6f, 4f);
        Frames(1);
        Pulsar("Fire1");
        Assert.DoesNotContain("Moviendo", Salida);

        // Five presses of the two turn buttons from the starting layout, the player moved onto
        // each button first; one more frame follows before the tiles are compared with their
        // spaces.
        foreach (string boton in new[] { "Dos", "Tres", "Tres", "Dos", "Tres" })
        {
            Llevar(boton == "Dos" ? 11f : 13f, 5f);
            Pulsar("Fire1");
        }
        Frames(1);
        for (int n = 1; n <= 4; n++)
            Assert.Equal(GameObject.Find("Espacio" + n).transform.position, GameObject.Find("Tile" + n).transform.position);
        Completado(1, "GiroBotones");
    }

    [Fact]
    public void RhythmGame_ThreeHitsComplete_AndAFarNoteIsNoHit()
    {
        Llevar(-6f, 4f);
        Frames(1);
        Pulsar("Fire1");
        Assert.DoesNotContain("Acertaste", Salida);

        for (int i = 1; i <= 3; i++)
        {
            Transform nota = GameObject.Find("Nota" + i).transform, boton = GameObject.Find("Boton" + i).transform;
            HastaQue(() => Vector2.Distance(nota.position, boton.position) < 0.8f);
            Pulsar("Fire1");
            Frames(1);
            Assert.False(nota.gameObject.activeSelf);
        }
        Assert.Contains("Acabaste :D", Salida);
        Assert.DoesNotContain("Rebobinar", Salida);
        Completado(2, "GuitarHero");
    }

    [Fact]
    public void RhythmGame_AMissedNoteRewindsTheLineToItsStart()
    {
        Llevar(-6f, 4f);
        Codigo codigo = Buscar<Codigo>("Codigo");
        HastaQue(() => Salida.Contains("Rebobinar"));
        float visto = Time.time;
        // The Rebobinar flag follows the printed message by about a second; by then the line has
        // fallen below y 1, climbs only 0.05 to 0.25 in the next second, and stops back at its
        // start y 2.
        HastaQue(() => codigo.Rebobinar);
        Assert.Equal(1f, Time.time - visto, 1);
        float abajo = codigo.transform.position.y;
        Assert.True(abajo < 1f);
        Frames(60);
        Assert.InRange(codigo.transform.position.y - abajo, 0.05f, 0.25f);

        HastaQue(() => !codigo.Rebobinar);
        Assert.Equal(2f, codigo.transform.position.y);
    }

    [Fact]
    public void TimedBlocks_LockOnlyOnTheFirstSprite()
    {
        Llevar(-6f, -4f);
        for (int i = 1; i <= 3; i++)
        {
            Llevar(-16f + 2 * i, -8f);
            Bloque bloque = Buscar<Bloque>("Bloque" + i);
            SpriteRenderer dibujo = bloque.GetComponent<SpriteRenderer>();
            HastaQue(() => dibujo.sprite?.name == "Amarillo");
            Pulsar("Fire1");
            Assert.False(bloque.activado);
            HastaQue(() => dibujo.sprite.name == "Verde");
            Pulsar("Fire1");
            Assert.True(bloque.activado);
        }
        Completado(3, "GiroTiles");
    }

    [Fact]
    public void TheFourthCompletionRunsTheEnding()
    {
        // Three completions do not start the ending; the fourth does, and a Jump during it leaves
        // the camera size at 5.
        for (int i = 0; i < 3; i++) Manager.IncrementarContador();
        Assert.DoesNotContain("LoadScene 1", Salida);
        Manager.IncrementarContador();
        Pulsar("Jump");
        Assert.Equal(5f, Camera.main.orthographicSize);

        // Counting from the fourth completion: after 306 frames the music and movement are off and
        // the camera is at size 25; after 431 the fade is set; after 611 scene 1 is loaded.
        Frames(305);
        Assert.False(Manager.audioSource1.activeSelf);
        Assert.False(Manager.myPlayerMovement.PuedeMoverse);
        Assert.Equal(25f, Camera.main.orthographicSize);
        Assert.Equal(0f, Camera.main.transform.position.x);
        Assert.Equal(-10f, Camera.main.transform.position.z);
        Frames(125);
        Assert.Contains("Animator FondoNegro: Final = True", Salida);
        Assert.DoesNotContain("LoadScene 1", Salida);
        Frames(180);
        Assert.Equal(1, SceneManager.loaded);
    }

    [Fact]
    public void FinalScene_PlaysTheVideoOnceAndRestarts()
    {
        SceneManager.LoadScene(1);
        Frames(2);
        Escenas.final.ReproducirVideo();
        Assert.Contains("VideoPlayer Main Camera plays", Salida);

        Pulsar("Fire1");
        Pulsar("Fire1");
        // A length of 3 means two prints: the direct call and only one more across both presses.
        Assert.Equal(3, Salida.Split("VideoPlayer Main Camera plays").Length);
        Frames(25 * 60 - 10);
        Assert.Equal(1, SceneManager.loaded);
        Frames(12);
        Assert.Equal(0, SceneManager.loaded);
    }

    [Fact]
    public void DisappearEffect_HidesElementsOnlyWhileReady()
    {
        DissapearFX efecto = new GameObject("Efecto").AddComponent<DissapearFX>();
        efecto.Array = new[] { new GameObject("A").transform, new GameObject("B").transform, new GameObject("C").transform };
        // Nothing is hidden while IsReady is false; once it is set, one element is hidden in the
        // first frame and all of them within 200 more.
        Frames(30);
        Assert.All(efecto.Array, t => Assert.True(t.gameObject.activeSelf));

        efecto.IsReady = true;
        Frames(1);
        Assert.Single(efecto.Array, t => !t.gameObject.activeSelf);
        Frames(200);
        Assert.All(efecto.Array, t => Assert.False(t.gameObject.activeSelf));
    }
}
