/*
 * When a collider tagged "Nota" enters this trigger, waits one second and then sets Rebobinar on
 * the Codigo object, which starts moving it back up.
 */
using UnityEngine;


public class Boton : MonoBehaviour
{
    [SerializeField]
    private GameObject Codigo;
    

    private void OnTriggerEnter2D(Collider2D collision)
    {
        bool Invocado = false;
        if(collision.tag.Equals("Nota"))
        {
            if(!Invocado)
            {
                Invocado = true;
                // Invoke finds the method by its string name, so the string must change if
                // RegresarCodigo is renamed.
                Invoke("RegresarCodigo", 1f);
            }
            print("Rebobinar");
        }
  
    }

    private void RegresarCodigo()
    {
        Codigo.GetComponent<Codigo>().Rebobinar = true;
    }
}
