/*
 * Makes the camera follow the player and toggles a zoomed-out overview with the Jump button. While
 * puedoMover is true and zoom is off, a player who moves more than RangoVision units from the
 * camera on either axis schedules MoverCamara one second later, and that call moves the camera
 * part of the way toward the player. Zooming out centres the camera at the origin and turns off
 * walking and jumping through myMovement. Zooming back in turns both on again and snaps the camera
 * to the player.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    [Header("Seguir Personaje")]
    [SerializeField]
    private Transform PlayerTransform;
    [SerializeField]
    private float velocidadCamara = 3f;
    [SerializeField]
    private float RangoVision = 10f;
    [Header("Zoom")]
    [HideInInspector]
    public bool ZoomActivado = false;
    [SerializeField]
    [Range(6f, 30f)]
    private float CantidadZoom = 20f;

    public PlayerMovement myMovement;

    private float ZoomNormal = 5f;
    /// <summary>
    /// GameManager sets this to false for the ending, which stops both following and the zoom
    /// toggle.
    /// </summary>
    public bool puedoMover = true;
    

    private void Update()
    {
        if (puedoMover)
        {
            VerificarZoom();
        }
        if (!ZoomActivado)
        {
            if(puedoMover)
            VerificarCamara();
        }
    }

    private void VerificarCamara()
    {
        Vector2 PlayerPosition = PlayerTransform.position;
        Vector2 CameraPosition = this.transform.position;
        bool Invocando = false;

        // Each frame spent out of range schedules another delayed call, so a separate step runs
        // one second after each such frame.
        if(PlayerPosition.x > CameraPosition.x + RangoVision || PlayerPosition.x < CameraPosition.x - RangoVision)
        {
            if (!Invocando)
            {
                Invoke("MoverCamara", 1f);
                Invocando = true;
            }
        }

        if (PlayerPosition.y > CameraPosition.y + RangoVision || PlayerPosition.y < CameraPosition.y - RangoVision)
        {
            if (!Invocando)
            {
                Invoke("MoverCamara", 1f);
                Invocando = true;
            }
        }
    }

    private void MoverCamara()
    {
        // Each call covers only velocidadCamara times deltaTime of the gap. With 3 and a 0.016 s
        // frame that is about 5%. Within 0.3 units the camera snaps exactly onto the player.
        transform.position = Vector3.Lerp(transform.position, new Vector3(PlayerTransform.position.x, PlayerTransform.position.y, transform.position.z), velocidadCamara * Time.deltaTime);
        if(Vector2.Distance(transform.position, PlayerTransform.position)<0.3f)
        {
            transform.position = new Vector3(PlayerTransform.position.x, PlayerTransform.position.y, transform.position.z);
        }



    }
    private void VerificarZoom()
    {
        if (Input.GetButtonDown("Jump"))
        {
            if (!ZoomActivado)
            {
                Zoom(true);
                ZoomActivado = true;
            }
            else
            {
                Zoom(false);
                ZoomActivado = false;
            }
        }
    }
    private void Zoom(bool activar)
    {
        if (activar)
        {
            Camera.main.orthographicSize = CantidadZoom;
            // The overview is centred on the world origin, and z is kept so the camera stays in
            // front of the scene.
            this.transform.position = new Vector3(0f, 0f, transform.position.z);
            myMovement.PuedeMoverse = false;
            myMovement.PuedeSaltar = false;

        }
        else
        {
            Camera.main.orthographicSize = ZoomNormal;
            this.transform.position = new Vector3(PlayerTransform.position.x, PlayerTransform.position.y, transform.position.z);
            myMovement.PuedeMoverse = true;
            myMovement.PuedeSaltar = true;


        }
    }
}
