/*
 * Drives a menu where four characters, each shown by a DisparoPlayer, are renamed and upgraded by
 * spending medals held on a SAveManager found at Start. Each slot's level, specialty and name live
 * on that SAveManager, and every change to them is followed by a call to Guardar. Each purchase
 * takes two steps. An upgradepig or chooseespeciality call made while accept is false only opens a
 * panel. confirm() then sets accept, and the next such call spends the medals, spawns confetti and
 * medal prefabs through the CrearMedallas coroutine, and clears accept again. ParaVisualizar turns
 * the stored level and specialty into visible rank and accessory objects and refreshes the medal
 * label.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds one set of inspector references per slot, numbered 1 to 4: input field, specialty menu,
/// confirmation panel, name label and DisparoPlayer. The methods for slot N touch only the slot-N
/// references and the matching SAveManager fields.
/// </summary>
public class UpgradeControl : MonoBehaviour
{

    /// <summary>
    /// Resolved in Start from the object tagged GameController. Every other method dereferences it,
    /// so none of them may run before Start.
    /// </summary>
    private SAveManager savemanager;

    public GameObject prefabMedalla;
    /// <summary>
    /// Holds only the most recently spawned medal. CrearMedallas overwrites it on each spawn, and
    /// nothing else reads it.
    /// </summary>
    private GameObject tempMedalla;
    public Text medalCount;

    /// <summary>
    /// Spawned once per completed level or specialty purchase, one unit below that slot's
    /// confirmation panel.
    /// </summary>
    public GameObject prefabConfetis;

    /// <summary>
    /// Scratch position reused by every purchase to place the confetti: the confirmation panel's x,
    /// its y minus 1, and a fixed z of -8.21.
    /// </summary>
    private Vector3 pos;

    public InputField input1;
    public InputField input2;
    public InputField input3;
    public InputField input4;

    public GameObject especialmenu1;
    public GameObject especialmenu2;
    public GameObject especialmenu3;
    public GameObject especialmenu4;

    public GameObject confirmation1;
    public GameObject confirmation2;
    public GameObject confirmation3;
    public GameObject confirmation4;

    public Text name1;
    public Text name2;
    public Text name3;
    public Text name4;

    public DisparoPlayer player1;
    public DisparoPlayer player2;
    public DisparoPlayer player3;
    public DisparoPlayer player4;

    /// <summary>
    /// Shared by all four slots. It is set only by confirm() and cleared after each completed
    /// purchase. A confirm is therefore used by the next upgrade or specialty call that reaches a
    /// purchase, whatever its slot.
    /// </summary>
    public bool accept = false;
    /// <summary>
    /// Specialty picked in the open specialty menu. The first chooseespeciality call writes it and
    /// the confirming call reads it, so it is also shared by the four slots.
    /// </summary>
    public int especialidad;

    /// <summary>
    /// Although serialized, this field is overwritten with input1 in Start. The four nameInputField
    /// references are aliases of input1..input4 and are used only to wire the end-edit handlers.
    /// </summary>
    [SerializeField]
    private InputField nameInputField;
    private InputField nameInputField2;
    private InputField nameInputField3;
    private InputField nameInputField4;

    /// <summary>
    /// Unity calls Start once before the first frame update, so the handlers wired here are in
    /// place before any UI click arrives.
    /// </summary>
    void Start()
    {   
        savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();
        // Cargar must run before any savemanager field is read below; names, medal count and
        // ParaVisualizar all depend on it.
        savemanager.Cargar();

        // Caps typed names at 10 characters.
        input1.characterLimit = 10;
        input2.characterLimit = 10;
        input3.characterLimit = 10;
        input4.characterLimit = 10;

        nameInputField = input1;
        nameInputField2 = input2;
        nameInputField3 = input3;
        nameInputField4 = input4;
        
        // Labels show the stored names until a new name is submitted through the matching field.
        name1.text = savemanager.name1;
        name2.text = savemanager.name2;
        name3.text = savemanager.name3;
        name4.text = savemanager.name4;

        medalCount.text = savemanager.medals.ToString();

        // Restores rank and specialty objects for each slot from the loaded values. Each call
        // touches only its own slot, and the medal label is set again by each one.
        ParaVisualizar(4);
        ParaVisualizar(3);
        ParaVisualizar(2);
        ParaVisualizar(1);

        // Assigning a fresh SubmitEvent replaces any onEndEdit listeners set in the inspector, so
        // namesel..namese4 become the only end-edit handlers. onEndEdit fires when editing ends,
        // whether by submit or by losing focus.
        InputField.SubmitEvent se = new InputField.SubmitEvent();
        se.AddListener(namesel);
        nameInputField.onEndEdit = se;
        // Alphanumeric validation rejects spaces and punctuation as they are typed, so stored
        // names hold only letters and digits.
        nameInputField.characterValidation = InputField.CharacterValidation.Alphanumeric;
        InputField.SubmitEvent se2 = new InputField.SubmitEvent();
        se2.AddListener(namese2);
        nameInputField2.onEndEdit = se2;
        nameInputField2.characterValidation = InputField.CharacterValidation.Alphanumeric;
        InputField.SubmitEvent se3 = new InputField.SubmitEvent();
        se3.AddListener(namese3);
        nameInputField3.onEndEdit = se3;
        nameInputField3.characterValidation = InputField.CharacterValidation.Alphanumeric;
        InputField.SubmitEvent se4 = new InputField.SubmitEvent();
        se4.AddListener(namese4);
        nameInputField4.onEndEdit = se4;
        nameInputField4.characterValidation = InputField.CharacterValidation.Alphanumeric;
    }

    /// <summary>
    /// Spawns num medal prefabs at one fixed point, 0.1 s apart, and gives each one dest as its
    /// posDestino. Callers pass the medal cost just paid, so 3 spawns three medals over 0.2 s.
    /// Values outside 1..5 spawn nothing. Because it runs as a coroutine, the purchase that started
    /// it has already finished when the later medals appear.
    /// </summary>
    private IEnumerator CrearMedallas(int num, Transform dest)
    {
        switch (num)
        {
            case 1:
                // Every medal starts at this same world point, whatever dest is. The first one is
                // created in the same frame StartCoroutine is called.
                tempMedalla = Instantiate(prefabMedalla, new Vector3(-7.88f, 5.26f, -7.98f), Quaternion.identity);
                tempMedalla.GetComponent<MedalsUpgrade>().posDestino = dest;
                break;
            case 2:
                tempMedalla = Instantiate(prefabMedalla, new Vector3(-7.88f, 5.26f, -7.98f), Quaternion.identity);
                tempMedalla.GetComponent<MedalsUpgrade>().posDestino = dest;
                // The yield staggers the spawns; each later medal appears 0.1 s after the one
                // before.
                yield return new WaitForSeconds(0.1f);
                tempMedalla = Instantiate(prefabMedalla, new Vector3(-7.88f, 5.26f, -7.98f), Quaternion.identity);
                tempMedalla.GetComponent<MedalsUpgrade>().posDestino = dest;
                break;
            case 3:
                tempMedalla = Instantiate(prefabMedalla, new Vector3(-7.88f, 5.26f, -7.98f), Quaternion.identity);
                tempMedalla.GetComponent<MedalsUpgrade>().posDestino = dest;
                yield return new WaitForSeconds(0.1f);
                tempMedalla = Instantiate(prefabMedalla, new Vector3(-7.88f, 5.26f, -7.98f), Quaternion.identity);
                tempMedalla.GetComponent<MedalsUpgrade>().posDestino = dest;
                yield return new WaitForSeconds(0.1f);
                tempMedalla = Instantiate(prefabMedalla, new Vector3(-7.88f, 5.26f, -7.98f), Quaternion.identity);
                tempMedalla.GetComponent<MedalsUpgrade>().posDestino = dest;
                break;
            case 4:
                tempMedalla = Instantiate(prefabMedalla, new Vector3(-7.88f, 5.26f, -7.98f), Quaternion.identity);
                tempMedalla.GetComponent<MedalsUpgrade>().posDestino = dest;
                yield return new WaitForSeconds(0.1f);
                tempMedalla = Instantiate(prefabMedalla, new Vector3(-7.88f, 5.26f, -7.98f), Quaternion.identity);
                tempMedalla.GetComponent<MedalsUpgrade>().posDestino = dest;
                yield return new WaitForSeconds(0.1f);
                tempMedalla = Instantiate(prefabMedalla, new Vector3(-7.88f, 5.26f, -7.98f), Quaternion.identity);
                tempMedalla.GetComponent<MedalsUpgrade>().posDestino = dest;
                yield return new WaitForSeconds(0.1f);
                tempMedalla = Instantiate(prefabMedalla, new Vector3(-7.88f, 5.26f, -7.98f), Quaternion.identity);
                tempMedalla.GetComponent<MedalsUpgrade>().posDestino = dest;
                break;
            case 5:
                tempMedalla = Instantiate(prefabMedalla, new Vector3(-7.88f, 5.26f, -7.98f), Quaternion.identity);
                tempMedalla.GetComponent<MedalsUpgrade>().posDestino = dest;
                yield return new WaitForSeconds(0.1f);
                tempMedalla = Instantiate(prefabMedalla, new Vector3(-7.88f, 5.26f, -7.98f), Quaternion.identity);
                tempMedalla.GetComponent<MedalsUpgrade>().posDestino = dest;
                yield return new WaitForSeconds(0.1f);
                tempMedalla = Instantiate(prefabMedalla, new Vector3(-7.88f, 5.26f, -7.98f), Quaternion.identity);
                tempMedalla.GetComponent<MedalsUpgrade>().posDestino = dest;
                yield return new WaitForSeconds(0.1f);
                tempMedalla = Instantiate(prefabMedalla, new Vector3(-7.88f, 5.26f, -7.98f), Quaternion.identity);
                tempMedalla.GetComponent<MedalsUpgrade>().posDestino = dest;
                yield return new WaitForSeconds(0.1f);
                tempMedalla = Instantiate(prefabMedalla, new Vector3(-7.88f, 5.26f, -7.98f), Quaternion.identity);
                tempMedalla.GetComponent<MedalsUpgrade>().posDestino = dest;
                break;
        }
    }

    /// <summary>
    /// Loads the scene with build index 1, replacing this menu.
    /// </summary>
    public void exitmenu()
    {
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// End-edit handler for input1. The label takes input1.text, while the saved name takes the
    /// argument that onEndEdit supplies from the same field, so both match. An empty entry is
    /// stored as is. The field is then hidden, and nothing in this class shows it again.
    /// </summary>
    public void namesel(string name)
    {
        name1.text = input1.text;
        savemanager.name1 = name;
        input1.gameObject.SetActive(false);
        savemanager.Guardar();
    }
    /// <summary>
    /// Same as namesel, for slot 2: input2, name2 and savemanager.name2.
    /// </summary>
    public void namese2(string name)
    {
        name2.text = input2.text;
        savemanager.name2 = name;
        input2.gameObject.SetActive(false);
        savemanager.Guardar();
    }
    /// <summary>
    /// Same as namesel, for slot 3: input3, name3 and savemanager.name3.
    /// </summary>
    public void namese3(string name)
    {
        name3.text = input3.text;
        savemanager.name3 = name;
        input3.gameObject.SetActive(false);
        savemanager.Guardar();
    }
    /// <summary>
    /// Same as namesel, for slot 4: input4, name4 and savemanager.name4.
    /// </summary>
    public void namese4(string name)
    {
        name4.text = input4.text;
        savemanager.name4 = name;
        input4.gameObject.SetActive(false);
        savemanager.Guardar();
    }

    /// <summary>
    /// Sets accept so that the next upgrade or specialty call reaching a purchase branch spends
    /// medals instead of only showing a panel.
    /// </summary>
    public void confirm()
    {
        accept = true;
    }
    /// <summary>
    /// First hides every active object tagged botones, then tests the tiers from highest level to
    /// lowest. Costs are: level 3 to 4 costs 5, 2 to 3 costs 4, 1 to 2 costs 3, and 0 to 1 costs 2
    /// but needs a specialty. With no specialty, the one-medal specialty menu opens instead. The
    /// tiers are separate ifs run top-down, so a level just raised can only match a tier already
    /// passed. One call therefore makes at most one level purchase, and no later panel reopens
    /// after it.
    /// </summary>
    public void upgradepig1()
    {
        // FindGameObjectsWithTag returns only active objects, so buttons already hidden are not
        // found again.
        var BotonesConf = GameObject.FindGameObjectsWithTag("botones");
        foreach (GameObject ButtonConf in BotonesConf)
        {
            ButtonConf.SetActive(false);
        }

        // medals > 4 means at least 5, the exact cost. Starting with 5 medals at level 3 ends with
        // 0 medals at level 4. No tier raises a level above 4.
        if (savemanager.medals > 4 && savemanager.player1 == 3)
        {
            // With accept false, this is all that happens: the panel opens and nothing is spent.
            confirmation1.SetActive(true);
            if (accept)
            {
                // Confetti goes one unit below the confirmation panel, at a fixed depth.
                pos.x = confirmation1.gameObject.GetComponent<Transform>().position.x;
                pos.y = confirmation1.gameObject.GetComponent<Transform>().position.y - 1f;
                pos.z = -8.21f;
                Instantiate(prefabConfetis, pos, Quaternion.identity);
                player1.BailarUpgradeMenu();
                // The number of medals animated equals the cost paid, here 5, and they fly toward
                // confirmation1.
                StartCoroutine(CrearMedallas(5, confirmation1.GetComponent<Transform>()));
                savemanager.player1 += 1;
                // Each tier's threshold equals its cost, so medals cannot drop below zero in this
                // step; the same holds for every tier below.
                savemanager.medals = savemanager.medals - 5;
                // Clearing accept before the remaining tiers run keeps them from completing a
                // second purchase in this call.
                accept = false;
                confirmation1.SetActive(false);
                savemanager.Guardar();
            }
        }
        // Needs at least 4 medals at level 2. Level 3 was tested above, so a slot raised to 3 here
        // does not re-enter that tier.
        if (savemanager.medals > 3 && savemanager.player1 == 2)
        {
            confirmation1.SetActive(true);
            if (accept)
            {
                pos.x = confirmation1.gameObject.GetComponent<Transform>().position.x;
                pos.y = confirmation1.gameObject.GetComponent<Transform>().position.y - 1f;
                pos.z = -8.21f;
                Instantiate(prefabConfetis, pos, Quaternion.identity);
                player1.BailarUpgradeMenu();
                StartCoroutine(CrearMedallas(4, confirmation1.GetComponent<Transform>()));
                savemanager.player1 += 1;
                savemanager.medals = savemanager.medals - 4;
                accept = false;
                confirmation1.SetActive(false);
                savemanager.Guardar();
            }
        }
        // Needs at least 3 medals at level 1.
        if (savemanager.medals > 2 && savemanager.player1 == 1)
        {
            confirmation1.SetActive(true);
            if (accept)
            {
                pos.x = confirmation1.gameObject.GetComponent<Transform>().position.x;
                pos.y = confirmation1.gameObject.GetComponent<Transform>().position.y - 1f;
                pos.z = -8.21f;
                Instantiate(prefabConfetis, pos, Quaternion.identity);
                player1.BailarUpgradeMenu();
                StartCoroutine(CrearMedallas(3, confirmation1.GetComponent<Transform>()));
                savemanager.player1 += 1;
                savemanager.medals = savemanager.medals - 3;
                accept = false;
                confirmation1.SetActive(false);
                savemanager.Guardar();
            }
        }
        // Level 0 advances only once player1Esp > 0. In this class a slot therefore buys its
        // specialty before its first level.
        if (savemanager.medals > 1 && savemanager.player1 == 0 && savemanager.player1Esp > 0)
        {
            confirmation1.SetActive(true);
            if (accept)
            {
                pos.x = confirmation1.gameObject.GetComponent<Transform>().position.x;
                pos.y = confirmation1.gameObject.GetComponent<Transform>().position.y - 1f;
                pos.z = -8.21f;
                Instantiate(prefabConfetis, pos, Quaternion.identity);
                player1.BailarUpgradeMenu();
                StartCoroutine(CrearMedallas(2, confirmation1.GetComponent<Transform>()));
                savemanager.player1 += 1;
                savemanager.medals = savemanager.medals - 2;
                accept = false;
                confirmation1.SetActive(false);
                savemanager.Guardar();
            }
        }
        // With no specialty and at least one medal, opens especialmenu1. This tier comes last, so
        // after a specialty is bought here the level-0 tier, already checked, cannot also open its
        // confirmation in the same call.
        if (savemanager.medals > 0 && savemanager.player1Esp == 0)
        {
            especialmenu1.SetActive(true);
            if (accept)
            {
                // Reached only with accept true. chooseespeciality1 then completes the purchase
                // with the especialidad picked earlier and skips reading the selected element.
                chooseespeciality1();
            }
        }
        // Refreshes the visuals and the medal label on every call, whether or not a purchase
        // happened.
        ParaVisualizar(1);
    }
    /// <summary>
    /// Slot-2 copy of upgradepig1 with the same tiers, thresholds and costs, using confirmation2,
    /// especialmenu2, player2, player2 and player2Esp.
    /// </summary>
    public void upgradepig2()
    {
        var BotonesConf = GameObject.FindGameObjectsWithTag("botones");
        foreach (GameObject ButtonConf in BotonesConf)
        {
            ButtonConf.SetActive(false);
        }

        if (savemanager.medals > 4 && savemanager.player2 == 3)
        {
            confirmation2.SetActive(true);
            if (accept)
            {
                pos.x = confirmation2.gameObject.GetComponent<Transform>().position.x;
                pos.y = confirmation2.gameObject.GetComponent<Transform>().position.y - 1f;
                pos.z = -8.21f;
                Instantiate(prefabConfetis, pos, Quaternion.identity);
                StartCoroutine(CrearMedallas(5, confirmation2.GetComponent<Transform>()));
                player2.BailarUpgradeMenu();
                savemanager.player2 += 1;
                // Cannot go below zero, because this tier requires medals > 4.
                savemanager.medals = savemanager.medals - 5;
                accept = false;
                confirmation2.SetActive(false);
                savemanager.Guardar();
            }
        }
        if (savemanager.medals > 3 && savemanager.player2 == 2)
        {
            confirmation2.SetActive(true);
            if (accept)
            {
                pos.x = confirmation2.gameObject.GetComponent<Transform>().position.x;
                pos.y = confirmation2.gameObject.GetComponent<Transform>().position.y - 1f;
                pos.z = -8.21f;
                Instantiate(prefabConfetis, pos, Quaternion.identity);
                StartCoroutine(CrearMedallas(4, confirmation2.GetComponent<Transform>()));
                player2.BailarUpgradeMenu();
                savemanager.player2 += 1;
                savemanager.medals = savemanager.medals - 4;
                accept = false;
                confirmation2.SetActive(false);
                savemanager.Guardar();
            }
        }
        if (savemanager.medals > 2 && savemanager.player2 == 1)
        {
            confirmation2.SetActive(true);
            if (accept)
            {
                pos.x = confirmation2.gameObject.GetComponent<Transform>().position.x;
                pos.y = confirmation2.gameObject.GetComponent<Transform>().position.y - 1f;
                pos.z = -8.21f;
                Instantiate(prefabConfetis, pos, Quaternion.identity);
                StartCoroutine(CrearMedallas(3, confirmation2.GetComponent<Transform>()));
                player2.BailarUpgradeMenu();
                savemanager.player2 += 1;
                savemanager.medals = savemanager.medals - 3;
                accept = false;
                confirmation2.SetActive(false);
                savemanager.Guardar();
            }
        }
        // Same rule as slot 1: level 0 advances only after player2Esp is set.
        if (savemanager.medals > 1 && savemanager.player2 == 0 && savemanager.player2Esp > 0)
        {
            confirmation2.SetActive(true);
            if (accept)
            {
                pos.x = confirmation2.gameObject.GetComponent<Transform>().position.x;
                pos.y = confirmation2.gameObject.GetComponent<Transform>().position.y - 1f;
                pos.z = -8.21f;
                Instantiate(prefabConfetis, pos, Quaternion.identity);
                StartCoroutine(CrearMedallas(2, confirmation2.GetComponent<Transform>()));
                player2.BailarUpgradeMenu();
                savemanager.player2 += 1;
                savemanager.medals = savemanager.medals - 2;
                accept = false;
                confirmation2.SetActive(false);
                savemanager.Guardar();
            }
        }
        // Last tier, as in slot 1, so a specialty bought here does not reopen confirmation2
        // through the level-0 tier.
        if (savemanager.medals > 0 && savemanager.player2Esp == 0)
        {
            especialmenu2.SetActive(true);
            if (accept)
            {
                chooseespeciality2();
            }
        }
        ParaVisualizar(2);
    }
    /// <summary>
    /// Slot-3 copy of upgradepig1 with the same tiers and costs, using confirmation3,
    /// especialmenu3, player3, player3 and player3Esp.
    /// </summary>
    public void upgradepig3()
    {
        var BotonesConf = GameObject.FindGameObjectsWithTag("botones");
        foreach (GameObject ButtonConf in BotonesConf)
        {
            ButtonConf.SetActive(false);
        }

        if (savemanager.medals > 4 && savemanager.player3 == 3)
        {
            confirmation3.SetActive(true);
            if (accept)
            {
                pos.x = confirmation3.gameObject.GetComponent<Transform>().position.x;
                pos.y = confirmation3.gameObject.GetComponent<Transform>().position.y - 1f;
                pos.z = -8.21f;
                Instantiate(prefabConfetis, pos, Quaternion.identity);
                StartCoroutine(CrearMedallas(5, confirmation3.GetComponent<Transform>()));
                player3.BailarUpgradeMenu();
                savemanager.player3 += 1;
                savemanager.medals = savemanager.medals - 5;
                accept = false;
                confirmation3.SetActive(false);
                savemanager.Guardar();
            }
        }
        if (savemanager.medals > 3 && savemanager.player3 == 2)
        {
            confirmation3.SetActive(true);
            if (accept)
            {
                pos.x = confirmation3.gameObject.GetComponent<Transform>().position.x;
                pos.y = confirmation3.gameObject.GetComponent<Transform>().position.y - 1f;
                pos.z = -8.21f;
                Instantiate(prefabConfetis, pos, Quaternion.identity);
                StartCoroutine(CrearMedallas(4, confirmation3.GetComponent<Transform>()));
                player3.BailarUpgradeMenu();
                savemanager.player3 += 1;
                savemanager.medals = savemanager.medals - 4;
                accept = false;
                confirmation3.SetActive(false);
                savemanager.Guardar();
            }
        }
        if (savemanager.medals > 2 && savemanager.player3 == 1)
        {
            confirmation3.SetActive(true);
            if (accept)
            {
                pos.x = confirmation3.gameObject.GetComponent<Transform>().position.x;
                pos.y = confirmation3.gameObject.GetComponent<Transform>().position.y - 1f;
                pos.z = -8.21f;
                Instantiate(prefabConfetis, pos, Quaternion.identity);
                StartCoroutine(CrearMedallas(3, confirmation3.GetComponent<Transform>()));
                player3.BailarUpgradeMenu();
                savemanager.player3 += 1;
                savemanager.medals = savemanager.medals - 3;
                accept = false;
                confirmation3.SetActive(false);
                savemanager.Guardar();
            }
        }
        // Level 0 advances only after player3Esp is set.
        if (savemanager.medals > 1 && savemanager.player3 == 0 && savemanager.player3Esp > 0)
        {
            
            confirmation3.SetActive(true);
            if (accept)
            {
                pos.x = confirmation3.gameObject.GetComponent<Transform>().position.x;
                pos.y = confirmation3.gameObject.GetComponent<Transform>().position.y - 1f;
                pos.z = -8.21f;
                Instantiate(prefabConfetis, pos, Quaternion.identity);
                StartCoroutine(CrearMedallas(2, confirmation3.GetComponent<Transform>()));
                player3.BailarUpgradeMenu();
                savemanager.player3 += 1;
                savemanager.medals = savemanager.medals - 2;
                accept = false;
                confirmation3.SetActive(false);
                savemanager.Guardar();
            }
        }
        if (savemanager.medals > 0 && savemanager.player3Esp == 0)
        {
            especialmenu3.SetActive(true);
            if (accept)
            {
                chooseespeciality3();
            }
        }
        ParaVisualizar(3);
    }
    /// <summary>
    /// Slot-4 copy of upgradepig1 with the same tiers and costs, using confirmation4,
    /// especialmenu4, player4, player4 and player4Esp.
    /// </summary>
    public void upgradepig4()
    {
        var BotonesConf = GameObject.FindGameObjectsWithTag("botones");
        foreach (GameObject ButtonConf in BotonesConf)
        {
            ButtonConf.SetActive(false);
        }

        if (savemanager.medals > 4 && savemanager.player4 == 3)
        {
            confirmation4.SetActive(true);
            if (accept)
            {
                pos.x = confirmation4.gameObject.GetComponent<Transform>().position.x;
                pos.y = confirmation4.gameObject.GetComponent<Transform>().position.y - 1f;
                pos.z = -8.21f;
                Instantiate(prefabConfetis, pos, Quaternion.identity);
                StartCoroutine(CrearMedallas(5, confirmation4.GetComponent<Transform>()));
                player4.BailarUpgradeMenu();
                savemanager.player4 += 1;
                savemanager.medals = savemanager.medals - 5;
                accept = false;
                confirmation4.SetActive(false);
                savemanager.Guardar();
            }
        }
        if (savemanager.medals > 3 && savemanager.player4 == 2)
        {
            confirmation4.SetActive(true);
            if (accept)
            {
                pos.x = confirmation4.gameObject.GetComponent<Transform>().position.x;
                pos.y = confirmation4.gameObject.GetComponent<Transform>().position.y - 1f;
                pos.z = -8.21f;
                Instantiate(prefabConfetis, pos, Quaternion.identity);
                player4.BailarUpgradeMenu();
                StartCoroutine(CrearMedallas(4, confirmation4.GetComponent<Transform>()));
                savemanager.player4 += 1;
                savemanager.medals = savemanager.medals - 4;
                accept = false;
                confirmation4.SetActive(false);
                savemanager.Guardar();
            }
        }
        if (savemanager.medals > 2 && savemanager.player4 == 1)
        {
            confirmation4.SetActive(true);
            if (accept)
            {
                pos.x = confirmation4.gameObject.GetComponent<Transform>().position.x;
                pos.y = confirmation4.gameObject.GetComponent<Transform>().position.y - 1f;
                pos.z = -8.21f;
                Instantiate(prefabConfetis, pos, Quaternion.identity);
                player4.BailarUpgradeMenu();
                StartCoroutine(CrearMedallas(3, confirmation4.GetComponent<Transform>()));
                savemanager.player4 += 1;
                savemanager.medals = savemanager.medals - 3;
                accept = false;
                confirmation4.SetActive(false);
                savemanager.Guardar();
            }
        }
        // Level 0 advances only after player4Esp is set.
        if (savemanager.medals > 1 && savemanager.player4 == 0 && savemanager.player4Esp > 0)
        {
            confirmation4.SetActive(true);
            if (accept)
            {
                pos.x = confirmation4.gameObject.GetComponent<Transform>().position.x;
                pos.y = confirmation4.gameObject.GetComponent<Transform>().position.y - 1f;
                pos.z = -8.21f;
                Instantiate(prefabConfetis, pos, Quaternion.identity);
                player4.BailarUpgradeMenu();
                StartCoroutine(CrearMedallas(2, confirmation4.GetComponent<Transform>()));
                savemanager.player4 += 1;
                savemanager.medals = savemanager.medals - 2;
                accept = false;
                confirmation4.SetActive(false);
                savemanager.Guardar();
            }
        }
        if (savemanager.medals > 0 && savemanager.player4Esp == 0)
        {
            especialmenu4.SetActive(true);
            if (accept)
            {
                chooseespeciality4();
            }
        }
        ParaVisualizar(4);
    }

    /// <summary>
    /// Called twice per specialty purchase. With accept false, it reads the specialty from the
    /// selected UI element and opens confirmation1. With accept true, it spends one medal, stores
    /// especialidad as player1Esp, closes both panels, refreshes and calls Guardar. It does not
    /// check the medal count itself; upgradepig1 opens especialmenu1 only when medals &gt; 0.
    /// </summary>
    public void chooseespeciality1()
    {
        if (!accept)
        {
            // currentSelectedGameObject is the element the EventSystem has selected at the time of
            // the call. Its name must parse as an int, or int.Parse throws and no specialty is
            // recorded.
            GameObject selectedGameObject = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
            // A selected element named "3" sets especialidad to 3, which ParaVisualizar shows as
            // cascoMed.
            especialidad = int.Parse(selectedGameObject.name);
            confirmation1.SetActive(true);
        }
        // This is a separate if rather than an else. When accept is already true, the first branch
        // is skipped, so the especialidad stored by the earlier click is used.
        if (accept)
        {
            player1.BailarUpgradeMenu();
            StartCoroutine(CrearMedallas(1, confirmation1.GetComponent<Transform>()));
            pos.x = confirmation1.gameObject.GetComponent<Transform>().position.x;
            pos.y = confirmation1.gameObject.GetComponent<Transform>().position.y - 1f;
            pos.z = -8.21f;
            Instantiate(prefabConfetis, pos, Quaternion.identity);
            savemanager.medals = savemanager.medals - 1;
            // Only values 1 to 4 have an accessory in ParaVisualizar. Any other positive value
            // still counts as chosen for the level-0 tier in upgradepig1.
            savemanager.player1Esp = especialidad;
            especialmenu1.SetActive(false);
            confirmation1.SetActive(false);
            accept = false;
            ParaVisualizar(1);
            savemanager.Guardar();
        }
    }
    /// <summary>
    /// Slot-2 version of chooseespeciality1. Its Guardar call comes before the panels close, which
    /// changes no stored value, since the closing steps touch only UI and accept.
    /// </summary>
    public void chooseespeciality2()
    {
        if (!accept)
        {
            GameObject selectedGameObject = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
            especialidad = int.Parse(selectedGameObject.name);
            confirmation2.SetActive(true);
        }
        if (accept)
        {
            savemanager.player2Esp = especialidad;
            player2.BailarUpgradeMenu();
            StartCoroutine(CrearMedallas(1, confirmation2.GetComponent<Transform>()));
            pos.x = confirmation2.gameObject.GetComponent<Transform>().position.x;
            pos.y = confirmation2.gameObject.GetComponent<Transform>().position.y - 1f;
            pos.z = -8.21f;
            Instantiate(prefabConfetis, pos, Quaternion.identity);
            savemanager.medals = savemanager.medals - 1;
            savemanager.Guardar();
            especialmenu2.SetActive(false);
            confirmation2.SetActive(false);
            accept = false;
            ParaVisualizar(2);
        }
    }
    /// <summary>
    /// Slot-3 version of chooseespeciality1, storing player3Esp.
    /// </summary>
    public void chooseespeciality3()
    {
        if (!accept)
        {
            GameObject selectedGameObject = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
            especialidad = int.Parse(selectedGameObject.name);
            confirmation3.SetActive(true);
        }
        if (accept)
        {
            savemanager.player3Esp = especialidad;
            player3.BailarUpgradeMenu();
            StartCoroutine(CrearMedallas(1, confirmation3.GetComponent<Transform>()));
            // Spends the single medal this purchase costs; upgradepig3 has already required medals
            // > 0.
            savemanager.medals = savemanager.medals - 1;
            pos.x = confirmation3.gameObject.GetComponent<Transform>().position.x;
            pos.y = confirmation3.gameObject.GetComponent<Transform>().position.y - 1f;
            pos.z = -8.21f;
            Instantiate(prefabConfetis, pos, Quaternion.identity);
            savemanager.Guardar();
            especialmenu3.SetActive(false);
            confirmation3.SetActive(false);
            accept = false;
            ParaVisualizar(3);
        }
    }
    /// <summary>
    /// Slot-4 version of chooseespeciality1, storing player4Esp.
    /// </summary>
    public void chooseespeciality4()
    {
        if (!accept)
        {
            GameObject selectedGameObject = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
            especialidad = int.Parse(selectedGameObject.name);
            confirmation4.SetActive(true);
        }
        if (accept)
        {
            savemanager.player4Esp = especialidad;
            player4.BailarUpgradeMenu();
            StartCoroutine(CrearMedallas(1, confirmation4.GetComponent<Transform>()));
            savemanager.medals = savemanager.medals - 1;
            pos.x = confirmation4.gameObject.GetComponent<Transform>().position.x;
            pos.y = confirmation4.gameObject.GetComponent<Transform>().position.y - 1f;
            pos.z = -8.21f;
            Instantiate(prefabConfetis, pos, Quaternion.identity);
            savemanager.Guardar();
            especialmenu4.SetActive(false);
            confirmation4.SetActive(false);
            accept = false;
            ParaVisualizar(4);
        }
    }


    /// <summary>
    /// For slot num, maps the stored level to rank objects cumulatively: level N, from 1 to 4,
    /// activates rango1 through rangoN. Level 3, for example, shows rango1, rango2 and rango3.
    /// Specialty values 1 to 4 activate cascoArt, mochila, cascoMed or cascoGra. It only activates
    /// objects and never deactivates any, so each call adds to what is shown. Level 0, out-of-range
    /// values and a num outside 1..4 activate nothing.
    /// </summary>
    public void ParaVisualizar(int num)
    {
        switch (num)
        {
            case 1:
                // Each case repeats the lower ranks because C# switch sections cannot fall
                // through.
                switch (savemanager.player1)
                {
                    case 1:
                        player1.rango1.SetActive(true);
                        break;
                    case 2:
                        player1.rango1.SetActive(true);
                        player1.rango2.SetActive(true);
                        break;
                    case 3:
                        player1.rango1.SetActive(true);
                        player1.rango2.SetActive(true);
                        player1.rango3.SetActive(true);
                        break;
                    case 4:
                        player1.rango1.SetActive(true);
                        player1.rango2.SetActive(true);
                        player1.rango3.SetActive(true);
                        player1.rango4.SetActive(true);
                        break;
                }
                // One accessory per specialty value; a slot shows at most the one matching its
                // stored value.
                switch (savemanager.player1Esp)
                {
                    case 1:
                        player1.cascoArt.SetActive(true);
                        break;
                    case 2:
                        player1.mochila.SetActive(true);
                        break;
                    case 3:
                        player1.cascoMed.SetActive(true);
                        break;
                    case 4:
                        player1.cascoGra.SetActive(true);
                        break;
                }
                break;
            // Slot 2 mirrors slot 1, using player2 and its stored level and specialty.
            case 2:
                switch (savemanager.player2)
                {
                    case 1:
                        player2.rango1.SetActive(true);
                        break;
                    case 2:
                        player2.rango1.SetActive(true);
                        player2.rango2.SetActive(true);
                        break;
                    case 3:
                        player2.rango1.SetActive(true);
                        player2.rango2.SetActive(true);
                        player2.rango3.SetActive(true);
                        break;
                    case 4:
                        player2.rango1.SetActive(true);
                        player2.rango2.SetActive(true);
                        player2.rango3.SetActive(true);
                        player2.rango4.SetActive(true);
                        break;
                }
                switch (savemanager.player2Esp)
                {
                    case 1:
                        player2.cascoArt.SetActive(true);
                        break;
                    case 2:
                        player2.mochila.SetActive(true);
                        break;
                    case 3:
                        player2.cascoMed.SetActive(true);
                        break;
                    case 4:
                        player2.cascoGra.SetActive(true);
                        break;
                }
                break;
            // Slot 3 mirrors slot 1, using player3 and its stored level and specialty.
            case 3:
                switch (savemanager.player3)
                {
                    case 1:
                        player3.rango1.SetActive(true);
                        break;
                    case 2:
                        player3.rango1.SetActive(true);
                        player3.rango2.SetActive(true);
                        break;
                    case 3:
                        player3.rango1.SetActive(true);
                        player3.rango2.SetActive(true);
                        player3.rango3.SetActive(true);
                        break;
                    case 4:
                        player3.rango1.SetActive(true);
                        player3.rango2.SetActive(true);
                        player3.rango3.SetActive(true);
                        player3.rango4.SetActive(true);
                        break;
                }
                switch (savemanager.player3Esp)
                {
                    case 1:
                        player3.cascoArt.SetActive(true);
                        break;
                    case 2:
                        player3.mochila.SetActive(true);
                        break;
                    case 3:
                        player3.cascoMed.SetActive(true);
                        break;
                    case 4:
                        player3.cascoGra.SetActive(true);
                        break;
                }
                break;
            // Slot 4 mirrors slot 1, using player4 and its stored level and specialty.
            case 4:
                switch (savemanager.player4)
                {
                    case 1:
                        player4.rango1.SetActive(true);
                        break;
                    case 2:
                        player4.rango1.SetActive(true);
                        player4.rango2.SetActive(true);
                        break;
                    case 3:
                        player4.rango1.SetActive(true);
                        player4.rango2.SetActive(true);
                        player4.rango3.SetActive(true);
                        break;
                    case 4:
                        player4.rango1.SetActive(true);
                        player4.rango2.SetActive(true);
                        player4.rango3.SetActive(true);
                        player4.rango4.SetActive(true);
                        break;
                }
                switch (savemanager.player4Esp)
                {
                    case 1:
                        player4.cascoArt.SetActive(true);
                        break;
                    case 2:
                        player4.mochila.SetActive(true);
                        break;
                    case 3:
                        player4.cascoMed.SetActive(true);
                        break;
                    case 4:
                        player4.cascoGra.SetActive(true);
                        break;
                }
                break;
        }
        // Runs after every switch path, so each purchase or upgrade attempt also updates the
        // displayed medal count.
        medalCount.text = savemanager.medals.ToString();
    }

}
