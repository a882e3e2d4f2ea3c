/*
 * A block that cycles through its sprites on a timer. When the player is inside its trigger and
 * presses Fire1 while the first sprite is showing, the block stops cycling, sets activado and asks
 * the parent GiroTiles to check whether every block is now active.
 */
using UnityEngine;

public class Bloque : MonoBehaviour
{
    [SerializeField]
    private Sprite[] sprites;
    private float currentTime;

    /// <summary>
    /// Index of the next sprite to show, so a value of 1 means sprites[0] is the one on screen.
    /// </summary>
    private int contador;
    private SpriteRenderer myRenderer;
    /// <summary>
    /// Seconds between sprite changes.
    /// </summary>
    private float velocidad = 0.5f;
    private bool enElBloque = false;
    private bool cambiando = true;
    [HideInInspector]
    public bool activado = false;
    private void Start()
    {
        currentTime = 0f;
        contador = 0;
        myRenderer = GetComponent<SpriteRenderer>();
        
    }

    private void Update()
    {
        if (cambiando)
        {
            CambiarSprites();
        }
        
        if(enElBloque)
        {
            if(Input.GetButtonDown("Fire1"))
            {
                
                // Presses at any other moment do nothing, so the player must time the press to the
                // first sprite.
                if(contador == 1)
                {
                    cambiando = false;
                    activado = true;
                    
                    GetComponentInParent<GiroTiles>().Verificar();

                }
                
                


            }
        }
            
        
    }

    private void CambiarSprites()
    {
        currentTime += Time.deltaTime;
        // Example with three sprites: contador goes 0, 1, 2 while showing sprites 0, 1, 2 and
        // reaches 3. The next tick only resets it to 0 without changing the sprite, so the last
        // sprite stays up for two intervals.
        if(currentTime > velocidad)
        {
            if (contador < sprites.Length)
            {
                myRenderer.sprite = sprites[contador];
                contador++;
            }
            else
            {
                contador = 0;
            }
            currentTime = 0f;
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player"))
        {
            enElBloque = true;
        }
    }
    /// <summary>
    /// Any collider leaving clears the flag, not only the player.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        enElBloque = false;
    }

}
