/*
 * Runs a three-stop elevator whose Call and Aberto arrays hold per-floor requests and open doors.
 * Update calls OpenDoor, ElevatorBehavior and Movement in that order each frame. ElevatorBehavior
 * turns pending calls into a direction and a target floor, Proximo. OpenDoor slides each floor's
 * doors and starts travel once the current floor's door is closed. Movement carries the car to
 * Altura_Andar[Proximo] and opens that floor; ElevatorButtons handles the car's up, open and down
 * buttons.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class Elevador_MainScript : MonoBehaviour
{       
    /// <summary>
    /// Agora is the floor the car stands at and Proximo the floor it heads to; they are equal when
    /// idle. Andares sizes the per-floor arrays, but the call and button logic handles floors 0 to
    /// 2 only.
    /// </summary>
    public int Agora, Proximo, Andares;
    /// <summary>
    /// Min values are closed door positions on local x and Max values open ones. The left door
    /// opens toward larger x, the right toward smaller. Timer measures how long a door has stood
    /// open.
    /// </summary>
    public float Speed, PortaEMin, PortaEMax, PortaDMin, PortaDMax, Timer;
    public float[] Altura_Andar;
    public GameObject[] PortaEsquerda, PortaDireita;
    public bool[] Aberto, Call;
    public bool Up, Down, Moving;
    public GameObject Elevador;
  
    private void Start()
    {
        // This replaces whatever the inspector assigned, so every floor starts closed with no
        // call. PortaEsquerda, PortaDireita and Altura_Andar need at least Andares entries for the
        // indexing below.
        Aberto = new bool[Andares];
        Call = new bool[Andares];
    }
  
    void Update()
    {
        OpenDoor();
        ElevatorBehavior();
        Movement();
    }   
  
    private void Movement()
    {
        if (Moving)
        {
            if (Up)
            {
                // The car moves at Speed units per second, e.g. Speed 2 at deltaTime 0.02 moves
                // 0.04 per frame. The step that passes the floor height is snapped back onto it.
                if (Elevador.transform.localPosition.y < Altura_Andar[Proximo])
                {
                    Elevador.transform.localPosition += Vector3.up * Speed * Time.deltaTime;
                }
               else
                {
                    Elevador.transform.localPosition = new Vector3(Elevador.transform.localPosition.x, Altura_Andar[Proximo], Elevador.transform.localPosition.z);

                    // On arrival the car's floor becomes the target, its door opens and its call
                    // clears. Travel stops until OpenDoor sets Moving again.
                    Agora = Proximo;
                    Aberto[Agora] = true;
                    Call[Proximo] = false;
                    Up = false;
                    Moving = false;
                }
            }
            else if (Down)
            {
                if (Elevador.transform.localPosition.y > Altura_Andar[Proximo])
                {
                    Elevador.transform.localPosition -= Vector3.up * Speed * Time.deltaTime;
                }
                else
                {
                    Elevador.transform.localPosition = new Vector3(Elevador.transform.localPosition.x, Altura_Andar[Proximo], Elevador.transform.localPosition.z);

                    Agora = Proximo;
                    Aberto[Agora] = true;
                    Call[Proximo] = false;
                    Down = false;
                    Moving = false;
                }
            }
        }
    }

    /// <summary>
    /// Type 1 goes up one floor, 2 opens the door when the car is standing at its floor, and 3 goes
    /// down one floor. Up is refused while going down, at the top or when already headed to the
    /// top; down mirrors this.
    /// </summary>
    public void ElevatorButtons(int Type)
    {
        switch (Type)
        {
            case 1: 
                {
                    if (!Down)
                    {
                        if (Agora != 2)
                        {
                            if(Proximo != 2) { 
                            Proximo++;
                            Moving = true;
                            Up = true;
                            }
                        }
                    }
                    break;
                }

            case 2:
                {
                    if (Agora == Proximo)
                    {
                        Aberto[Agora] = true;
                    }
                    break;
                }

            case 3:
                {
                    if (!Up)
                    {
                        if (Agora != 0)
                        {
                            if (Proximo != 0) { 
                            Proximo--;
                            Moving = true;
                            Down = true;
                            }
                        }
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// A call on the car's own floor wins and opens that door; otherwise the first pending call in
    /// floor order sets Up or Down. Moving is not set here; OpenDoor starts travel.
    /// </summary>
    private void ElevatorBehavior()
    {
        if (Agora == 0)
        {
            if (Call[0])
            {
                Aberto[0] = true;
                Moving = false;
            }
            else if (Call[1])
            {
                Up = true;
            }
            else if (Call[2])
            {
                Up = true;
            }
        }
        else if (Agora == 1)
        {
            if (Call[0])
            {
                if (!Up) { Down = true; }
            }
            else if (Call[1])
            {
                Aberto[1] = true;
                Moving = false;
            }
            else if (Call[2])
            {
                Up = true;
            }
        }
        else if (Agora == 2)
        {
            if (Call[0])
            {
                Down = true;
            }
            else if (Call[1])
            {
                Down = true;
            }
            else if (Call[2])
            {
                Aberto[2] = true;
                Moving = false;
            }
        }


        // The nearer floor is chosen first. Example: from floor 0 with calls at 1 and 2, Proximo
        // becomes 1, so the car stops there before going on.
        if (Up)
        {
            if (Agora == 0)
            {
                if (Call[0])
                {
                    Aberto[Agora] = true;
                }
                else if (Call[1])
                {
                    Proximo = 1;
                }
                else if (Call[2])
                {
                    Proximo = 2;
                }
            }
            else if (Agora == 1)
            {
                if (Call[2])
                {
					Proximo = 2;
                }
            }

        }

        if (Down)
        {
            // Going down from the top checks floor 1 before floor 0, the mirror of the upward
            // order.
            if (Agora == 2)
            {
                if (Call[2])
                {
                    Aberto[Agora] = true;
                }
                else if (Call[1])
                {
                    Proximo = 1;
                }
                else if (Call[0])
                {
                    Proximo = 0;
                }
            }
            else if (Agora == 1)
            {
                if (Call[0])
                {
                    Proximo = 0;
                }
            }
        }
    }

    private void OpenDoor()
    {
        // Doors slide at a fixed 0.5 units per second, independent of Speed, and are clamped at
        // their limits.
        for (int a = 0; a < Andares; a++)
        {
            if (Aberto[a])
            {
                if (PortaEsquerda[a].transform.localPosition.x < PortaEMax)
                {
                    PortaEsquerda[a].transform.localPosition += new Vector3(1, 0, 0) * 0.5f * Time.deltaTime;
                }
                else
                {
                    PortaEsquerda[a].transform.localPosition = new Vector3(PortaEMax, PortaEsquerda[a].transform.localPosition.y, PortaEsquerda[a].transform.localPosition.z);
                }

                if (PortaDireita[a].transform.localPosition.x > PortaDMax)
                {
                    PortaDireita[a].transform.localPosition -= new Vector3(1, 0, 0) * 0.5f * Time.deltaTime;
                }
                else
                {
                    PortaDireita[a].transform.localPosition = new Vector3(PortaDMax, PortaDireita[a].transform.localPosition.y, PortaDireita[a].transform.localPosition.z);
                }
            }
            else
            {
                if (PortaEsquerda[a].transform.localPosition.x > PortaEMin)
                {
                    PortaEsquerda[a].transform.localPosition -= new Vector3(1, 0, 0) * 0.5f * Time.deltaTime;
                }
                else
                {
                    PortaEsquerda[a].transform.localPosition = new Vector3(PortaEMin, PortaEsquerda[a].transform.localPosition.y, PortaEsquerda[a].transform.localPosition.z);
                }

                if (PortaDireita[a].transform.localPosition.x < PortaDMin)
                {
                    PortaDireita[a].transform.localPosition += new Vector3(1, 0, 0) * 0.5f * Time.deltaTime;
                }
                else
                {
                    PortaDireita[a].transform.localPosition = new Vector3(PortaDMin, PortaDireita[a].transform.localPosition.y, PortaDireita[a].transform.localPosition.z);
                }
            }

            // After more than 3 seconds open, the door closes and its call clears. Travel resumes
            // only if a different target is already set.
            if (Aberto[a])
            {
                Timer += 1 * Time.deltaTime;
                if (Timer > 3)
                {
                    Aberto[a] = false;
                    Timer = 0;
                    Call[a] = false;
                    if(Proximo != Agora) {                 
                    Moving = true;
                    }
                }
            }
            else
            {
                // A pending call starts motion once the door on the car's current floor is closed.
                if (Call[a] && !Aberto[Agora])
                {
                    Moving = true;
                }
            }
        }
    }
}
