/*
 * A button that, on a Fire1 press while the player is in its trigger, sets BotonGiraDos on the
 * parent GiroBotones. GiroBotones performs the swap on its next Update.
 */
using UnityEngine;

public class BotonGiraDos : MonoBehaviour
{
    private bool accionEjecutada = false;

    private void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            if (accionEjecutada)
            {
                GetComponentInParent<GiroBotones>().BotonGiraDos = true;
                // Cleared after use, so one press sets the parent flag only once until the next
                // trigger-stay call.
                accionEjecutada = false;
            }
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player"))
        {
            accionEjecutada = true;
        }

    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        accionEjecutada = false;
    }
}
