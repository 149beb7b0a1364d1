/*
 * Moves a character each frame from player input, and skips reading input when IA is set. A step
 * is taken only when three short raycasts find no collider whose tag is in Tags. Update reads
 * input, turns the body to a camera-relative facing in movement mode 2, and regenerates stamina.
 * LateUpdate then snaps the body onto ground found below it, or lets it sink after 0.2 seconds
 * without ground. Running multiplies speed by Multiplier and drains stamina, and it can't start at
 * zero stamina.
 */
using UnityEngine;
using UnityEngine.UI;

public class Movement_Ghost : MonoBehaviour {
  public GameObject Self;
  public GameObject Ray_Right;
  public GameObject Ray_Left;
  public float Speed; //Controla a velocidade de deslocamento do personagem
  public float Stamina; //Controla a stamina
  public bool IA; //Bool usado para ativar a Movimentação com IA
  public bool Delay; //Controla o Delay do Run
  public bool Running; //Controla se está a correr
  public bool NoGravity; //Faz o ator não sofrer Gravity
  public bool Shooting; //Usado para ver se está a disparar para bloquear corrida e guardar a camera
  public bool Drop;
  public ParticleSystem Fumacinha_Corrida; //Emite a fumacinha
  /// <summary>
  /// Last hits of the middle, side and ground rays, overwritten on each cast.
  /// </summary>
  RaycastHit Ray_Right_Hit;
  RaycastHit Ray_Left_Hit;
  RaycastHit Ray_Middle_Hit;
  RaycastHit Ray_Gravity;
  /// <summary>
  /// Colliders carrying any of these tags block movement; with an empty array nothing blocks.
  /// </summary>
  public string[] Tags;
  /// <summary>
  /// Stored as int, so speeds are truncated: Speed 2.5 walks at 2, and Speed 3 with Multiplier 2
  /// runs at 6.
  /// </summary>
  public int Temporary_Speed; //Velocidade temporaria do personagem
  public float Stamina_Gasto;
  public float Multiplier; //Multiplica a Speed de Running
  public float DelayTimer; //Delay do Run
  int Rotation_Speed; //Velocidade de rotação do personagem para esquerda e direita, e é afetado pela corrida
  /// <summary>
  /// Set by the raycast methods; any one of the three being true cancels that step.
  /// </summary>
  bool STOPLEFT;
  bool STOPRIGHT;
  bool STOPMIDDLE;
  /// <summary>
  /// Gravidade sets this to 0 and then applies it, so the z rotation is always flattened after
  /// gravity runs.
  /// </summary>
  float Zed;
  float GravityPlace;
  public LayerMask Layer_Alive;
  /// <summary>
  /// DirectionX is 1 forward, 2 back, 0 none; DirectionY is 1 right, 2 left, 0 none.
  /// </summary>
  public int DirectionX;
  public int DirectionY;
  /// <summary>
  /// True while LEFT_RIGHT is held in either direction, not only the negative one.
  /// </summary>
  public bool Left;
  float Gravity_Timer;

  void Start() {
    // Overwrites whatever the inspector set for these fields.
    Stamina = 5;
    Speed = 3;
    Multiplier = 2;
    Temporary_Speed = (int)Speed;
    Stamina_Gasto = 1;
    Shooting = false;
  }

  /// <summary>
  /// Runs after Update, so the ground snap acts on this frame's moved position.
  /// </summary>
  void LateUpdate () {
    if (!NoGravity) {
      Gravidade();
    }
  }

  void Update() {
    if (!IA) {
      Controles();
    }
    // Runs after Controles, so it uses the DirectionX and DirectionY from this frame's input.
    if (OptionsIngame.MOVEMENT_TYPE == 2) {
      SpecialRotation();
    }
    Calculos();
  }

