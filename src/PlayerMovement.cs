/*
 * Moves the player with the Horizontal and Vertical axes and starts a jump on Fire1. PuedeMoverse
 * and PuedeSaltar gate these, and CameraMovement and GameManager switch them. Moving sets
 * direction flags for the Animator and flips the sprite when going left. A jump turns movement off
 * until ActivarMovimiento turns walking and jumping back on.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    [SerializeField]
    private float velocidadMovimiento;
    /// <summary>
    /// Both start false, so the player cannot act until another class or ActivarMovimiento sets
    /// them.
    /// </summary>
    public bool PuedeMoverse = false;
    public bool PuedeSaltar = false;

    private SpriteRenderer myRenderer;
    private Animator myAnimator;


    private bool Walking;
    private bool Jumping;
   

    private bool Up;
    private bool Down;
    private bool Side;

    void Start()
    {
        myRenderer = GetComponent<SpriteRenderer>();
        myAnimator = GetComponent<Animator>();
    }

    void Update()
    {
        if (PuedeMoverse)
            Movimiento();
        if(PuedeSaltar)
        Saltar();
        
    }

    private void Movimiento()
    {

        // Scaling by deltaTime makes velocidadMovimiento the speed in units per second at full
        // axis input.
        float HorizontalMove = Input.GetAxis("Horizontal") * velocidadMovimiento * Time.deltaTime;
        float VerticalMove = Input.GetAxis("Vertical") * velocidadMovimiento * Time.deltaTime;
        // Sets the position directly rather than through physics, and assigning a Vector2 sets z
        // to 0.
        Vector2 Movimiento = new Vector2(transform.position.x + HorizontalMove, transform.position.y + VerticalMove);
        transform.position = Movimiento;
        // Horizontal input wins, so diagonal movement shows the side animation. When idle, Up,
        // Down and Side keep their last values, so the idle pose faces the last direction.
        if (HorizontalMove > 0)
        {
            myRenderer.flipX = false;
            Side = true;
            Up = false;
            Down = false;
            Walking = true;
        }
        else if (HorizontalMove < 0)
        {
            myRenderer.flipX = true;
            Side = true;
            Up = false;
            Down = false;
            Walking = true;

        }else if ( VerticalMove > 0)
        {
            Up = true;
            Down = false;
            Side = false;
            Walking = true;

        }else if ( VerticalMove < 0)
        {
            Down = true;
            Up = false;
            Side = false;
            Walking = true;

        }else if ( HorizontalMove == 0 && VerticalMove == 0)
        {
            Walking = false;

        }
        // The walking clip is played while the player walks, which restarts it on every walking frame.
        if (Walking)
        {
            AudioManager.instance.PlayClip("Walking", "Effects1");
        }

        myAnimator.SetBool("Walk", Walking);
        myAnimator.SetBool("Up", Up);
        myAnimator.SetBool("Down", Down);
        myAnimator.SetBool("Side", Side);

    }
    private void Saltar()
    {
        // Bloque, BloqueTutorial, Nota and the rotate buttons also read Fire1, so pressing it
        // there also jumps whenever PuedeSaltar is true.
        if(Input.GetButtonDown("Fire1"))
        {
            // Movement stays off after a jump until the jump animation's event calls
            // ActivarMovimiento.
            PuedeMoverse = false;
            myAnimator.SetTrigger("Jump");
            AudioManager.instance.PlayClip("Jump", "Effects1");
            Debug.Log("Estoy Saltando");

        }

    }

    /// <summary>
    /// Also re-enables jumping, not only walking.
    /// </summary>
    private void ActivarMovimiento()
    {
        PuedeMoverse = true;
        PuedeSaltar = true;
    }

    
    

}
