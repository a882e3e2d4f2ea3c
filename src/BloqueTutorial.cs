/*
 * A tutorial block that, when the player presses Fire1 inside its trigger, sets activado, tints
 * mySprite red and asks the parent Tutorial to check all of its blocks.
 */
using UnityEngine;

public class BloqueTutorial : MonoBehaviour
{
    [HideInInspector]
    public bool activado = false;
    public SpriteRenderer mySprite;

    private bool enElBloque = false;

    private void Update()
    {
        if(enElBloque)
        {
            if(Input.GetButtonDown("Fire1"))
            {
                activado = true;
                Debug.Log("Activado");
                GetComponentInParent<Tutorial>().verificar();
                // Clearing the flag ignores further presses until OnTriggerStay2D reports the
                // player again.
                enElBloque = false;
                mySprite.color = Color.red;
            }
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.tag.Equals("Player"))
        {
            Debug.Log("En trigger");
            enElBloque = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        enElBloque = false;
    }
}
