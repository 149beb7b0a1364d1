/*
 * Draws one player's HUD every frame from that player's status, movement, inventory, perk and aim
 * components, writing into UI elements that belong to a HUD instance on the main camera. The
 * camera's instance has CAMERA set and acts only as the holder of the element references. A player
 * instance takes the canvas in Start and copies every other reference through GetHud, then Update
 * refreshes bars, hearts, perks, inventory slots, button prompts, mouse text and temperature.
 * Start, or Starto for online players, opens the canvas behind a one-second loading phase that
 * hides the perk slots. In Buttons_Behaviors several prompt slots are written by more than one
 * branch, so the last write in a frame is what shows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// One component type plays two roles: on the main camera (CAMERA true) it only holds the
/// Inspector-assigned UI references, and on a player object it reads game state and draws into
/// those shared elements.
/// </summary>
public class Hud_PlayerBehavior : MonoBehaviour {
  public Image StaminaBar;
  public Image Assassin_Icon;
  public Image Experience_Bar;
  public Image Iv_Icon;
  public Image Ded_Eye;
  public Image OxigemBar;
  public Image Temperature;
  public Text Texto_Combate;
  public Text Objective_Text;
  public Text Level_Text;
  public Text Loading_Text;
  public Image[] Life_Heart;
  public Image[] Perks_Image;
  public Image[] PerksBG2;
  public Image[] Iv_Space;
  public Image[] Button_Icons;
  public Image[] Button_BG;
  public Sprite[] Keyboard_Icons;
  public Sprite[] Gamepad_Icons;
  public Text[] Counter;
  public Text[] Button_Text;
  public Text Mouse_Position_Mouse;
  /// <summary>
  /// True on the camera's holder instance; when true, Start never touches the canvas and Update
  /// draws nothing.
  /// </summary>
  public bool CAMERA;
  public bool Loading;
  /// <summary>
  /// True means gamepad sprites are shown on the prompt buttons and false means keyboard sprites;
  /// each frame Buttons_Behaviors overwrites it from the camera's Hud_Controler.
  /// </summary>
  public bool ButonsToggle;
  /// <summary>
  /// The ButonsToggle value from the last sprite swap, so sprites are reassigned only on the frame
  /// the input mode changes.
  /// </summary>
  public bool OldToggle;
  public bool Enable_Mouse;
  /// <summary>
  /// Scratch colour reused by Inventary_Hud to set slot opacity: alpha 1 for a filled slot, alpha 0
  /// for an empty one.
  /// </summary>
  Color Color_Col;
  public Image Painel;
  public Canvas Canv;
  // Use this for initialization
  void Start() {
    // A networked player does not own a canvas, so it borrows the camera holder's canvas and keeps
    // it hidden until Starto runs once that player is playing.
    if (GetComponent<Online_Player>() != null) {
      // Canv is a reference to the shared Canvas, so enabling or disabling it here affects the HUD
      // that every player instance draws into.
      Canv = Camera.main.GetComponent<Hud_PlayerBehavior>().Canv;
      if (!CAMERA) {
        Canv.enabled = false;
      }
    }
    else {
      // A local (non-networked) player opens the HUD immediately and runs the loading phase.
      if (!CAMERA) {
        Canv.enabled = true;
        Loading_Text.enabled = true;
        // While Loading is true, Perk_Shit hides all five perk slots; the coroutine clears it
        // after one second.
        Loading = true;
        StartCoroutine(Loading_Delay(1));
        // Setting ButonsToggle true and OldToggle false makes them differ, so the first
        // Buttons_Behaviors frame swaps sprites whenever Hud_Controler reports gamepad mode; if it
        // reports keyboard mode, the two match and the sprites already assigned in the Inspector
        // stay.
        ButonsToggle = true;
        OldToggle = false;
      }
    }
  }
  /// <summary>
  /// Same opening sequence as the local branch of Start, for a networked player and only once its
  /// Online_Player reports Playing; it assumes an Online_Player component is present.
  /// </summary>
  public void Starto() {
    if (GetComponent<Online_Player>().Playing) {
      if (!CAMERA) {
        Canv.enabled = true;
        Loading_Text.enabled = true;
        Loading = true;
        StartCoroutine(Loading_Delay(1));
        ButonsToggle = true;
        OldToggle = false;
      }
    }
  }
  /// <summary>
  /// Copies every UI reference and state flag from the main camera's holder instance onto this
  /// player instance; it must run before Update draws, or the fields used there stay unassigned.
  /// </summary>
  public void GetHud() {
    if (Camera.main.GetComponent<Hud_PlayerBehavior>() != null) {
      StaminaBar = Camera.main.GetComponent<Hud_PlayerBehavior>().StaminaBar;
      Assassin_Icon = Camera.main.GetComponent<Hud_PlayerBehavior>().Assassin_Icon;
      Experience_Bar = Camera.main.GetComponent<Hud_PlayerBehavior>().Experience_Bar;
      Iv_Icon = Camera.main.GetComponent<Hud_PlayerBehavior>().Iv_Icon;
      Ded_Eye = Camera.main.GetComponent<Hud_PlayerBehavior>().Ded_Eye;
      OxigemBar = Camera.main.GetComponent<Hud_PlayerBehavior>().OxigemBar;
      Temperature = Camera.main.GetComponent<Hud_PlayerBehavior>().Temperature;
      Texto_Combate = Camera.main.GetComponent<Hud_PlayerBehavior>().Texto_Combate;
      Objective_Text = Camera.main.GetComponent<Hud_PlayerBehavior>().Objective_Text;
      Level_Text = Camera.main.GetComponent<Hud_PlayerBehavior>().Level_Text;
      Loading_Text = Camera.main.GetComponent<Hud_PlayerBehavior>().Loading_Text;
      // Arrays are reference types, so this instance and the holder then share the same Image and
      // Text arrays rather than copies.
      Life_Heart = Camera.main.GetComponent<Hud_PlayerBehavior>().Life_Heart;
      Perks_Image = Camera.main.GetComponent<Hud_PlayerBehavior>().Perks_Image;
      PerksBG2 = Camera.main.GetComponent<Hud_PlayerBehavior>().PerksBG2;
      Iv_Space = Camera.main.GetComponent<Hud_PlayerBehavior>().Iv_Space;
      Button_Icons = Camera.main.GetComponent<Hud_PlayerBehavior>().Button_Icons;
      Button_BG = Camera.main.GetComponent<Hud_PlayerBehavior>().Button_BG;
      Keyboard_Icons = Camera.main.GetComponent<Hud_PlayerBehavior>().Keyboard_Icons;
      Gamepad_Icons = Camera.main.GetComponent<Hud_PlayerBehavior>().Gamepad_Icons;
      Counter = Camera.main.GetComponent<Hud_PlayerBehavior>().Counter;
      Button_Text = Camera.main.GetComponent<Hud_PlayerBehavior>().Button_Text;
      Mouse_Position_Mouse = Camera.main.GetComponent<Hud_PlayerBehavior>().Mouse_Position_Mouse;
      // These flags are value copies taken at the moment of the call; later changes on the holder
      // are not mirrored.
      Loading = Camera.main.GetComponent<Hud_PlayerBehavior>().Loading;
      ButonsToggle = Camera.main.GetComponent<Hud_PlayerBehavior>().ButonsToggle;
      OldToggle = Camera.main.GetComponent<Hud_PlayerBehavior>().OldToggle;
      Enable_Mouse = Camera.main.GetComponent<Hud_PlayerBehavior>().Enable_Mouse;
      Painel = Camera.main.GetComponent<Hud_PlayerBehavior>().Painel;
      Canv = Camera.main.GetComponent<Hud_PlayerBehavior>().Canv;
    }
  }
  /// <summary>
  /// Ends the loading phase after Delay seconds of scaled game time: Loading goes false so the perk
  /// slots can show, and the loading text is hidden.
  /// </summary>
  private IEnumerator Loading_Delay(float Delay) {
    yield return new WaitForSeconds(Delay);
    Loading = false;
    Loading_Text.enabled = false;
  }
  /// <summary>
  /// Hides the shared canvas only for a networked player; a local player's canvas is left as it is.
  /// </summary>
  public void ResetCanvas() {
    if (GetComponent<Online_Player>() != null){
      Canv.enabled = false;
    }
  }
  // Update is called once per frame
  void Update() {
    // Each call below reads components on this player object and assumes the UI references were
    // already filled by the Inspector or GetHud.
    if (!CAMERA) {
      UI_Shit();
      Life_Points();
      Perk_Shit();
      Perk_Icons();
      Inventary_Hud();
      Buttons_Behaviors();
      Mouse_Text_Behavior();
      TemperatureHUD();
    }
  }
  void UI_Shit() {
    // Stamina is mapped onto a 0..1 bar by dividing by 5; for example, a stamina of 2.5 fills half
    // the bar.
    StaminaBar.fillAmount = GetComponent<Movement_Script>().Stamina / 5;
    // Both operands are cast to float so the ratio is fractional; for example, 30 of 60 oxygen
    // gives 0.5 instead of integer division's 0.
    OxigemBar.fillAmount = (float)GetComponent<Player_Status>().Oxigem / (float)GetComponent<Player_Status>().MaxOxigem;
    if (GetComponent<Player_Status>() != null) {
      if (GetComponent<Player_Status>().Combate_Mode == true) {
        Texto_Combate.text = "ON";
        Texto_Combate.color = Color.green;
      }
      else if (GetComponent<Player_Status>().Combate_Mode == false) {
        Texto_Combate.text = "OFF";
        Texto_Combate.color = Color.red;
      }
      if (GetComponent<Player_Status>().Assassino == false) {
        Assassin_Icon.enabled = false;
      }
      else {
        Assassin_Icon.enabled = true;
      }
    }
    if (GetComponent<OBJETIVO_PLAYERS>() != null) {
      if (Objective_Text != null) {
        // The player's objective number indexes the camera's OBJETIVOS list, so it must be a valid
        // index into List_Objetivos.
        int id = this.gameObject.GetComponent<OBJETIVO_PLAYERS>().OBJECTIVE;
        Objective_Text.text = Camera.main.GetComponent<OBJETIVOS>().List_Objetivos[id];
      }
    }
    if (GetComponent<Perks_Player>() != null) {
      if (Experience_Bar != null) {
        // Float ratio of current to maximum XP; for example, 45 of 100 fills 0.45 of the bar.
        Experience_Bar.fillAmount = (float)GetComponent<Perks_Player>().XP_Points / (float)GetComponent<Perks_Player>().Max_XP;
      }
      if (Level_Text != null) {
        Level_Text.text = GetComponent<Perks_Player>().Level.ToString();
      }
    }
  }
  void Mouse_Text_Behavior() {
    // Mouse text visibility and content are mirrored each frame from the camera's
    // Enable_Mouse_Text component, not from this player.
    Enable_Mouse = Camera.main.GetComponent<Enable_Mouse_Text>().Text_Mouse;
    Mouse_Position_Mouse.enabled = Enable_Mouse;
    Mouse_Position_Mouse.text = Camera.main.GetComponent<Enable_Mouse_Text>().Text;
  }
  void TemperatureHUD() {
    if (Temperature != null) {
      // The bar covers 30 to 40 degrees: 30 gives 0, 35 gives 0.5 and 40 gives 1.
      Temperature.fillAmount = (GetComponent<Player_Status>().Temperature - 30) / 10;
      // The offset above 30 is truncated to an integer and picks a colour; for example, 36.7 gives
      // 6 and orange. Offsets with no case (2, 5, 7, 9 and up, or negative) leave the colour from
      // the last matching frame.
      switch ((int)(GetComponent<Player_Status>().Temperature - 30)) {
        case 0:
          Temperature.color = Color.black;
          break;
        case 1:
          Temperature.color = Color.cyan;
          break;
        case 3:
          Temperature.color = Color.green;
          break;
        case 4:
          Temperature.color = Color.magenta;
          break;
        case 6:
          Temperature.color = new Color(1, 0.6f, 0.1f);
          break;
        case 8:
          Temperature.color = Color.red;
          break;
      }
    }
    // The overlay tints the screen warm above 36.5 and cold below 35.5, and stays off between
    // them, both ends included.
    if (Painel != null) {
      Color Col = Color.white;
      if (GetComponent<Player_Status>().Temperature > 36.5) {
        Col.r = 1;
        Col.g = 0.24f;
        Col.b = 0;
        // Alpha grows with the distance from 36: at 39 the deviation is 0.3 and alpha is 0.3 /
        // 3.5, about 0.086.
        float Deviation = ((GetComponent<Player_Status>().Temperature - 36f) / 10f);
        Col.a = Deviation / 3.5f;
        Painel.enabled = true;
        Painel.color = Col;
      }
      else if (GetComponent<Player_Status>().Temperature < 35.5) {
        Col.r = 0;
        Col.g = 0.78f;
        Col.b = 1;
        // The cold tint uses a larger divisor, so it fades in more slowly: at 31 the deviation is
        // 0.5 and alpha is 0.5 / 5 = 0.1.
        float Deviation = ((36 - GetComponent<Player_Status>().Temperature) / 10f);
        Col.a = Deviation / 5f;
        Painel.enabled = true;
        Painel.color = Col;
      }
      else {
        Painel.enabled = false;
      }
    }
  }
  void Perk_Icons() {
    // For each perk slot, the perk id stored at that position selects the sprite from the camera's
    // Perks table and the name for the hover text; Perk_List and Perk_List_Name must have at least
    // as many entries as Perks_Image.
    for (int ct = 0; ct < Perks_Image.Length; ct++) {
      int ID = GetComponent<Perks_Player>().Perk_List[ct];
      Perks_Image[ct].sprite = Camera.main.GetComponent<Perks>().Perk_Images[ID];
      Perks_Image[ct].GetComponent<Mouse_Number>().Name_Item = GetComponent<Perks_Player>().Perk_List_Name[ct];
    }
  }
  void Inventary_Hud() {
    // Integer division, so the selector sits one twentieth of the screen height above the slot;
    // for example, 1080 gives 54 pixels.
    int distance = Screen.height / 20;
    // The selector is red while the player is aiming and cyan otherwise.
    if (GetComponent<Player_Status>().Aiming == true) {
      Iv_Icon.color = Color.red;
    }
    else {
      Iv_Icon.color = Color.cyan;
    }
    // Moves the selector above the slot for the current item; values outside 0..4 leave it where
    // it was.
    switch (GetComponent<Inventory>().Current_Item) {
      case 0:
        Iv_Icon.transform.position = new Vector3(Iv_Space[0].transform.position.x, Iv_Space[0].transform.position.y + distance, Iv_Space[0].transform.position.z);
        break;
      case 1:
        Iv_Icon.transform.position = new Vector3(Iv_Space[1].transform.position.x, Iv_Space[1].transform.position.y + distance, Iv_Space[1].transform.position.z);
        break;
      case 2:
        Iv_Icon.transform.position = new Vector3(Iv_Space[2].transform.position.x, Iv_Space[2].transform.position.y + distance, Iv_Space[2].transform.position.z);
        break;
      case 3:
        Iv_Icon.transform.position = new Vector3(Iv_Space[3].transform.position.x, Iv_Space[3].transform.position.y + distance, Iv_Space[3].transform.position.z);
        break;
      case 4:
        Iv_Icon.transform.position = new Vector3(Iv_Space[4].transform.position.x, Iv_Space[4].transform.position.y + distance, Iv_Space[4].transform.position.z);
        break;
    }
    // The loop runs over the inventory's item array and indexes Iv_Space and Counter with the same
    // index, so both UI arrays need at least as many entries as Itens.
    for (int ct = 0; ct < GetComponent<Inventory>().Itens.Length; ct++) {
      if (GetComponent<Inventory>().Itens[ct] != null) {
        // The item's ITEM_ID indexes the camera's icon table, so it must be valid for
        // Inventory_Images and Inventory_ID_Name.
        Iv_Space[ct].sprite = Camera.main.GetComponent<Inventory_Icons>().Inventory_Images[GetComponent<Inventory>().Itens[ct].GetComponent<Item_PickUp>().ITEM_ID];
        // Gun_Behavior is checked before Extintor_Behavior, so an item with both shows the gun's
        // ammo; an item with neither hides the counter.
        if (GetComponent<Inventory>().Itens[ct].GetComponent<Gun_Behavior>()) {
          Counter[ct].enabled = true;
          Counter[ct].text = GetComponent<Inventory>().Itens[ct].GetComponent<Gun_Behavior>().Ammo.ToString();
        }
        else if (GetComponent<Inventory>().Itens[ct].GetComponent<Extintor_Behavior>()) {
          Counter[ct].enabled = true;
          // The extinguisher's Ammo is cast to int before display, which drops the fraction; for
          // example, 12.8 shows as "12".
          Counter[ct].text = ((int)GetComponent<Inventory>().Itens[ct].GetComponent<Extintor_Behavior>().Ammo).ToString();
        }
        else {
          Counter[ct].enabled = false;
        }
        Iv_Space[ct].GetComponent<Mouse_Number>().Name_Item = Camera.main.GetComponent<Inventory_Icons>().Inventory_ID_Name[GetComponent<Inventory>().Itens[ct].GetComponent<Item_PickUp>().ITEM_ID];
        // A filled slot is drawn fully opaque in white, so the icon's own colours show.
        Color_Col = Color.white;
        Color_Col.a = 1;
        Iv_Space[ct].color = Color_Col;
      }
      else {
        // An empty slot is made fully transparent, loses its sprite, hides its counter, and its
        // hover name becomes a single space.
        Color_Col = Color.white;
        Color_Col.a = 0;
        Iv_Space[ct].color = Color_Col;
        Iv_Space[ct].sprite = null;
        Iv_Space[ct].GetComponent<Mouse_Number>().Name_Item = " ";
        Counter[ct].enabled = false;
      }
    }
  }
  void Buttons_Behaviors() {
    // Hud_Controler on the camera decides the input mode each frame; true selects Gamepad_Icons.
    ButonsToggle = Camera.main.GetComponent<Hud_Controler>().Controler;
    // Sprites are swapped only on the frame the mode changes, which needs Keyboard_Icons and
    // Gamepad_Icons to have at least as many entries as Button_Icons.
    if (ButonsToggle != OldToggle) {
      for (int ct = 0; ct < Button_Icons.Length; ct++) {
        if (!ButonsToggle) {
          Button_Icons[ct].sprite = Keyboard_Icons[ct];
        }
        else {
          Button_Icons[ct].sprite = Gamepad_Icons[ct];
        }
      }
      OldToggle = ButonsToggle;
    }
    // Prompt slots 3, 4 and 5 are resized every frame to fit the chosen icon set: keyboard icons
    // are wider (20, 30, 15) than gamepad icons (10, 14, 14).
    if (!ButonsToggle) {
      Button_Icons[3].rectTransform.sizeDelta = new Vector2(20, 10);
      Button_Icons[4].rectTransform.sizeDelta = new Vector2(30, 10);
      Button_Icons[5].rectTransform.sizeDelta = new Vector2(15, 10);
    }
    else {
      Button_Icons[3].rectTransform.sizeDelta = new Vector2(10, 10);
      Button_Icons[4].rectTransform.sizeDelta = new Vector2(14, 10);
      Button_Icons[5].rectTransform.sizeDelta = new Vector2(14, 10);
    }
    if (GetComponent<Player_Status>() != null) {
      if (GetComponent<Inventory>() != null) {
        // Slot 2 (drop or throw) and slot 4 (aim) appear only in combat mode with an item held;
        // otherwise slots 4 and 5 are cleared, and slot 5 can be turned back on later in this
        // method.
        if (GetComponent<Player_Status>().Combate_Mode == true && GetComponent<Aim_Behavior>().Current_Hold_Item != null) {
          if (GetComponent<Player_Status>().Aiming == true) {
            Button_Text[2].text = "Throw";
            Button_BG[2].enabled = true;
            Button_Icons[2].enabled = true;
            Button_Text[4].text = "Aimming";
            Button_BG[4].enabled = true;
            Button_Icons[4].enabled = true;
          }
          else {
            Button_Text[2].text = "Drop";
            Button_BG[2].enabled = true;
            Button_Icons[2].enabled = true;
            Button_Text[4].text = "Aim";
            Button_BG[4].enabled = true;
            Button_Icons[4].enabled = true;
          }
        }
        else {
          Button_Text[4].text = "";
          Button_BG[4].enabled = false;
          Button_Icons[4].enabled = false;
          Button_Text[5].text = "";
          Button_BG[5].enabled = false;
          Button_Icons[5].enabled = false;
        }
        // While an item is held, slot 0 offers Reload only for a non-throwable gun, and slot 2 is
        // written again, so this line decides its text: Throw in combat while aiming, Drop
        // otherwise.
        if (GetComponent<Aim_Behavior>().Current_Hold_Item != null) {
          if (GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Gun_Behavior>() != null) {
            if (GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Gun_Behavior>().Throwable == false) {
              Button_Text[0].text = "Reload";
              Button_BG[0].enabled = true;
              Button_Icons[0].enabled = true;
            }
            else {
              Button_Text[0].text = "";
              Button_BG[0].enabled = false;
              Button_Icons[0].enabled = false;
            }
          }
          else {
            Button_Text[0].text = "";
            Button_BG[0].enabled = false;
            Button_Icons[0].enabled = false;
          }
          // This write replaces the slot 2 text set in the combat block above; with no held item,
          // slot 2 is cleared instead.
          Button_Text[2].text = GetComponent<Player_Status>().Combate_Mode && GetComponent<Player_Status>().Aiming ? "Throw" : "Drop";
          Button_BG[2].enabled = true;
          Button_Icons[2].enabled = true;
        }
        else {
          Button_Text[0].text = "";
          Button_BG[0].enabled = false;
          Button_Icons[0].enabled = false;
          Button_Text[2].text = "";
          Button_BG[2].enabled = false;
          Button_Icons[2].enabled = false;
        }
        // Slots 1, 3 and 5 are set only when a Collider_HUD exists among the children; without
        // one, they keep whatever an earlier frame left.
        if (GetComponentInChildren<Collider_HUD>() != null) {
          // When not aiming, slot 3 offers Run unless the player is dead or faking death, slot 5
          // is cleared, and slot 1 shows the action for the object in ITEM.
          if (GetComponent<Player_Status>().Aiming == false) {
            if (GetComponent<Player_Status>().Dead == false && GetComponent<Player_Status>().FakeDead == false) {
              Button_Text[3].text = "Run";
              Button_BG[3].enabled = true;
              Button_Icons[3].enabled = true;
            }
            else {
              Button_Text[3].text = "";
              Button_BG[3].enabled = false;
              Button_Icons[3].enabled = false;
            }
            Button_Text[5].text = "";
            Button_BG[5].enabled = false;
            Button_Icons[5].enabled = false;
            // The tag of the object in range picks the slot 1 verb; an untagged or unlisted object
            // clears the slot.
            if (GetComponentInChildren<Collider_HUD>().ITEM != null) {
              Button_BG[1].enabled = true;
              Button_Icons[1].enabled = true;
              if (GetComponentInChildren<Collider_HUD>().ITEM.CompareTag("ITEM")) {
                Button_Text[1].text = "Take";
              }
              else if (GetComponentInChildren<Collider_HUD>().ITEM.CompareTag("HIDE")) {
                Button_Text[1].text = "Hide";
              }
              else if (GetComponentInChildren<Collider_HUD>().ITEM.CompareTag("LIGHT_PLUG")) {
                Button_Text[1].text = "Use";
              }
              else if (GetComponentInChildren<Collider_HUD>().ITEM.CompareTag("THROW")) {
                Button_Text[1].text = "Pull";
              }
              else if (GetComponentInChildren<Collider_HUD>().ITEM.CompareTag("TOGGLE")) {
                // Toggle objects of Type 1 alternate Open and Close by their Active flag; any
                // other type shows Press.
                if (GetComponentInChildren<Collider_HUD>().ITEM.GetComponent<Toggle_Behavior>().Type == 1) {
                  if (GetComponentInChildren<Collider_HUD>().ITEM.GetComponent<Toggle_Behavior>().Active == false) {
                    Button_Text[1].text = "Open";
                  }
                  else {
                    Button_Text[1].text = "Close";
                  }
                }
                else {
                  Button_Text[1].text = "Press";
                }
              }
              else if (GetComponentInChildren<Collider_HUD>().ITEM.CompareTag("CHEST")) {
                if (GetComponentInChildren<Collider_HUD>().ITEM.GetComponent<Chest_Behavior>().Open == false) {
                  Button_Text[1].text = "Open";
                }
                else {
                  Button_Text[1].text = "Close";
                }
              }
              else {
                Button_Text[1].text = "";
                Button_BG[1].enabled = false;
                Button_Icons[1].enabled = false;
              }
            }
            else {
              Button_Text[1].text = "";
              Button_BG[1].enabled = false;
              Button_Icons[1].enabled = false;
            }
          }
          else {
            // While aiming, slot 3 offers Wake if the player is faking death and Lay down
            // otherwise.
            if (GetComponent<Player_Status>().FakeDead) {
              Button_Text[3].text = "Wake";
              Button_BG[3].enabled = true;
              Button_Icons[3].enabled = true;
            }
            else {
              Button_Text[3].text = "Lay down";
              Button_BG[3].enabled = true;
              Button_Icons[3].enabled = true;
            }
            // While aiming, slot 5 is the use action of the held item and slot 1 offers Swing for
            // items with Melle_Enable; a held item with none of the listed components leaves slots
            // 1 and 5 as they were.
            if (GetComponent<Aim_Behavior>().Current_Hold_Item != null) {
              if (GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Gun_Behavior>() != null) {
                // A gun with no ammo clears both slot 5 and slot 1, so Swing is not offered while
                // it is empty.
                if (GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Gun_Behavior>().Ammo > 0) {
                  if (GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Gun_Behavior>().Throwable == false) {
                    Button_Text[5].text = "Shot";
                    Button_BG[5].enabled = true;
                    Button_Icons[5].enabled = true;
                    if (GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Melle_Enable>() != null) {
                      Button_Text[1].text = "Swing";
                      Button_BG[1].enabled = true;
                      Button_Icons[1].enabled = true;
                    }
                  }
                  else {
                    Button_Text[5].text = "Throw";
                    Button_BG[5].enabled = true;
                    Button_Icons[5].enabled = true;
                    if (GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Melle_Enable>() != null) {
                      Button_Text[1].text = "Swing";
                      Button_BG[1].enabled = true;
                      Button_Icons[1].enabled = true;
                    }
                  }
                }
                else {
                  Button_Text[5].text = "";
                  Button_BG[5].enabled = false;
                  Button_Icons[5].enabled = false;
                  Button_Text[1].text = "";
                  Button_BG[1].enabled = false;
                  Button_Icons[1].enabled = false;
                }
              }
              else if (GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Extintor_Behavior>() != null) {
                Button_Text[5].text = "Shot";
                Button_BG[5].enabled = true;
                Button_Icons[5].enabled = true;
                if (GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Melle_Enable>() != null) {
                  Button_Text[1].text = "Swing";
                  Button_BG[1].enabled = true;
                  Button_Icons[1].enabled = true;
                }
              }
              else if (GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Health_Recovery>() != null) {
                if (GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Health_Recovery>().Medicine == true) {
                  Button_Text[1].text = "Heal";
                  Button_BG[1].enabled = true;
                  Button_Icons[1].enabled = true;
                }
                else {
                  Button_Text[1].text = "Eat";
                  Button_BG[1].enabled = true;
                  Button_Icons[1].enabled = true;
                }
              }
              else if (GetComponent<Aim_Behavior>().Current_Hold_Item.GetComponent<Trap_Place>() != null) {
                Button_Text[1].text = "Place";
                Button_BG[1].enabled = true;
                Button_Icons[1].enabled = true;
              }
            }
            else {
              Button_Text[1].text = "";
              Button_BG[1].enabled = false;
              Button_Icons[1].enabled = false;
              Button_Text[5].text = "";
              Button_BG[5].enabled = false;
              Button_Icons[5].enabled = false;
            }
          }
        }
        // A hidden player flagged LakeBoy has slot 2 replaced with a teleport prompt, after every
        // other slot 2 write in this frame.
        if (GetComponent<Player_Status>().Hidden == true) {
          if (GetComponent<Player_Status>().LakeBoy == true) {
            // The player's ID picks an entry in the camera's Set array, and that entry indexes
            // Teleport_Position; the name comes from the GameObject that holds the HidePosition
            // component.
            string Container = Camera.main.GetComponent<Especial_Perk_Teleport>().Teleport_Position[Camera.main.GetComponent<Especial_Perk_Teleport>().Set[GetComponent<Player_Status>().ID]].GetComponent<HidePosition>().name.ToString();
            Button_Text[2].text = "Teleport " + Container;
            Button_BG[2].enabled = true;
            Button_Icons[2].enabled = true;
          }
        }
      }
    }
  }
  void Perk_Shit() {
    // During the loading phase all five perk slots are hidden; PerksBG2 and Perks_Image need at
    // least five entries.
    if (Loading == true) {
      for (int ct = 0; ct < 5; ct++) {
        PerksBG2[ct].enabled = false;
        Perks_Image[ct].enabled = false;
      }
    }
    else {
      // After loading, slots 0 and 1 are always shown and the player's level opens the rest.
      bool IsAssassin = GetComponent<Player_Status>().Assassino;
      PerksBG2[0].enabled = true;
      PerksBG2[1].enabled = true;
      Perks_Image[0].enabled = true;
      Perks_Image[1].enabled = true;
      // Below level 5, slot 2 is shown only for the assassin, and slots 3 and 4 stay hidden.
      if (GetComponent<Perks_Player>().Level < 5) {
        if (IsAssassin == true) {
          PerksBG2[2].enabled = true;
          Perks_Image[2].enabled = true;
        }
        else {
          PerksBG2[2].enabled = false;
          Perks_Image[2].enabled = false;
        }
        PerksBG2[0].enabled = true;
        PerksBG2[1].enabled = true;
        PerksBG2[3].enabled = false;
        PerksBG2[4].enabled = false;

        Perks_Image[0].enabled = true;
        Perks_Image[1].enabled = true;
        Perks_Image[3].enabled = false;
        Perks_Image[4].enabled = false;
      }
      else if (GetComponent<Perks_Player>().Level >= 5 && GetComponent<Perks_Player>().Level < 10) {
        PerksBG2[2].enabled = true;
        Perks_Image[2].enabled = true;
      }
      else if (GetComponent<Perks_Player>().Level >= 10 && GetComponent<Perks_Player>().Level < 20) {
        PerksBG2[2].enabled = true;
        Perks_Image[2].enabled = true;
        PerksBG2[3].enabled = true;
        PerksBG2[4].enabled = false;
        Perks_Image[3].enabled = true;
        Perks_Image[4].enabled = false;
      }
      else if (GetComponent<Perks_Player>().Level >= 20) {
        PerksBG2[2].enabled = true;
        Perks_Image[2].enabled = true;
        PerksBG2[3].enabled = true;
        PerksBG2[4].enabled = true;
        Perks_Image[3].enabled = true;
        Perks_Image[4].enabled = true;
      }
    }
  }
  void Life_Points() {
    // The dead-eye image is shown exactly while the player is dead.
    if (GetComponent<Player_Status>().Dead == true) {
      Ded_Eye.enabled = true;
    }
    else {
      Ded_Eye.enabled = false;
    }
    // The number of visible hearts comes from maximum hit points: 4 up to 5 shows one, 5 up to 9
    // two, 9 up to 13 three, 13 up to 17 four, and 17 to 20 five. Values below 4 or above 20 leave
    // the hearts unchanged.
    if (GetComponent<Player_Status>().Max_Hit_Point >= 4 && GetComponent<Player_Status>().Max_Hit_Point < 5) {
      Life_Heart[0].enabled = true;
      Life_Heart[1].enabled = false;
      Life_Heart[2].enabled = false;
      Life_Heart[3].enabled = false;
      Life_Heart[4].enabled = false;
    }
    else
    if (GetComponent<Player_Status>().Max_Hit_Point > 4 && GetComponent<Player_Status>().Max_Hit_Point >= 5 && GetComponent<Player_Status>().Max_Hit_Point <= 8) {
      Life_Heart[0].enabled = true;
      Life_Heart[1].enabled = true;
      Life_Heart[2].enabled = false;
      Life_Heart[3].enabled = false;
      Life_Heart[4].enabled = false;
    }
    else
    if (GetComponent<Player_Status>().Max_Hit_Point >= 8 && GetComponent<Player_Status>().Max_Hit_Point < 9) {
      Life_Heart[0].enabled = true;
      Life_Heart[1].enabled = true;
      Life_Heart[2].enabled = false;
      Life_Heart[3].enabled = false;
      Life_Heart[4].enabled = false;
    }
    else
    if (GetComponent<Player_Status>().Max_Hit_Point > 8 && GetComponent<Player_Status>().Max_Hit_Point >= 9 && GetComponent<Player_Status>().Max_Hit_Point <= 12) {
      Life_Heart[0].enabled = true;
      Life_Heart[1].enabled = true;
      Life_Heart[2].enabled = true;
      Life_Heart[3].enabled = false;
      Life_Heart[4].enabled = false;
    }
    else
    if (GetComponent<Player_Status>().Max_Hit_Point >= 12 && GetComponent<Player_Status>().Max_Hit_Point < 13) {
      Life_Heart[0].enabled = true;
      Life_Heart[1].enabled = true;
      Life_Heart[2].enabled = true;
      Life_Heart[3].enabled = false;
      Life_Heart[4].enabled = false;
    }
    else
    if (GetComponent<Player_Status>().Max_Hit_Point > 12 && GetComponent<Player_Status>().Max_Hit_Point >= 13 && GetComponent<Player_Status>().Max_Hit_Point <= 16) {
      Life_Heart[0].enabled = true;
      Life_Heart[1].enabled = true;
      Life_Heart[2].enabled = true;
      Life_Heart[3].enabled = true;
      Life_Heart[4].enabled = false;
    }
    else
    if (GetComponent<Player_Status>().Max_Hit_Point >= 16 && GetComponent<Player_Status>().Max_Hit_Point < 17) {
      Life_Heart[0].enabled = true;
      Life_Heart[1].enabled = true;
      Life_Heart[2].enabled = true;
      Life_Heart[3].enabled = true;
      Life_Heart[4].enabled = false;
    }
    else
    if (GetComponent<Player_Status>().Max_Hit_Point > 16 && GetComponent<Player_Status>().Max_Hit_Point >= 17 && GetComponent<Player_Status>().Max_Hit_Point <= 20) {
      Life_Heart[0].enabled = true;
      Life_Heart[1].enabled = true;
      Life_Heart[2].enabled = true;
      Life_Heart[3].enabled = true;
      Life_Heart[4].enabled = true;
    }
    else
    if (GetComponent<Player_Status>().Max_Hit_Point == 20) {
      Life_Heart[0].enabled = true;
      Life_Heart[1].enabled = true;
      Life_Heart[2].enabled = true;
      Life_Heart[3].enabled = true;
      Life_Heart[4].enabled = true;
    }
    // Each heart holds four hit points, one quarter of fill per point, filled from heart 0 upward;
    // for example, 10 hit points fill hearts 0 and 1 and half of heart 2. Values outside 0..20
    // leave the fills unchanged.
    switch (GetComponent<Player_Status>().Hit_Point) {
      case 0:
        Life_Heart[0].fillAmount = 0;
        Life_Heart[1].fillAmount = 0;
        Life_Heart[2].fillAmount = 0;
        Life_Heart[3].fillAmount = 0;
        Life_Heart[4].fillAmount = 0;
        break;
      case 1:
        Life_Heart[0].fillAmount = 0.25f;
        Life_Heart[1].fillAmount = 0;
        Life_Heart[2].fillAmount = 0;
        Life_Heart[3].fillAmount = 0;
        Life_Heart[4].fillAmount = 0;
        break;
      case 2:
        Life_Heart[0].fillAmount = 0.5f;
        Life_Heart[1].fillAmount = 0;
        Life_Heart[2].fillAmount = 0;
        Life_Heart[3].fillAmount = 0;
        Life_Heart[4].fillAmount = 0;
        break;
      case 3:
        Life_Heart[0].fillAmount = 0.75f;
        Life_Heart[1].fillAmount = 0;
        Life_Heart[2].fillAmount = 0;
        Life_Heart[3].fillAmount = 0;
        Life_Heart[4].fillAmount = 0;
        break;
      case 4:
        Life_Heart[0].fillAmount = 1f;
        Life_Heart[1].fillAmount = 0;
        Life_Heart[2].fillAmount = 0;
        Life_Heart[3].fillAmount = 0;
        Life_Heart[4].fillAmount = 0;
        break;
      case 5:
        Life_Heart[0].fillAmount = 1f;
        Life_Heart[1].fillAmount = 0.25f;
        Life_Heart[2].fillAmount = 0;
        Life_Heart[3].fillAmount = 0;
        Life_Heart[4].fillAmount = 0;
        break;
      case 6:
        Life_Heart[0].fillAmount = 1f;
        Life_Heart[1].fillAmount = 0.5f;
        Life_Heart[2].fillAmount = 0;
        Life_Heart[3].fillAmount = 0;
        Life_Heart[4].fillAmount = 0;
        break;
      case 7:
        Life_Heart[0].fillAmount = 1f;
        Life_Heart[1].fillAmount = 0.75f;
        Life_Heart[2].fillAmount = 0;
        Life_Heart[3].fillAmount = 0;
        Life_Heart[4].fillAmount = 0;
        break;
      case 8:
        Life_Heart[0].fillAmount = 1f;
        Life_Heart[1].fillAmount = 1f;
        Life_Heart[2].fillAmount = 0;
        Life_Heart[3].fillAmount = 0;
        Life_Heart[4].fillAmount = 0;
        break;
      case 9:
        Life_Heart[0].fillAmount = 1f;
        Life_Heart[1].fillAmount = 1f;
        Life_Heart[2].fillAmount = 0.25f;
        Life_Heart[3].fillAmount = 0;
        Life_Heart[4].fillAmount = 0;
        break;
      case 10:
        Life_Heart[0].fillAmount = 1f;
        Life_Heart[1].fillAmount = 1f;
        Life_Heart[2].fillAmount = 0.5f;
        Life_Heart[3].fillAmount = 0;
        Life_Heart[4].fillAmount = 0;
        break;
      case 11:
        Life_Heart[0].fillAmount = 1f;
        Life_Heart[1].fillAmount = 1f;
        Life_Heart[2].fillAmount = 0.75f;
        Life_Heart[3].fillAmount = 0;
        Life_Heart[4].fillAmount = 0;
        break;
      case 12:
        Life_Heart[0].fillAmount = 1f;
        Life_Heart[1].fillAmount = 1f;
        Life_Heart[2].fillAmount = 1f;
        Life_Heart[3].fillAmount = 0;
        Life_Heart[4].fillAmount = 0;
        break;
      case 13:
        Life_Heart[0].fillAmount = 1f;
        Life_Heart[1].fillAmount = 1f;
        Life_Heart[2].fillAmount = 1f;
        Life_Heart[3].fillAmount = 0.25f;
        Life_Heart[4].fillAmount = 0;
        break;
      case 14:
        Life_Heart[0].fillAmount = 1f;
        Life_Heart[1].fillAmount = 1f;
        Life_Heart[2].fillAmount = 1f;
        Life_Heart[3].fillAmount = 0.5f;
        Life_Heart[4].fillAmount = 0;
        break;
      case 15:
        Life_Heart[0].fillAmount = 1f;
        Life_Heart[1].fillAmount = 1f;
        Life_Heart[2].fillAmount = 1f;
        Life_Heart[3].fillAmount = 0.75f;
        Life_Heart[4].fillAmount = 0;
        break;
      case 16:
        Life_Heart[0].fillAmount = 1f;
        Life_Heart[1].fillAmount = 1f;
        Life_Heart[2].fillAmount = 1f;
        Life_Heart[3].fillAmount = 1f;
        Life_Heart[4].fillAmount = 0;
        break;
      case 17:
        Life_Heart[0].fillAmount = 1f;
        Life_Heart[1].fillAmount = 1f;
        Life_Heart[2].fillAmount = 1f;
        Life_Heart[3].fillAmount = 1f;
        Life_Heart[4].fillAmount = 0.25f;
        break;
      case 18:
        Life_Heart[0].fillAmount = 1f;
        Life_Heart[1].fillAmount = 1f;
        Life_Heart[2].fillAmount = 1f;
        Life_Heart[3].fillAmount = 1f;
        Life_Heart[4].fillAmount = 0.5f;
        break;
      case 19:
        Life_Heart[0].fillAmount = 1f;
        Life_Heart[1].fillAmount = 1f;
        Life_Heart[2].fillAmount = 1f;
        Life_Heart[3].fillAmount = 1f;
        Life_Heart[4].fillAmount = 0.75f;
        break;
      case 20:
        Life_Heart[0].fillAmount = 1f;
        Life_Heart[1].fillAmount = 1f;
        Life_Heart[2].fillAmount = 1f;
        Life_Heart[3].fillAmount = 1f;
        Life_Heart[4].fillAmount = 1f;
        break;
    }
  }
}
