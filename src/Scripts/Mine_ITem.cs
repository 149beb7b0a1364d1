/*
 * Draws a laser line each frame from Position along its forward axis, ending at the first collider
 * within Tamanho units or at the full Tamanho length when nothing is hit.
 */
using UnityEngine;

public class Mine_ITem : MonoBehaviour
{
    public LineRenderer Laser_Linha;
    public GameObject Position;
    public float Tamanho;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        LaserBehavior();
    }
    void LaserBehavior()
    { 
        RaycastHit hit;
        if (Physics.Raycast(Position.transform.position, Position.transform.forward, out hit, Tamanho))
        {
            Laser_Linha.SetPosition(0, Position.transform.position);
            Laser_Linha.SetPosition(1, hit.point);
        }
        else
        {
            Laser_Linha.SetPosition(0, Position.transform.position);
            // With Tamanho 10 and no hit, the end point lies 10 units ahead along Position's
            // forward axis.
            Laser_Linha.SetPosition(1, Position.transform.position + Position.transform.forward * Tamanho);
        }
    }
}
