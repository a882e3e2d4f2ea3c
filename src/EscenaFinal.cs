/*
 * In the final scene, the first Fire1 press plays the VideoPlayer on the object named "Main
 * Camera" and, 25 seconds later, loads scene index 0. ReproducirVideo plays the same video without
 * scheduling that reload.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.SceneManagement;

public class EscenaFinal : MonoBehaviour
{
    private Animator animator;
    public Image botonRenderer;
    public bool bandera;
    void Start()
    {
        // Needs a scene object named ControladorApagarPantalla, or GetComponent is called on null
        // and throws.
        animator = GameObject.Find("ControladorApagarPantalla").GetComponent<Animator>();
        bandera = true;


    }


    void Update()
    {
        if (bandera)
            if (Input.GetButtonDown("Fire1"))
            {
                // Cleared first so only the first press starts the video and the reload.
                bandera = false;
                GameObject camera = GameObject.Find("Main Camera");
                VideoPlayer video = camera.GetComponent<VideoPlayer>();
                video.Play();
                Invoke("Reinicio", 25f);

            }
    }
    void Reinicio()
    {
        SceneManager.LoadScene(0);
    }
    public void ReproducirVideo()
    {
        GameObject camera = GameObject.Find("Main Camera");
        VideoPlayer video = camera.GetComponent<VideoPlayer>();
        video.Play();
    }
}
