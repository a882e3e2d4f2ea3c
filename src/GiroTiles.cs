/*
 * Win check for the Bloque puzzle: each Bloque calls Verificar when activated. Once every entry in
 * Bloques is activado, it reports to GameManager, starts vanish animation 3, plays "Complete" and
 * hides itself after two seconds.
 */
using UnityEngine;

public class GiroTiles : MonoBehaviour
{

    [SerializeField]
    private Bloque[] Bloques;

    public void Verificar()
    {
        bool Acerto = true;

        // Any block not yet activated fails the check; an empty array counts as solved.
        for(int i = 0; i < Bloques.Length; i++)
        {
            if(!Bloques[i].activado)
            {
                Acerto = false;
            }
        }

        if (Acerto)
        {
            
            GameManager.GetInstancia().IncrementarContador();
            GameManager.GetInstancia().ActivarAnimacionesVanish(3);
            
            AudioManager.instance.PlayClip("Complete", "Effects2");
            
            Invoke("Desactivar", 2f);
            

        }
        
    }


    private void Desactivar()
    {
        this.gameObject.SetActive(false);
    }



}
