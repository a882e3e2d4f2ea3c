using UnityEngine;

/// <summary>
/// The effect runs only while IsReady is true.
/// </summary>
public class DissapearFX : MonoBehaviour
{
    public Transform[] Array;
    public bool IsReady;
    public AnimationCurve Curva;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (IsReady) Dissapear();
    }
    void Dissapear()
    {
        // Random.Range with int bounds excludes the upper bound, so the result is a valid index
        // into Array.
        int randomValue = Random.Range(0, Array.Length);
        Array[randomValue].gameObject.SetActive(false);
    }
}
