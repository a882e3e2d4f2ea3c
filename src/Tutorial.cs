/*
 * Win check for the tutorial blocks: each BloqueTutorial calls verificar when activated. Once all
 * are activado, it reports to GameManager, hides CaminoTutorial, starts vanish animation 4, plays
 * "Complete" and hides itself after two seconds.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    [SerializeField]
    private BloqueTutorial[] bloques;
    private bool ganar = false;

    public void verificar()
    {
        ganar = true;
        for(int i = 0; i < bloques.Length;i++)
        {
            if (!bloques[i].activado)
            {
                ganar = false;
                // One inactive block settles the result, so the loop stops there.
                break;
            }
        }

        if(ganar)
        {
            GameManager.GetInstancia().IncrementarContador();
            GameManager.GetInstancia().DesactivarCamino();
            GameManager.GetInstancia().ActivarAnimacionesVanish(4);

            AudioManager.instance.PlayClip("Complete", "Effects2");
            Invoke("Desactivar", 2f);
            Debug.Log("terminado");
        }
    }

    private void Desactivar()
    {
        this.gameObject.SetActive(false);
    }
}
