/*
 * Turns a crate into a one-time pickup for the unit whose turn it is. When the crate is created,
 * Awake finds the save manager, turn system and ammo admin by tag, then rolls which reward the
 * crate holds and how many units it gives. On a qualifying 2D contact, OnCollisionEnter2D reads
 * the turn system's Multijugador flag to decide which tags may collect. Rolls 0 to 11 give the
 * touching DisparoPlayer one weapon type, spawn icons, call updateammo and destroy the crate.
 * Rolls 12 to 27 only happen on reward crates; they set one entry in the save manager's skin array
 * and save it.
 */
using UnityEngine;

/// <summary>
/// The crate's content is rolled once, so it stays the same until someone collects it. Unity only
/// sends OnCollisionEnter2D when both objects have 2D colliders and at least one of them has a
/// Rigidbody2D.
/// </summary>
public class Envios : MonoBehaviour {
    /// <summary>
    /// The object passed to Destroy at the end of every granting case. Nothing else removes the
    /// crate, so this must refer to the crate's own scene instance; otherwise the collider and
    /// rolled content remain and the same reward can be collected again.
    /// </summary>
    public GameObject thisPrefab;
    /// <summary>
    /// Spawned at the crate's position with no rotation on every collection, before the reward is
    /// applied. This script keeps no reference to the spawned copy and never destroys it.
    /// </summary>
    public GameObject sonidoAlegria;
    /// <summary>
    /// Replaced in Awake by the component on the object tagged "turnos", so a value set in the
    /// inspector does not survive. Only its Multijugador flag is read, once per contact.
    /// </summary>
    public SistemaTurnos scriptTurnos;
    /// <summary>
    /// Read only in Awake. Unity runs Awake inside Instantiate, so this flag must already be set on
    /// the prefab or scene object; setting it on a new instance afterwards does not change the
    /// roll.
    /// </summary>
    public bool esReward = false;
    /// <summary>
    /// Replaced in Awake by the component on the GameController-tagged object. Only the skin cases
    /// use it: they write its _skinarray and then call Guardar.
    /// </summary>
    public SAveManager savemanager;

    /// <summary>
    /// One icon prefab per reward kind. The collision handler spawns copies at the crate's
    /// position, and any one crate only ever uses the icon that matches its rolled reward.
    /// </summary>
    [Header("Iconos")]
    public GameObject Granada;
    public GameObject Precision;
    public GameObject Veneno;
    public GameObject GranExpl;
    public GameObject Napal;
    public GameObject Curativa;
    public GameObject Refuerzos;
    public GameObject Misil;
    public GameObject RadioMisil;
    public GameObject Multiple;
    public GameObject Rayo;
    public GameObject Sedante;
    /// <summary>
    /// Spawned exactly once for any skin unlock, whichever of the sixteen array slots was set.
    /// </summary>
    public GameObject newSkin;

    /// <summary>
    /// Reward index, rolled once in Awake and never changed. Values 0 to 11 select a weapon; values
    /// 12 to 27 select skin slot municion minus 12, so 20 unlocks slot 8.
    /// </summary>
    private int municion;
    /// <summary>
    /// Units granted, always 1 or 2. It is also the loop bound that decides how many icons a weapon
    /// pickup spawns.
    /// </summary>
    private int numerodemuniciones;
    /// <summary>
    /// Replaced in Awake by the component on the object tagged "ammoadmin". Its per-weapon button
    /// objects decide whether a grant adds to or replaces the count, and updateammo is called after
    /// each weapon grant.
    /// </summary>
    public AmmoAdmin ammoadmin;

    /// <summary>
    /// Finds all three dependencies by tag, so a crate spawned at runtime needs no scene wiring.
    /// FindGameObjectWithTag returns null when no object has the tag, and GetComponent on that null
    /// throws. All three tagged objects must therefore exist before any crate is created.
    /// </summary>
    void Awake () {
        savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();
        scriptTurnos = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
        ammoadmin = GameObject.FindGameObjectWithTag("ammoadmin").GetComponent<AmmoAdmin> ();
        // Random.Range with int arguments excludes its upper bound. A reward crate rolls one of 28
        // indices, and 16 of them are skins, so about 57 percent of reward crates unlock a skin
        // instead of giving ammo.
        if (esReward == true) 
        {
            municion = Random.Range(0, 28);
        }
        else
        {
            // A plain crate can only roll weapon indices 0 to 11, each with a 1 in 12 chance, so
            // it never reaches the skin cases.
            municion = Random.Range(0, 12);
        }
        // The upper bound 3 is exclusive, so this gives 1 or 2 with equal chance, never 0 and
        // never 3.
        numerodemuniciones = Random.Range(1,3);
    }
    
