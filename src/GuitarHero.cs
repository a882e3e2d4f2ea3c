/*
 * A rhythm minigame that shows one note and its button at a time. A Nota sets NotaPresionada on a
 * hit, and the next Update adds one to contadorNotas. VerificarCodigos then activates only
 * notas[contadorNotas] and botones[contadorNotas], and hides all of them once the count passes 2.
 * When the count equals notas.Length, it reports to GameManager, starts vanish animation 2, plays
 * "Complete" and hides itself two seconds later.
 */
using UnityEngine;

public class GuitarHero : MonoBehaviour
{
    [SerializeField]
    private GameObject[] notas;
    [SerializeField]
    private GameObject[] botones;
    [HideInInspector]
    public bool NotaPresionada = false;
    /// <summary>
    /// Index of the pair on show: 0 to 2 each show one pair, and 3 or more show none.
    /// </summary>
    public int contadorNotas = 0;


    private void Update()
    {
        VerificarNota();
        // The hit is counted before visibility is updated, so the next pair appears in the same
        // frame.
        VerificarCodigos();

    }

    private void VerificarCodigos()
    {
        // Indices 0 to 2 are used directly, so notas and botones need at least three entries each.
        // After two hits, for example, only notas[2] and botones[2] are active.
        if(contadorNotas == 0)
        {
            notas[1].SetActive(false);
            notas[2].SetActive(false);
            notas[0].SetActive(true);
            botones[0].SetActive(true);
            botones[1].SetActive(false);
            botones[2].SetActive(false);
        }
        else if(contadorNotas == 1)
        {
            notas[1].SetActive(true);
            notas[2].SetActive(false);
            notas[0].SetActive(false);
            botones[0].SetActive(false);
            botones[1].SetActive(true);
            botones[2].SetActive(false);
        }
        else if(contadorNotas == 2)
        {
            notas[1].SetActive(false);
            notas[2].SetActive(true);
            notas[0].SetActive(false);
            botones[0].SetActive(false);
            botones[1].SetActive(false);
            botones[2].SetActive(true);
        }
        else
        {
            notas[1].SetActive(false);
            notas[2].SetActive(false);
            notas[0].SetActive(false);
            botones[0].SetActive(false);
            botones[1].SetActive(false);
            botones[2].SetActive(false);

        }
    }
    private void VerificarNota()
    {
        
        if(NotaPresionada)
        {
            contadorNotas++;
            NotaPresionada = false;
            // Checks equality, so with three notes the third hit triggers the finish.
            if(contadorNotas == notas.Length)
            {
                Debug.Log("Acabaste :D");
                AudioManager.instance.PlayClip("Complete", "Effects2");
                GameManager.GetInstancia().IncrementarContador();
                GameManager.GetInstancia().ActivarAnimacionesVanish(2);

                
                Invoke("Desactivar", 2f);
            }
        }
    }



    private void Desactivar()
    {
        this.gameObject.SetActive(false);
    }
}