  void Gravidade() {
    int Acceleration = 1;
    Zed = 0;
    GravityPlace = 0.95f;
    // Casts 1 unit down on Layer_Alive; on a hit the body sits 0.95 above the point, so ground at
    // y 2 puts it at y 2.95.
    if (Physics.Raycast(transform.position, transform.up*-1, out Ray_Gravity, 1, Layer_Alive)) {
      float Place = Ray_Gravity.point.y+GravityPlace;
      transform.position = new Vector3(transform.position.x, Place, transform.position.z);
      Gravity_Timer = 0;
    }
    else {
      Gravity_Timer+=1*Time.deltaTime;
    }
    // After 0.2 seconds without ground the body sinks at a constant 1 unit per second, with no
    // build-up.
    if (Gravity_Timer > 0.2) {
      transform.position = new Vector3(transform.position.x, transform.position.y - (Acceleration * Time.deltaTime), transform.position.z);
    }
    transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, Zed);
  }

  void Calculos() {
    Zed = transform.eulerAngles.z;
    // Regains 1 per second up to about 5, and can pass 5 by one frame's worth of delta.
    if (Stamina < 5 && !Running)
      Stamina+=1*Time.deltaTime;
  }

  /// <summary>
  /// Direction 1 adds positive yaw to Self and 2 subtracts it, in degrees per second; only running
  /// in mode 1 raises the rate from 100 to 200.
  /// </summary>
  void Rotacao(int Direction) {
    if (Running == true) {
      if (OptionsIngame.MOVEMENT_TYPE == 1) {
        Rotation_Speed = 200;
      }
      else {
        Rotation_Speed = 100;
      }
    }
    else {
      Rotation_Speed = 100;
    }
    switch (Direction) {
      case 1:
        Self.transform.localEulerAngles += Vector3.up*(Rotation_Speed*Time.deltaTime);
        break;

      case 2:
        Self.transform.localEulerAngles += Vector3.down*(Rotation_Speed*Time.deltaTime);
        break;

      default:
        break;
    }
  }

  /// <summary>
  /// Direction 1 checks forward and -1 backward, with a 0.7 ray from this transform and 0.6 rays
  /// from the two side objects. Example: with Tags {"Wall"}, a Wall hit on any ray stops the step.
  /// </summary>
  void Raycast_Movement(int Direction) {
    if (Physics.Raycast(transform.position, transform.forward*Direction, out Ray_Middle_Hit, 0.7f)) {
      for (int a = 0; a < Tags.Length; a++) {
        if (Ray_Middle_Hit.collider.CompareTag(Tags[a])) {
          STOPMIDDLE = true;
          // Pushing the index past the end exits the loop, so a later non-matching tag can't reset
          // the flag to false.
          a = Tags.Length+1;
        }
        else {
          STOPMIDDLE = false;
        }
      }
    }
    else {
      STOPMIDDLE = false;
    }
    if (Physics.Raycast(Ray_Left.transform.position, Ray_Left.transform.forward*Direction, out Ray_Left_Hit, 0.6f)) {
      for (int a = 0; a < Tags.Length; a++) {
        if (Ray_Left_Hit.collider.CompareTag(Tags[a])) {
          STOPLEFT = true;
          a = Tags.Length+1;
        }
        else {
          STOPLEFT = false;
        }
      }
    }
    else {
      STOPLEFT = false;
    }
    if (Physics.Raycast(Ray_Right.transform.position, Ray_Right.transform.forward*Direction, out Ray_Right_Hit, 0.6f)) {
      for (int a = 0; a < Tags.Length; a++) {
        if (Ray_Right_Hit.collider.CompareTag(Tags[a])) {
          STOPRIGHT = true;
          a = Tags.Length+1;
        }
        else {
          STOPRIGHT = false;
        }
      }
    }
    else {
      STOPRIGHT = false;
    }
    // Maps 1 and -1 to Movement's codes 1 and 2; any other value moves nothing.
    if (STOPLEFT == false && STOPRIGHT == false && STOPMIDDLE == false) {
      switch (Direction) {
        case 1:
          Movement(1);
          break;

        case -1:
          Movement(2);
          break;
      }
    }
  }

  /// <summary>
  /// Same three checks as Raycast_Movement, but along the right axis for strafing.
  /// </summary>
  void Raycast_SIDEMovement(int Direction) {
    if (Physics.Raycast(transform.position, transform.right*Direction, out Ray_Middle_Hit, 0.7f)) {
      for (int a = 0; a < Tags.Length; a++) {
        if (Ray_Middle_Hit.collider.CompareTag(Tags[a])) {
          STOPMIDDLE = true;
          a = Tags.Length+1;
        }
        else {
          STOPMIDDLE = false;
        }
      }
    }
    else {
      STOPMIDDLE = false;
    }
    if (Physics.Raycast(Ray_Left.transform.position, Ray_Left.transform.right*Direction, out Ray_Left_Hit, 0.6f)) {
      for (int a = 0; a < Tags.Length; a++) {
        if (Ray_Left_Hit.collider.CompareTag(Tags[a])) {
          STOPLEFT = true;
          a = Tags.Length+1;
        }
        else {
          STOPLEFT = false;
        }
      }
    }
    else {
      STOPLEFT = false;
    }
    if (Physics.Raycast(Ray_Right.transform.position, Ray_Right.transform.right*Direction, out Ray_Right_Hit, 0.6f)) {
      for (int a = 0; a < Tags.Length; a++) {
        if (Ray_Right_Hit.collider.CompareTag(Tags[a])) {
          STOPRIGHT = true;
          a = Tags.Length+1;
        }
        else {
          STOPRIGHT = false;
        }
      }
    }
    else {
      STOPRIGHT = false;
    }
    if (STOPLEFT == false && STOPRIGHT == false && STOPMIDDLE == false) {
      switch (Direction) {
        case 1:
          SIDEMovement(1);
          break;

        case -1:
          SIDEMovement(2);
          break;
      }
    }
  }

  /// <summary>
  /// Sets yaw to the camera's yaw plus 45 degrees per octant, for example 135 for back and right.
  /// Diagonals also halve Temporary_Speed.
  /// </summary>
  void SpecialRotation() {
    float CAMERA_Y;
    CAMERA_Y = Camera.main.transform.localEulerAngles.y;
    if (DirectionX == 1) {
      if (DirectionY == 1) { //Direita e para frente
        transform.localEulerAngles = new Vector3(0, CAMERA_Y+45, 0);
        Temporary_Speed/=2;
      }
      else if (DirectionY == 2) { //Esquerda e para frente
        transform.localEulerAngles = new Vector3(0, CAMERA_Y+315, 0);
        Temporary_Speed/=2;
      }
      else if (DirectionY == 0) { //So para Frente
        transform.localEulerAngles = new Vector3(0, CAMERA_Y, 0);
      }
    }
    else if (DirectionX == 2) {
      if (DirectionY == 1) { //Direita e para tras
        transform.localEulerAngles = new Vector3(0, CAMERA_Y+135, 0);
        Temporary_Speed/=2;
      }
      else if (DirectionY == 2) { //Esquerda e para tras
        transform.localEulerAngles = new Vector3(0, CAMERA_Y+225, 0);
        Temporary_Speed/=2;
      }
      else if (DirectionY == 0) { //So para tras
        transform.localEulerAngles = new Vector3(0, CAMERA_Y+180, 0);
      }
    }
    else if (DirectionX == 0) {
      if (DirectionY == 1) { //So para direita
        transform.localEulerAngles = new Vector3(0, CAMERA_Y+90, 0);
      }
      else if (DirectionY == 2) { //So para esquerda
        transform.localEulerAngles = new Vector3(0, CAMERA_Y+270, 0);
      }
    }
  }

  /// <summary>
  /// Recomputes speed from Speed on every call. Running at Speed 3 and Multiplier 2 moves 6 units
  /// per second and drains Stamina_Gasto per second, so full stamina of 5 lasts 5 seconds.
  /// </summary>
  void Movement(int Direction) {
    float Offset = 1;
    if (Running) {
      Temporary_Speed = (int)(Speed*Offset*Multiplier);
      Stamina-=1*Stamina_Gasto*Time.deltaTime;
    }
    else {
      Temporary_Speed=(int)(Speed*Offset);
    }
    switch (Direction) {
      case 1:
        Self.transform.position += Self.transform.forward * Temporary_Speed * Time.deltaTime;
        break;

      case 2:
        Self.transform.position -= Self.transform.forward * Temporary_Speed * Time.deltaTime;
        break;

      default:
        break;
    }
  }

  /// <summary>
  /// Same speed and stamina rules as Movement, applied along Self's right axis.
  /// </summary>
  void SIDEMovement(int Direction) {
    float Offset = 1;
    if (Running) {
      Temporary_Speed = (int)(Speed*Offset*Multiplier);
      Stamina-=1*Stamina_Gasto*Time.deltaTime;
    }
    else {
      Temporary_Speed=(int)(Speed*Offset);
    }
    switch (Direction) {
      case 1:
        Self.transform.position += Self.transform.right * Temporary_Speed * Time.deltaTime;
        break;

      case 2:
        Self.transform.position -= Self.transform.right * Temporary_Speed * Time.deltaTime;
        break;

      default:
        break;
    }
  }

  /// <summary>
  /// Polls the input axes each frame. Horizontal input is read first, so the vertical branch can
  /// check Left.
  /// </summary>
  void Controles() {
    if (Input.GetAxisRaw("LEFT_RIGHT")>0) {
      //Vira direita
      if (OptionsIngame.MOVEMENT_TYPE == 1) {
        Rotacao(1);
      }
      else if (OptionsIngame.MOVEMENT_TYPE == 2) {
        // In mode 2 both horizontal directions step forward; the side comes only from DirectionY.
        Raycast_Movement(1);
        DirectionY = 1;
        Left = true;
      }
      else if (OptionsIngame.MOVEMENT_TYPE == 3) {
        Raycast_SIDEMovement(1);
        DirectionY = 1;
        Left = true;
      }
    }
    else if (Input.GetAxisRaw("LEFT_RIGHT")<0) {
      //Vira esquerda
      if (OptionsIngame.MOVEMENT_TYPE == 1) {
        Rotacao(2);
      }
      else if (OptionsIngame.MOVEMENT_TYPE == 2) {
        Raycast_Movement(1);
        DirectionY = 2;
        Left = true;
      }
      else if (OptionsIngame.MOVEMENT_TYPE == 3) {
        Raycast_SIDEMovement(-1);
        DirectionY = 2;
        Left = true;
      }
    }
    else {
      DirectionY = 0;
      Left = false;
    }
    // With camera type 3, CAMERA_AXIS turns the character, and a negative value turns with
    // Rotacao(1).
    if (OptionsIngame.CAMERA_TYPE == 3) {
      if (Input.GetAxisRaw("CAMERA_AXIS")<0) {
        Rotacao(1);
      }
      else if (Input.GetAxisRaw("CAMERA_AXIS")>0) {
        Rotacao(2);
      }
      else if (!Left) {
        DirectionY = 0;
      }
    }
    if (Input.GetAxisRaw("UP_DOWN")>0) {
      if (OptionsIngame.MOVEMENT_TYPE == 1) {
        Raycast_Movement(1);
      }
      else if (OptionsIngame.MOVEMENT_TYPE == 2) {
        // When horizontal input already stepped this frame, this second forward step is skipped so
        // a diagonal doesn't move twice.
        if (!Left) {
          Raycast_Movement(1);
        }
        DirectionX = 1;
      }
      else if (OptionsIngame.MOVEMENT_TYPE == 3) {
        Raycast_Movement(1);
      }
    }
    else if (Input.GetAxisRaw("UP_DOWN")<0) {
      if (OptionsIngame.MOVEMENT_TYPE == 1) {
        Raycast_Movement(-1);
      }
      else if (OptionsIngame.MOVEMENT_TYPE == 2) {
        if (!Left) {
          // Back input in mode 2 also steps forward (1); only DirectionX = 2 marks it as backward.
          Raycast_Movement(1);
        }
        DirectionX = 2;
      }
      else if (OptionsIngame.MOVEMENT_TYPE == 3) {
        Raycast_Movement(-1);
      }
    }
    else {
      // Clears the blocked flags once no vertical input is held.
      STOPRIGHT = false;
      STOPLEFT = false;
      STOPMIDDLE = false;
      DirectionX = 0;
    }
    // Running needs the button held and stamina above 0. Stamina only regenerates while not
    // Running.
    if (Input.GetButton("RUN_BUTTON")) {
      if (Stamina>0) {
        Running = true;
      }
      else {
        Running = false;
      }
    }
    else {
      Running = false;
    }
  }
}