    // Update
    void Update () {
    }
    /// <summary>
    /// Runs on every new contact, including contacts with terrain or projectiles. A contact that
    /// fails the tag or turn checks changes nothing, and the crate keeps its rolled content for a
    /// later contact. Unity delays Destroy until the end of the frame, so the statements after
    /// Destroy in a case still run.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll)
    {
        // In multiplayer, units tagged Player and units tagged Enemy can both collect. The
        // single-player branch below only accepts Player, so enemy units that touch the crate
        // leave it in place.
        if (scriptTurnos.Multijugador)
        { 
            // Both tags are expected to carry a DisparoPlayer component, because the turn check
            // below reads it without testing for null.
            if (coll.gameObject.tag == "Player" || coll.gameObject.tag == "Enemy")
            {
                // Only the unit whose turno flag is true collects. A unit that touches the crate
                // during the other side's turn leaves it untouched, with the same roll still
                // waiting.
                if (coll.gameObject.GetComponent<DisparoPlayer>().turno == true)
                {
                    // The cheer plays for every index, skins included, and before the switch
                    // applies anything.
                    Instantiate(sonidoAlegria, transform.position, Quaternion.Euler(0, 0, 0));
                    // Cases 0 to 11 all follow the same order: set the weapon's collected flag,
                    // add to or replace its count, spawn icons, refresh the ammo display, then
                    // destroy the crate. Cases 12 to 27 unlock one skin slot each. Every index
                    // Awake can produce has a case.
                    switch (municion)///si return en switch, el objeto nunca será destruido
                    {
                        // Grenade grant. The collected flag and the count are both set before
                        // updateammo receives the player, so the refresh sees the finished state.
                        case 0:coll.gameObject.GetComponent<DisparoPlayer>().GranadaRecogidas =true;
                                // When the grenade button is active, the roll is added: 3 held
                                // plus a roll of 2 gives 5. When the button is inactive, the count
                                // is set to the roll, so a leftover value of 4 becomes 2.
                                if (ammoadmin.botngranada.activeSelf == true)
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().grenadeamount = coll.gameObject.GetComponent<DisparoPlayer>().grenadeamount+ numerodemuniciones;
                                }
                                else
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().grenadeamount = numerodemuniciones;
                                }
                                // i runs from 0 up to and including numerodemuniciones, so a roll
                                // of 1 spawns two grenade icons and a roll of 2 spawns three.
                                for (int i= 0; i <= numerodemuniciones;i++)
                                {
                                 Instantiate(Granada, transform.position, Quaternion.identity);
                                }                                       
                                 // Called only after the count changes. It receives the collecting
                                 // unit, which in multiplayer may be the Enemy-tagged one.
                                 ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                                 // Without this, the crate keeps its collider and its roll, and
                                 // the next qualifying contact would grant the same reward again.
                                 Destroy(thisPrefab);                               
                                break;
                        // Precision-grenade grant. The same add-or-replace rule applies, using
                        // botnprecision as the switch and precisionamount as the count.
                        case 1:coll.gameObject.GetComponent<DisparoPlayer>().GranadaPrecisionRecogida = true;
                               // Button active with 1 held and a roll of 2 gives 3. Button
                               // inactive gives exactly 2, whatever precisionamount held before.
                               if (ammoadmin.botnprecision.activeSelf == true)
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().precisionamount = coll.gameObject.GetComponent<DisparoPlayer>().precisionamount+ numerodemuniciones;
                                }
                                else
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().precisionamount = numerodemuniciones;
                                }
                                // With the inclusive bound, the number of precision icons is
                                // always the roll plus one.
                                for (int i = 0; i <= numerodemuniciones; i++)
                                {
                                    Instantiate(Precision, transform.position, Quaternion.identity);
                                }                                       
                                ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                                Destroy(thisPrefab);
                                break;
                        case 2:
                                // The flag is named RayoReocida. The rayo button decides whether
                                // rayoamount is added to or replaced.
                                coll.gameObject.GetComponent<DisparoPlayer>().RayoReocida = true;
                                if (ammoadmin.botnrayo.activeSelf == true)
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().rayoamount = coll.gameObject.GetComponent<DisparoPlayer>().rayoamount+ numerodemuniciones;
                                }
                                else
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().rayoamount = numerodemuniciones;
                                }
                                // The Rayo icon is spawned two or three times, according to the
                                // roll.
                                for (int i = 0; i <= numerodemuniciones; i++)
                                {
                                    Instantiate(Rayo, transform.position, Quaternion.identity);
                                }                                      
                                ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                                Destroy(thisPrefab);
                                break;
                        case 3:
                                // Poison grant. botnveneno decides whether venenoamount
                                // accumulates or restarts at the roll.
                                coll.gameObject.GetComponent<DisparoPlayer>().VenenoRecogido = true;
                                if (ammoadmin.botnveneno.activeSelf == true)
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().venenoamount = coll.gameObject.GetComponent<DisparoPlayer>().venenoamount+ numerodemuniciones;
                                }
                                else
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().venenoamount = numerodemuniciones;
                                }
                                for (int i = 0; i <= numerodemuniciones; i++)
                                {
                                 Instantiate(Veneno, transform.position, Quaternion.identity);
                                }                                      
                                // updateammo is called with the same DisparoPlayer instance that
                                // the case just modified.
                                ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                                Destroy(thisPrefab);
                                break;
                        case 4:
                                // Heavy-grenade grant. The gating button here is botgranadaFuerte,
                                // not a botn-prefixed name, and it controls granadafuerteamount.
                                coll.gameObject.GetComponent<DisparoPlayer>().GranadaFuerteRecogida = true;
                                if (ammoadmin.botgranadaFuerte.activeSelf == true)
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().granadafuerteamount = coll.gameObject.GetComponent<DisparoPlayer>().granadafuerteamount+ numerodemuniciones;
                                }
                                else
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().granadafuerteamount = numerodemuniciones;
                                }
                                for (int i = 0; i <= numerodemuniciones; i++)
                                {
                                    // GranExpl is the icon used for this index.
                                    Instantiate(GranExpl, transform.position, Quaternion.identity);
                                }                                    
                                ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                                Destroy(thisPrefab);
                                break;
                        case 5:
                                // Sedative grant. botnsedante decides whether sedanteamount is
                                // added to or replaced.
                                coll.gameObject.GetComponent<DisparoPlayer>().SedanteRecogida = true;
                                if (ammoadmin.botnsedante.activeSelf == true)
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().sedanteamount = coll.gameObject.GetComponent<DisparoPlayer>().sedanteamount+ numerodemuniciones;
                                }
                                else
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().sedanteamount = numerodemuniciones;
                                }
                                for (int i = 0; i <= numerodemuniciones; i++)
                                {
                                    Instantiate(Sedante, transform.position, Quaternion.identity);
                                }                                     
                                ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                                Destroy(thisPrefab);
                                break;
                        case 6:
                                // Missile grant. The button and count are botnmissil and
                                // missilamount, spelled with a double s, while the flag and icon
                                // use Misil.
                                coll.gameObject.GetComponent<DisparoPlayer>().MisilRecogido = true;
                                if (ammoadmin.botnmissil.activeSelf == true)
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().missilamount = coll.gameObject.GetComponent<DisparoPlayer>().missilamount+ numerodemuniciones;
                                }
                                else
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().missilamount = numerodemuniciones;
                                }
                                for (int i = 0; i <= numerodemuniciones; i++)
                                {
                                 Instantiate(Misil, transform.position, Quaternion.identity);
                                } 
                                ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                                Destroy(thisPrefab);
                                break;
                        // Radio-missile grant, using botnradiomissil as the switch and
                        // radiomissilamount as the count.
                        case 7:coll.gameObject.GetComponent<DisparoPlayer>().RadioMisilRecogido = true;
                                if (ammoadmin.botnradiomissil.activeSelf == true)
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().radiomissilamount = coll.gameObject.GetComponent<DisparoPlayer>().radiomissilamount+ numerodemuniciones;
                                }
                                else
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().radiomissilamount = numerodemuniciones;
                                }
                                for (int i = 0; i <= numerodemuniciones; i++)
                                {
                                Instantiate(RadioMisil, transform.position, Quaternion.identity);
                                }                                    
                                ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                                Destroy(thisPrefab);
                                break;
                        // For this index the flag and icon are NapalRecogido and Napal, while the
                        // button and count are botnnapalm and napalmamount. All four belong to
                        // index 8.
                        case 8:coll.gameObject.GetComponent<DisparoPlayer>().NapalRecogido = true;
                                if (ammoadmin.botnnapalm.activeSelf == true)
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().napalmamount = coll.gameObject.GetComponent<DisparoPlayer>().napalmamount+ numerodemuniciones;
                                }
                                else
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().napalmamount = numerodemuniciones;
                                }
                                for (int i = 0; i <= numerodemuniciones; i++)
                                {
                                 Instantiate(Napal, transform.position, Quaternion.identity);
                                }                                    
                                ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                                Destroy(thisPrefab);
                                break;
                        // Healing-grenade grant, keyed on botncuracion and curacionamount.
                        case 9:coll.gameObject.GetComponent<DisparoPlayer>().GranadaCurativaRecogida = true;
                                if (ammoadmin.botncuracion.activeSelf == true)
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().curacionamount = coll.gameObject.GetComponent<DisparoPlayer>().curacionamount+ numerodemuniciones;
                                }
                                else
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().curacionamount = numerodemuniciones;
                                }
                                for (int i = 0; i <= numerodemuniciones; i++)
                                {
                                 Instantiate(Curativa, transform.position, Quaternion.identity);
                                }                                    
                                ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                                Destroy(thisPrefab);
                                break;
                        // Index 10 sets RefuerzosRecogidos and spawns the Refuerzos icon, but the
                        // count and button it uses are paintamount and botnpintura. All four names
                        // go together for this index.
                        case 10:coll.gameObject.GetComponent<DisparoPlayer>().RefuerzosRecogidos = true;
                                // Button active with 2 held and a roll of 1 gives 3. Button
                                // inactive gives 1.
                                if (ammoadmin.botnpintura.activeSelf == true)
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().paintamount = coll.gameObject.GetComponent<DisparoPlayer>().paintamount+ numerodemuniciones;
                                }
                                else
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().paintamount = numerodemuniciones;
                                }
                                for (int i = 0; i <= numerodemuniciones; i++)
                                {
                                 Instantiate(Refuerzos, transform.position, Quaternion.identity);
                                }                                     
                                ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                                Destroy(thisPrefab);
                                break;
                        // Multiple-shot grant, keyed on botnmultiple and multipleamount. This is
                        // the last weapon index a plain crate can roll.
                        case 11:coll.gameObject.GetComponent<DisparoPlayer>().MultipleRecogida = true;
                                if (ammoadmin.botnmultiple.activeSelf == true)
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().multipleamount = coll.gameObject.GetComponent<DisparoPlayer>().multipleamount+ numerodemuniciones;
                                }
                                else
                                {
                                coll.gameObject.GetComponent<DisparoPlayer>().multipleamount = numerodemuniciones;
                                }
                                for (int i = 0; i <= numerodemuniciones; i++)
                                {
                                 Instantiate(Multiple, transform.position, Quaternion.identity);
                                }                                    
                                ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                                Destroy(thisPrefab);
                                break;

                        //----------------------- SKINS -----------------------------
                        case 12:
                            // Skin indices map to array slots by subtracting 12, so index 12
                            // writes _skinarray[0] and index 27 writes _skinarray[15]. The array
                            // needs at least 16 entries. Only reward crates can reach these cases.
                            Debug.Log("Skin");
                            // Writing 1 marks the slot as unlocked. If the skin was already
                            // unlocked, the same value is written and saved again, with no other
                            // effect here.
                            savemanager._skinarray[0] = 1;
                            // Saves right after the write, so the unlock does not depend on some
                            // later save happening.
                            savemanager.Guardar();
                            // Unlike the weapon cases, exactly one icon spawns and updateammo is
                            // not called, because no ammo count changed.
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 13:
                            Debug.Log("Skin");
                            // Index 13 unlocks slot 1. As in every skin case, the turn and tag
                            // checks have already passed, so only the current-turn unit triggers
                            // the unlock.
                            savemanager._skinarray[1] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 14:
                            Debug.Log("Skin");
                            savemanager._skinarray[2] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 15:
                            Debug.Log("Skin");
                            // Index 15 unlocks slot 3.
                            savemanager._skinarray[3] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 16:
                            Debug.Log("Skin");
                            savemanager._skinarray[4] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 17:
                            Debug.Log("Skin");
                            // Index 17 unlocks slot 5.
                            savemanager._skinarray[5] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 18:
                            Debug.Log("Skin");
                            savemanager._skinarray[6] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 19:
                            Debug.Log("Skin");
                            savemanager._skinarray[7] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 20:
                            Debug.Log("Skin");
                            // Index 20 unlocks slot 8, the first slot of the upper half of the
                            // sixteen.
                            savemanager._skinarray[8] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 21:
                            Debug.Log("Skin");
                            savemanager._skinarray[9] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 22:
                            Debug.Log("Skin");
                            savemanager._skinarray[10] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 23:
                            Debug.Log("Skin");
                            // Index 23 unlocks slot 11.
                            savemanager._skinarray[11] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 24:
                            Debug.Log("Skin");
                            savemanager._skinarray[12] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 25:
                            Debug.Log("Skin");
                            savemanager._skinarray[13] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 26:
                            Debug.Log("Skin");
                            // Index 26 unlocks slot 14.
                            savemanager._skinarray[14] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 27:
                            Debug.Log("Skin");
                            // Index 27 unlocks the last slot, 15. Awake's exclusive bound of 28
                            // means municion never goes above 27.
                            savemanager._skinarray[15] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        //-------------------------- SKINS ------------------------------
                    }
                }
            }
        }
        else
        { 
            // The && stops at the tag test, so GetComponent is only called on Player-tagged
            // objects; anything else is ignored without a component lookup.
            if (coll.gameObject.tag == "Player" && coll.gameObject.GetComponent<DisparoPlayer>().turno == true)
            {
                // As in multiplayer, the cheer plays before the grant, for every index.
                Instantiate(sonidoAlegria, transform.position, Quaternion.Euler(0, 0, 0));
                // This switch repeats the multiplayer cases with the same flags, buttons, counts
                // and icons. A change to one must be copied to the other, or the two modes will
                // grant different rewards for the same roll.
                switch (municion)
                {
                    case 0:
                        coll.gameObject.GetComponent<DisparoPlayer>().GranadaRecogidas = true;
                        // Same rule as in multiplayer: button active with 1 held and a roll of 1
                        // gives 2. Button inactive sets the count to the roll.
                        if (ammoadmin.botngranada.activeSelf == true)
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().grenadeamount = coll.gameObject.GetComponent<DisparoPlayer>().grenadeamount + numerodemuniciones;
                        }
                        else
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().grenadeamount = numerodemuniciones;
                        }
                        // The inclusive bound again means a roll of 1 spawns two icons.
                        for (int i = 0; i <= numerodemuniciones;i++)
                        {
                            Instantiate(Granada, transform.position, Quaternion.identity);
                        }      
                        ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                        // Last step in the case, after the display refresh. The crate is removed
                        // at the end of this frame.
                        Destroy(thisPrefab);
                        break;
                    // Precision-grenade grant, gated by botnprecision.
                    case 1:coll.gameObject.GetComponent<DisparoPlayer>().GranadaPrecisionRecogida = true;
                        if (ammoadmin.botnprecision.activeSelf == true)
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().precisionamount = coll.gameObject.GetComponent<DisparoPlayer>().precisionamount + numerodemuniciones;
                        }
                        else
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().precisionamount = numerodemuniciones;
                        }
                        for (int i = 0; i <= numerodemuniciones;i++)
                        {
                            Instantiate(Precision, transform.position, Quaternion.identity);
                        }      
                        ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                        Destroy(thisPrefab);
                        break;
                    case 2:
                        // Lightning grant, gated by botnrayo. The flag keeps the spelling
                        // RayoReocida.
                        coll.gameObject.GetComponent<DisparoPlayer>().RayoReocida = true;
                        if (ammoadmin.botnrayo.activeSelf == true)
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().rayoamount = coll.gameObject.GetComponent<DisparoPlayer>().rayoamount + numerodemuniciones;
                        }
                        else
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().rayoamount = numerodemuniciones;
                        }
                        for (int i = 0; i <= numerodemuniciones;i++)
                        {
                            Instantiate(Rayo, transform.position, Quaternion.identity);
                        }      
                        ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                        Destroy(thisPrefab);
                        break;
                    case 3:
                        // Poison grant, gated by botnveneno.
                        coll.gameObject.GetComponent<DisparoPlayer>().VenenoRecogido = true;
                        if (ammoadmin.botnveneno.activeSelf == true)
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().venenoamount = coll.gameObject.GetComponent<DisparoPlayer>().venenoamount + numerodemuniciones;
                        }
                        else
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().venenoamount = numerodemuniciones;
                        }
                        for (int i = 0; i <= numerodemuniciones;i++)
                        {
                            Instantiate(Veneno, transform.position, Quaternion.identity);
                        }      
                        ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                        Destroy(thisPrefab);
                        break;
                    case 4:
                        // Heavy-grenade grant, gated by botgranadaFuerte.
                        coll.gameObject.GetComponent<DisparoPlayer>().GranadaFuerteRecogida = true;
                        if (ammoadmin.botgranadaFuerte.activeSelf == true)
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().granadafuerteamount = coll.gameObject.GetComponent<DisparoPlayer>().granadafuerteamount + numerodemuniciones;
                        }
                        else
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().granadafuerteamount = numerodemuniciones;
                        }
                        for (int i = 0; i <= numerodemuniciones;i++)
                        {
                            Instantiate(GranExpl, transform.position, Quaternion.identity);
                        }      
                        ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                        Destroy(thisPrefab);
                        break;
                    case 5:
                        // Sedative grant, gated by botnsedante.
                        coll.gameObject.GetComponent<DisparoPlayer>().SedanteRecogida = true;
                        if (ammoadmin.botnsedante.activeSelf == true)
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().sedanteamount = coll.gameObject.GetComponent<DisparoPlayer>().sedanteamount + numerodemuniciones;
                        }
                        else
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().sedanteamount = numerodemuniciones;
                        }
                        for (int i = 0; i <= numerodemuniciones;i++)
                        {
                            Instantiate(Sedante, transform.position, Quaternion.identity);
                        }      
                        ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                        Destroy(thisPrefab);
                        break;
                    case 6:
                        // Missile grant, gated by botnmissil.
                        coll.gameObject.GetComponent<DisparoPlayer>().MisilRecogido = true;
                        if (ammoadmin.botnmissil.activeSelf == true)
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().missilamount = coll.gameObject.GetComponent<DisparoPlayer>().missilamount + numerodemuniciones;
                        }
                        else
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().missilamount = numerodemuniciones;
                        }
                        for (int i = 0; i <= numerodemuniciones;i++)
                        {
                            Instantiate(Misil, transform.position, Quaternion.identity);
                        }      
                        ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                        Destroy(thisPrefab);
                        break;
                    case 7:
                        // Radio-missile grant, gated by botnradiomissil.
                        coll.gameObject.GetComponent<DisparoPlayer>().RadioMisilRecogido = true;
                        if (ammoadmin.botnradiomissil.activeSelf == true)
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().radiomissilamount = coll.gameObject.GetComponent<DisparoPlayer>().radiomissilamount + numerodemuniciones;
                        }
                        else
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().radiomissilamount = numerodemuniciones;
                        }
                        for (int i = 0; i <= numerodemuniciones;i++)
                        {
                            Instantiate(RadioMisil, transform.position, Quaternion.identity);
                        }      
                        ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                        Destroy(thisPrefab);
                        break;
                    case 8:
                        // Napalm grant: the NapalRecogido flag and Napal icon, paired with
                        // botnnapalm and napalmamount.
                        coll.gameObject.GetComponent<DisparoPlayer>().NapalRecogido = true;
                        if (ammoadmin.botnnapalm.activeSelf == true)
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().napalmamount = coll.gameObject.GetComponent<DisparoPlayer>().napalmamount + numerodemuniciones;
                        }
                        else
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().napalmamount = numerodemuniciones;
                        }
                        for (int i = 0; i <= numerodemuniciones;i++)
                        {
                            Instantiate(Napal, transform.position, Quaternion.identity);
                        }      
                        ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                        Destroy(thisPrefab);
                        break;
                    case 9:
                        // Healing-grenade grant, gated by botncuracion.
                        coll.gameObject.GetComponent<DisparoPlayer>().GranadaCurativaRecogida = true;
                        if (ammoadmin.botncuracion.activeSelf == true)
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().curacionamount = coll.gameObject.GetComponent<DisparoPlayer>().curacionamount + numerodemuniciones;
                        }
                        else
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().curacionamount = numerodemuniciones;
                        }
                        for (int i = 0; i <= numerodemuniciones;i++)
                        {
                            Instantiate(Curativa, transform.position, Quaternion.identity);
                        }      
                        ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                        Destroy(thisPrefab);
                        break;
                    case 10:
                        // Index 10 again pairs RefuerzosRecogidos and the Refuerzos icon with
                        // paintamount and botnpintura.
                        coll.gameObject.GetComponent<DisparoPlayer>().RefuerzosRecogidos = true;
                        if (ammoadmin.botnpintura.activeSelf == true)
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().paintamount = coll.gameObject.GetComponent<DisparoPlayer>().paintamount + numerodemuniciones;
                        }
                        else
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().paintamount = numerodemuniciones;
                        }
                        for (int i = 0; i <= numerodemuniciones;i++)
                        {
                            Instantiate(Refuerzos, transform.position, Quaternion.identity);
                        }      
                        ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                        Destroy(thisPrefab);
                        break;
                    case 11:
                        // Multiple-shot grant, gated by botnmultiple. This is the highest weapon
                        // index.
                        coll.gameObject.GetComponent<DisparoPlayer>().MultipleRecogida = true;
                        if (ammoadmin.botnmultiple.activeSelf == true)
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().multipleamount = coll.gameObject.GetComponent<DisparoPlayer>().multipleamount + numerodemuniciones;
                        }
                        else
                        {
                            coll.gameObject.GetComponent<DisparoPlayer>().multipleamount = numerodemuniciones;
                        }
                        for (int i = 0; i <= numerodemuniciones;i++)
                        {
                            Instantiate(Multiple, transform.position, Quaternion.identity);
                        } 
                        ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                        Destroy(thisPrefab);
                        break;
                    //----------------------- SKINS -----------------------------
                        case 12:
                            Debug.Log("Skin");
                            savemanager._skinarray[0] = 1;
                            // Saves immediately, as the multiplayer skin cases do.
                            savemanager.Guardar();
                            // One newSkin icon is spawned, with no ammo refresh.
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 13:
                            Debug.Log("Skin");
                            savemanager._skinarray[1] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 14:
                            Debug.Log("Skin");
                            savemanager._skinarray[2] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 15:
                            Debug.Log("Skin");
                            // Index 15 unlocks slot 3.
                            savemanager._skinarray[3] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 16:
                            Debug.Log("Skin");
                            savemanager._skinarray[4] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 17:
                            Debug.Log("Skin");
                            savemanager._skinarray[5] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 18:
                            Debug.Log("Skin");
                            // Index 18 unlocks slot 6.
                            savemanager._skinarray[6] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 19:
                            Debug.Log("Skin");
                            savemanager._skinarray[7] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 20:
                            Debug.Log("Skin");
                            savemanager._skinarray[8] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 21:
                            Debug.Log("Skin");
                            // Index 21 unlocks slot 9.
                            savemanager._skinarray[9] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 22:
                            Debug.Log("Skin");
                            savemanager._skinarray[10] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 23:
                            Debug.Log("Skin");
                            savemanager._skinarray[11] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 24:
                            Debug.Log("Skin");
                            // Index 24 unlocks slot 12.
                            savemanager._skinarray[12] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 25:
                            Debug.Log("Skin");
                            savemanager._skinarray[13] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        case 26:
                            Debug.Log("Skin");
                            savemanager._skinarray[14] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        // Highest possible roll, index 27, unlocks slot 15. No default case is
                        // needed, because Awake never produces a value outside 0 to 27.
                        case 27:
                            Debug.Log("Skin");
                            savemanager._skinarray[15] = 1;
                            savemanager.Guardar();
                            Instantiate(newSkin, transform.position, Quaternion.identity);
                            Destroy(thisPrefab);
                            break;
                        //-------------------------- SKINS ------------------------------
                }
            }
        }
    }
}
