/*
 * Builds the game's two scenes in code: Registrar maps build index 0 to Mundo and 1 to Final, and
 * the engine runs the matching builder when a LoadScene takes effect at the end of a frame. Mundo
 * creates the player, camera, audio, game manager and four mini-game quadrants. It wires
 * references through public fields or, for private serialized ones, through Asignar's reflection.
 * Every object goes through Crear, and Cuadrante lays out one quadrant and hands back its disabled
 * game object for the caller to fill.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// The game's two scenes, built out of the scripts in src/ as the engine's scene files would build them.
/// Quadrant n holds its zone at (6, 4) and its game at (12, 8), signs as the quadrant's.
/// </summary>
public static class Escenas
{
    /// <summary>
    /// Set only by Final and read by the host's c command; once another scene loads, the held
    /// object is destroyed and compares equal to null through Object's overloaded ==.
    /// </summary>
    public static EscenaFinal final;

    /// <summary>
    /// Must run before the first LoadScene: the engine looks the index up in builders when the load
    /// takes effect, and an index with no builder throws there.
    /// </summary>
    public static void Registrar()
    {
        SceneManager.builders[0] = Mundo;
        SceneManager.builders[1] = Final;
    }

    public static void Mundo()
    {
        GameObject jugador = Crear("Player", null, 0, 0, 0.5f);
        jugador.tag = "Player";
        jugador.AddComponent<SpriteRenderer>();
        // Setting the Jump trigger schedules ActivarMovimiento for every script on the player 0.5
        // s later, as an event in the jump clip would; the tests expect input to have no effect
        // for that half second.
        jugador.AddComponent<Animator>().AddEvent("Jump", "ActivarMovimiento", 0.5f);
        PlayerMovement movimiento = jugador.AddComponent<PlayerMovement>();
        // At 5 units a second, 12 frames of 1/60 s with full input cover 1 unit, which the tests
        // check.
        Asignar(movimiento, "velocidadMovimiento", 5f);
        movimiento.PuedeMoverse = true;
        movimiento.PuedeSaltar = true;

        GameObject camara = Crear("Main Camera", null, 0, 0);
        // As in a 2D scene, the camera stands 10 units in front of the sprites at depth 0.
        camara.transform.position = new Vector3(0f, 0f, -10f);
        camara.tag = "MainCamera";
        Camera camera = camara.AddComponent<Camera>();
        CameraMovement seguir = camara.AddComponent<CameraMovement>();
        Asignar(seguir, "PlayerTransform", jugador.transform);
        seguir.myMovement = movimiento;

        GameObject audio = Crear("AudioManager", null, 0, 0);
        AudioManager sonidos = audio.AddComponent<AudioManager>();
        // Order matters: sources[0] carries the music and is handed to the game manager below,
        // while sounds reach the other two through their object names.
        sonidos.sources = new[] { "AudioManager", "Effects1", "Effects2" }
            .Select(fuente => Crear(fuente, audio.transform, 0, 0).AddComponent<AudioSource>()).ToArray();
        sonidos.sounds = new[] { "8bitsSong", "Walking", "Jump", "Complete" }
            .Select(nombre => new Sound { Nombre = nombre, Clip = new AudioClip { name = nombre }, Volumen = 1f, Loop = nombre == "8bitsSong" }).ToArray();

        GameManager manager = Crear("GameManager", null, 0, 0).AddComponent<GameManager>();
        manager.CaminoTutorial = Crear("CaminoTutorial", null, 3, -2);
        manager.mainCamera = camera;
        manager.myPlayerMovement = movimiento;
        manager.fondoNegro = Crear("FondoNegro", null, 0, 0).AddComponent<Animator>();
        manager.audioSource1 = sonidos.sources[0].gameObject;

        // Quadrant 1: tile n starts on space 2, 3, 1, 4 (layout 3,1,2,4), the buttons below.
        GameObject giro = Cuadrante(manager, 1, "GiroBotones");
        Vector2[] espacios = { new(11, 9), new(13, 9), new(11, 7), new(13, 7) };
        GiroBotones puzzle = giro.AddComponent<GiroBotones>();
        Asignar(puzzle, "Espacios", espacios.Select((e, i) => Crear("Espacio" + (i + 1), giro.transform, e.x, e.y).transform).ToArray());
        // Each tile's index in this array is its own number and the value is the zero-based space
        // it starts on; the tests treat the puzzle as solved when every Tile n sits on Espacio n.
        Asignar(puzzle, "Tiles", new[] { 1, 2, 0, 3 }.Select((e, i) => Crear("Tile" + (i + 1), giro.transform, espacios[e].x, espacios[e].y).transform).ToArray());
        Crear("BotonGiraDos", giro.transform, 11, 5, 0.5f).AddComponent<BotonGiraDos>();
        Crear("BotonGiraTres", giro.transform, 13, 5, 0.5f).AddComponent<BotonGiraTres>();

        // Quadrant 2: three buttons on y = 2 and a line whose notes stand 2, 4 and 6 above them.
        GameObject guitarra = Cuadrante(manager, 2, "GuitarHero");
        // Notes are children of this line, so moving the line carries all three; the positions
        // given below are world ones, turned into offsets from the line by Transform's setter.
        GameObject linea = Crear("Codigo", guitarra.transform, -12, 2);
        linea.AddComponent<Codigo>();
        GameObject[] botones = new GameObject[3], notas = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            botones[i] = Crear("Boton" + (i + 1), guitarra.transform, -14 + 2 * i, 2, 0.1f);
            Asignar(botones[i].AddComponent<Boton>(), "Codigo", linea);
            notas[i] = Crear("Nota" + (i + 1), linea.transform, -14 + 2 * i, 4 + 2 * i, 0.1f);
            notas[i].tag = "Nota";
            notas[i].AddComponent<Nota>().boton = botones[i].transform;
        }
        GuitarHero juegoRitmo = guitarra.AddComponent<GuitarHero>();
        Asignar(juegoRitmo, "notas", notas);
        Asignar(juegoRitmo, "botones", botones);

        // Quadrant 3: three blocks in a row, each cycling three sprites.
        GameObject tiles = Cuadrante(manager, 3, "GiroTiles");
        Sprite[] dibujos = { new Sprite { name = "Verde" }, new Sprite { name = "Amarillo" }, new Sprite { name = "Rojo" } };
        Asignar(tiles.AddComponent<GiroTiles>(), "Bloques", Enumerable.Range(0, 3).Select(i =>
        {
            GameObject bloque = Crear("Bloque" + (i + 1), tiles.transform, -14 + 2 * i, -8, 0.5f);
            bloque.AddComponent<SpriteRenderer>();
            Bloque script = bloque.AddComponent<Bloque>();
            Asignar(script, "sprites", dibujos);
            return script;
        }).ToArray());

        // Quadrant 4: the tutorial's three blocks in a row.
        GameObject tutorial = Cuadrante(manager, 4, "Tutorial");
        Asignar(tutorial.AddComponent<Tutorial>(), "bloques", Enumerable.Range(0, 3).Select(i =>
        {
            BloqueTutorial bloque = Crear("BloqueTutorial" + (i + 1), tutorial.transform, 10 + 2 * i, -8, 0.5f).AddComponent<BloqueTutorial>();
            bloque.mySprite = bloque.gameObject.AddComponent<SpriteRenderer>();
            return bloque;
        }).ToArray());
    }

    public static void Final()
    {
        GameObject camara = new GameObject("Main Camera") { tag = "MainCamera" };
        camara.AddComponent<Camera>();
        camara.AddComponent<VideoPlayer>();
        new GameObject("ControladorApagarPantalla").AddComponent<Animator>();
        final = new GameObject("EscenaFinal").AddComponent<EscenaFinal>();
        final.botonRenderer = new GameObject("BotonVideo").AddComponent<Image>();
    }

    /// <summary>Quadrant n with its vanish animator, its zone and its game, which is off until the player enters the zone.</summary>
    private static GameObject Cuadrante(GameManager manager, int n, string juego)
    {
        // Signs per quadrant: 1 is (+,+), 2 (−,+), 3 (−,−), 4 (+,−). For n = 3, x = y = −1, so the
        // quadrant sits at (−12, −8) and its zone at (−6, −4), where the tests walk the player in.
        int x = n == 1 || n == 4 ? 1 : -1, y = n <= 2 ? 1 : -1;
        GameObject cuadrante = Crear("Cuadrante" + n, null, 12 * x, 8 * y);
        Asignar(manager, "vanish" + n, cuadrante.AddComponent<Animator>());
        // Radius 1 plus the player's 0.5: the zone overlaps the player once their centres are
        // under 1.5 apart.
        ZonaJuegos zona = Crear("Zona" + n, cuadrante.transform, 6 * x, 4 * y, 1f).AddComponent<ZonaJuegos>();
        zona.Juego = Crear(juego, cuadrante.transform, 12 * x, 8 * y);
        // The engine skips scripts and colliders of objects not active in hierarchy, so nothing
        // inside the game runs or collides until the zone switches it on.
        zona.Juego.SetActive(false);
        return zona.Juego;
    }

    /// <summary>
    /// Parent is set before position, so x and y are world coordinates; a radius of zero, the
    /// default, adds no collider.
    /// </summary>
    private static GameObject Crear(string nombre, Transform padre, float x, float y, float radio = 0f)
    {
        GameObject objeto = new GameObject(nombre);
        objeto.transform.parent = padre;
        objeto.transform.position = new Vector2(x, y);
        if (radio > 0f) objeto.AddComponent<Collider2D>().radius = radio;
        return objeto;
    }

    /// <summary>Sets a serialized field, private ones too, as the engine's scene loader does.</summary>
    private static void Asignar(object script, string campo, object valor) =>
        script.GetType().GetField(campo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, valor);
}
