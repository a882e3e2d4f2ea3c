/*
 * Activates Juego when a collider tagged "Player" enters this trigger; nothing here deactivates
 * it.
 */
using UnityEngine;

public class ZonaJuegos : MonoBehaviour
{
    public GameObject Juego;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag.Equals("Player"))
        {
            Juego.SetActive(true);
        }
    }


}
