/*
 * A 2×2 puzzle. Matriz records which tile number from 1 to 4 sits in each cell, and MatrizCompleta
 * holds the solved layout. A child button sets BotonGiraDos or BotonGiraTres, and the next Update
 * applies the matching permutation to Matriz and moves tile transforms onto the matching Espacios.
 * It then compares all four cells with the solution. On a match it reports to GameManager, starts
 * vanish animation 1, plays "Complete" and hides itself two seconds later.
 */
using UnityEngine;

public class GiroBotones : MonoBehaviour
{
    private Transform[,] TilesMatriz;

    [SerializeField]
    private Transform[] Tiles;
    [SerializeField]
    private Transform[] Espacios;
    [HideInInspector]
    public bool BotonGiraDos = false;
    [HideInInspector]
    public bool BotonGiraTres = false;

    /// <summary>
    /// Cell [0,0] is position 1, [1,0] is position 2, [0,1] is position 3 and [1,1] is position 4.
    /// These map to Espacios[0] to Espacios[3].
    /// </summary>
    private int[,] MatrizCompleta;
    private int[,] Matriz;

    private void Start()
    {
        Matriz = new int[2,2];
        MatrizCompleta = new int[2, 2];
        LlenarMatrizCompleta();
        LlenarMatriz();

        print("Posicion 1: " + Matriz[0,0]);
        print("Posicion 2: " + Matriz[1,0]);
        print("Posicion 3: " + Matriz[0,1]);
        print("Posicion 4: " + Matriz[1,1]);

    }
    private void Update()
    {
        VerificarBotonGirarDos();
        VerificarBotonGiraTres();
    }



    /// <summary>
    /// For each changed cell, moves the tile whose number is stored there, Tiles[number - 1], onto
    /// that cell's space. For example, Matriz[0,0] = 2 moves Tiles[1] to Espacios[0]. This method
    /// covers positions 1 and 3.
    /// </summary>
    private void MoverPiezasDos()
    {
        for (int i = 1; i < Espacios.Length+1; i++)
        {
            if(Matriz[0,0] == i)
            {
                
                Tiles[i - 1].position = Espacios[0].position;
                print("Moviendo pieza a espacio 1: " + i);
            }
        }
        
        for (int i=1; i < Espacios.Length+1; i++)
        {
            if (Matriz[0, 1] == i)
            {

                Tiles[i - 1].position = Espacios[2].position;
                print("Moviendo pieza a espacio 3: " + i);
            }
        }
    }

    /// <summary>
    /// Same lookup as the two-cell case, for positions 2, 3 and 4, which the three-cell rotation
    /// changes.
    /// </summary>
    private void MoverPiezasTres()
    {
        for (int i = 1; i < Espacios.Length + 1; i++)
        {
            if (Matriz[1, 0] == i)
            {

                Tiles[i - 1].position = Espacios[1].position;
                print("Moviendo pieza a espacio 2: " + i);
            }
        }
        
        for (int i = 1; i < Espacios.Length + 1; i++)
        {
            if (Matriz[0, 1] == i)
            {

                Tiles[i - 1].position = Espacios[2].position;
                print("Moviendo pieza a espacio 3: " + i);
            }
        }
        for (int i = 1; i < Espacios.Length + 1; i++)
        {
            if (Matriz[1, 1] == i)
            {

                Tiles[i - 1].position = Espacios[3].position;
                print("Moviendo pieza a espacio 4: " + i);
            }
        }
    }

    private void VerificarBotonGirarDos()
    {
        if (BotonGiraDos)
        {
            // Swaps the tiles in positions 1 and 3. From the start layout 3, 1, 2, 4 this gives 2,
            // 1, 3, 4.
            int Temporal = Matriz[0, 0];
            Matriz[0, 0] = Matriz[0, 1];
            Matriz[0, 1] = Temporal;
            
            print("Posicion 1: " + Matriz[0, 0]);
            print("Posicion 2: " + Matriz[1, 0]);
            print("Posicion 3: " + Matriz[0, 1]);
            print("Posicion 4: " + Matriz[1, 1]);
            
            MoverPiezasDos();
            // Cleared after the move so one press permutes the grid exactly once.
            BotonGiraDos = false;
            VerificarMatriz();
        }
    }


    private void VerificarBotonGiraTres()
    {
        if (BotonGiraTres)
        {
            // Rotates positions 2, 3 and 4: position 2 takes 3's tile, 3 takes 4's and 4 takes
            // 2's. From 3, 1, 2, 4 this gives 3, 2, 4, 1.
            int Temporal = Matriz[1, 0];
            Matriz[1, 0] = Matriz[0,1];
            Matriz[0, 1] = Matriz[1, 1];
            Matriz[1, 1] = Temporal;

            print("Posicion 1: " + Matriz[0, 0]);
            print("Posicion 2: " + Matriz[1, 0]);
            print("Posicion 3: " + Matriz[0, 1]);
            print("Posicion 4: " + Matriz[1, 1]);

            MoverPiezasTres();
            BotonGiraTres = false;
            VerificarMatriz();
        }
    }


    /// <summary>
    /// Runs after every permutation, so the win fires on the first press that produces 1, 2, 3, 4.
    /// </summary>
    public void VerificarMatriz()
    {
        bool Acerto = true;
        for (int i=0; i < 2; i++)
        {
            for (int j=0; j < 2; j++)
            {
                if (Matriz[i,j] != MatrizCompleta[i,j])
                {
                    Acerto = false;
                }

            }
        }

        if (Acerto)
        {

            GameManager.GetInstancia().IncrementarContador();
            GameManager.GetInstancia().ActivarAnimacionesVanish(1);
            
            AudioManager.instance.PlayClip("Complete", "Effects2");
            Invoke("Desactivar", 2f);

        }
    }

    /// <summary>
    /// Starting scramble is tiles 3, 1, 2, 4 in positions 1 to 4. Tiles are not moved at Start, so
    /// their scene placement must match this.
    /// </summary>
    private void LlenarMatriz()
    {
        Matriz[0, 0] = 3;
        Matriz[1, 0] = 1;
        Matriz[0, 1] = 2;
        Matriz[1, 1] = 4;
    }

    private void LlenarMatrizCompleta()
    {
        MatrizCompleta[0, 0] = 1;
        MatrizCompleta[1, 0] = 2;
        MatrizCompleta[0, 1] = 3;
        MatrizCompleta[1, 1] = 4;
    }

    private void Desactivar()
    {
        this.gameObject.SetActive(false);
    }
}
