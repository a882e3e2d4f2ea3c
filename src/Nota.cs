/*
 * A note that, when Fire1 is pressed while it is within 0.8 units of boton, tells the GuitarHero
 * component to count one hit.
 */
using UnityEngine;

public class Nota : MonoBehaviour
{
    public Transform boton;
    private bool activada = false;
   
    void Update()
    {
        VerificarNota();
    }

    private void VerificarNota()
    {
        if(Vector2.Distance(transform.position, boton.position) < 0.8f)
        {
            if (Input.GetButtonDown("Fire1"))
            {
                Debug.Log("Acertaste");
                // Finds the object named "GuitarHero" on every hit. Setting a flag means several
                // hits in one frame count only once.
                GameObject.Find("GuitarHero").GetComponent<GuitarHero>().NotaPresionada = true;
                
                
            }
        }
    }
}
