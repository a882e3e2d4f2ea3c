/*
 * Coordinates one scene: a single instance is reachable through GetInstancia. Each finished
 * minigame calls IncrementarContador. Once more than three calls have been made, the camera is
 * frozen and a timed chain runs. After 5 s AlejarCamara silences audioSource1, stops the player
 * and zooms out to the origin. After 2 s more AnimacionFondo sets the "Final" bool on fondoNegro,
 * and after 3 s more CambiarEscena loads scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class GameManager : MonoBehaviour
{
    private static GameManager instancia;
    private int ContadorJuegos = 0;

    public GameObject CaminoTutorial;
    public Animator vanish1;
    public Animator vanish2;
    public Animator vanish3;
    public Animator vanish4;
    public Camera mainCamera;
    public PlayerMovement myPlayerMovement;
    public Animator fondoNegro;
    public GameObject audioSource1;

    public static GameManager GetInstancia()
    {
        return instancia;
    }

    private void Awake()
    {
        if (instancia == null)
        {
            instancia = this;
        }

        // A later GameManager destroys its own GameObject, leaving the first one as instancia.
        if (instancia != this)
        {
            Destroy(gameObject);
        }

    }

    private void Start()
    {
        // Relies on AudioManager.instance having been set in an Awake, which runs before any Start
        // in the same scene load.
        AudioManager.instance.PlayClip("8bitsSong", "AudioManager");

        CaminoTutorial.SetActive(true);
    }

    public void IncrementarContador()
    {
        ContadorJuegos++;
        Debug.Log("se incrementa el contador " + ContadorJuegos);

        // The callers are Tutorial, GiroBotones, GuitarHero and GiroTiles. If each finishes once,
        // the fourth call is the first to pass 3 and starts the ending.
        if(ContadorJuegos > 3)
        {
         
            mainCamera.GetComponent<CameraMovement>().puedoMover = false;
            Invoke("AlejarCamara", 5f);
        }

    }

    private void AlejarCamara()
    {
        audioSource1.SetActive(false);
        myPlayerMovement.PuedeMoverse = false;
        myPlayerMovement.PuedeSaltar = false;
        mainCamera.orthographicSize = 25f;
        mainCamera.transform.position = new Vector3(0f, 0f, mainCamera.transform.position.z);
        Invoke("AnimacionFondo", 2f);
    }
    private void AnimacionFondo()
    {
        mainCamera.transform.position = new Vector3(0f, 0f, mainCamera.transform.position.z);
        fondoNegro.SetBool("Final", true);
        Invoke("CambiarEscena", 3f);


    }
    

    public void DesactivarCamino()
    {
        CaminoTutorial.SetActive(false);
    }

    public void CambiarEscena()
    {
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// Values 1 to 4 set the bool of the same name on vanish1 to vanish4, and any other value does
    /// nothing. GiroBotones passes 1, GuitarHero 2, GiroTiles 3 and Tutorial 4.
    /// </summary>
    public void ActivarAnimacionesVanish(int cuadrante)
    {
        if(cuadrante == 1)
        {
            vanish1.SetBool("vanish1", true);
        }
        else if( cuadrante == 2)
        {
            vanish2.SetBool("vanish2", true);
        }
        else if( cuadrante == 3)
        {
            vanish3.SetBool("vanish3", true);
        }
        else if( cuadrante == 4)
        {
            vanish4.SetBool("vanish4", true);
        }
    }

}
