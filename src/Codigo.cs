/*
 * Moves this object down 0.1 units every tiempoBajada seconds until Rebobinar is set, which Boton
 * does. After that it moves up 0.1 units every tiempoRegreso seconds until it is back at the y it
 * had at Start. It then clears Rebobinar and starts falling again.
 */
using UnityEngine;

public class Codigo : MonoBehaviour
{
    public float tiempoBajada = 0.1f;
    public float tiempoRegreso = 0.5f;
    private float currentTime;
    /// <summary>
    /// Only its y is used as the rewind target; x and z are kept as they are.
    /// </summary>
    private Vector2 posicionInicial;
    [HideInInspector]
    public bool Rebobinar = false;

    void Start()
    {
        posicionInicial = transform.position;
        currentTime = 0f;
    }
    void Update()
    {
        MoverCodigo();
    }

    private void MoverCodigo()
    {
        // One timer serves both directions and is not reset when Rebobinar changes, so the first
        // step after a switch can come early.
        currentTime += Time.deltaTime;
        if(!Rebobinar)
        {
            if(currentTime > tiempoBajada)
            {
                // Without a Space argument this step moves along the object's own down axis, while
                // the rewind step moves in world space.
                transform.Translate(new Vector3(0, -0.1f, 0));
                currentTime = 0f;
            }
        }
        if(Rebobinar)
        {
            if (currentTime > tiempoRegreso)
            {
                // Float steps of 0.1 need not land exactly on the starting y, so the rewind stops
                // within half a step of it and sets the line there.
                if (transform.position.y < posicionInicial.y - 0.05f)
                {
                    transform.Translate(new Vector3(0, 0.1f), Space.World);
                    currentTime = 0f;
                }
                else
                {
                    transform.position = new Vector3(transform.position.x, posicionInicial.y, transform.position.z);
                    Rebobinar = false;
                }
                
            }
        }
    }

}
