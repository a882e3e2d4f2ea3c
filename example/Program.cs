/*
 * Drives the engine from standard input: each command sets one frame's input and then advances one
 * 1/60 s frame, since Input is cleared at every frame's end; a query or unknown command runs no
 * frame and ends any repeat.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the engine's part: loads scene 0, then runs one frame of 1/60 s for each typed command,
/// "d 120" repeating it 120 times, until the input ends.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Escenas.Registrar();
        SceneManager.LoadScene(0);
        // This frame only makes the load take effect; the scene is built at its end, so the
        // scripts' Awake and Start run in the first command's frame.
        Engine.Frame(0f);
        string linea;
        while ((linea = Console.ReadLine()) != null)
        {
            string[] partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (partes.Length == 0) continue;
            // A count that is not a number gives 1; zero or a negative count runs nothing.
            int veces = partes.Length > 1 && int.TryParse(partes[1], out int n) ? n : 1;
            // Stops early once Ejecutar returns false, so "? 5" prints once.
            for (int i = 0; i < veces && Ejecutar(partes[0]); i++) { }
        }
    }

    private static bool Ejecutar(string comando)
    {
        switch (comando)
        {
            case "d": Input.Hold("Horizontal", 1f); break;
            case "a": Input.Hold("Horizontal", -1f); break;
            case "w": Input.Hold("Vertical", 1f); break;
            case "s": Input.Hold("Vertical", -1f); break;
            case "f": Input.Press("Fire1"); break;
            case "j": Input.Press("Jump"); break;
            case ".": break;
            case "c":
                if (Escenas.final != null) Escenas.final.ReproducirVideo();
                else Console.WriteLine("no ending button in this scene");
                break;
            case "?":
                GameObject jugador = GameObject.Find("Player");
                Camera camara = Camera.main;
                Console.WriteLine($"player {(jugador != null ? Texto(jugador.transform.position) : "-")}, camera "
                    + (camara != null ? $"{Texto(camara.transform.position)} depth {camara.transform.position.z} size {camara.orthographicSize}" : "-") + $", scene {SceneManager.loaded}");
                return false;
            default:
                Console.WriteLine($"unknown command {comando}: d a w s f j . c ?");
                return false;
        }
        Engine.Frame(1f / 60f);
        return true;
    }

    private static string Texto(Vector2 v) => $"({v.x:0.00}, {v.y:0.00})";
}
