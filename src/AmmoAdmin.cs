/*
 * Decides which special-ammo buttons in the weapon UI are visible for a shooter and writes each
 * ammo count into its label. updateammo runs in fixed phases on a DisparoPlayer. It hides every
 * button, then shows a set chosen by test mode or by rank and specialty, and fills the twelve
 * labels. Next it hides buttons whose count is zero or less and hides precision and paint in
 * multiplayer. Last, it re-shows any picked-up weapon that still has ammo. Later phases override
 * earlier ones, so reordering them changes which buttons appear.
 */
using UnityEngine;
using UnityEngine.UI;

public class AmmoAdmin : MonoBehaviour
{
    /// <summary>
    /// Overwritten in Awake from the object tagged "turnos"; its test and Multijugador flags steer
    /// every updateammo call.
    /// </summary>
    public SistemaTurnos scriptTurnos;
    /// <summary>
    /// Count labels, each paired with the button of the same ammo type below, for example
    /// grenadeamount with botngranada.
    /// </summary>
    public Text grenadeamount, missilamount, napalmamount, radiomisslamount, curacionamount, paintamount, sedanteamount, venenoamount,
    granadafuerteamount, precisionamount, rayoamount, multipleamount;

    /// <summary>
    /// All twelve buttons must be assigned, since updateammo calls SetActive on every one of them
    /// on each call.
    /// </summary>
    public GameObject botngranada, botnmissil, botnnapalm, botnradiomissil, botncuracion, botnpintura, botnsedante, botnveneno,
    botgranadaFuerte, botnprecision, botnrayo, botnmultiple;

    private void Awake()
    {
        // Needs an active object tagged "turnos" holding a SistemaTurnos, and must run before the
        // first updateammo call that reads scriptTurnos.
        scriptTurnos = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
    }

    /// <summary>
    /// Rebuilds visibility from scratch on each call, so nothing carries over from the previous
    /// shooter passed in.
    /// </summary>
    public void updateammo(DisparoPlayer obj)
    {
        // Starting from all hidden means only the phases below decide what ends up visible.
        botngranada.SetActive(false);
        botnmissil.SetActive(false);
        botnnapalm.SetActive(false);
        botnradiomissil.SetActive(false);
        botncuracion.SetActive(false);
        botnpintura.SetActive(false);
        botnsedante.SetActive(false);
        botnveneno.SetActive(false);
        botgranadaFuerte.SetActive(false);
        botnprecision.SetActive(false);
        botnrayo.SetActive(false);
        botnmultiple.SetActive(false);

            // Test mode shows every button regardless of rank, though the ammo-count checks below
            // can still hide some of them.
            if (scriptTurnos.test)
            {
                botngranada.SetActive(true);
                botnmissil.SetActive(true);
                botnnapalm.SetActive(true);
                botnradiomissil.SetActive(true);
                botncuracion.SetActive(true);
                botnpintura.SetActive(true);
                botnsedante.SetActive(true);
                botnveneno.SetActive(true);
                botgranadaFuerte.SetActive(true);
                botnprecision.SetActive(true);
                botnrayo.SetActive(true);
                botnmultiple.SetActive(true);
            }

            else
            {
                // Rank picks the base loadout; ranks 1 to 3 only add buttons for specialty values
                // 1 to 4, and a rank outside 0 to 4 adds none.
                switch (obj.rango)
                {
                    
                    case 0:     //Soldado Raso / Capitán de Corbeta / Cabo
                        // At rank 0 any positive specialty gives only the grenade, while specialty
                        // 0 or below gives no button at all.
                        if (obj.especialidad > 0)
                        {
                            botngranada.SetActive(true);
                        }

                        break;
                    case 1:     //Cabo / Cabo Primero / Sargento

                        if (obj.especialidad == 1)
                        {
                            botngranada.SetActive(true);
                            botnmissil.SetActive(true);
                        }

                        if (obj.especialidad == 2)
                        {
                            botnprecision.SetActive(true);
                            botngranada.SetActive(true);
                            botnpintura.SetActive(true);
                        }

                        if (obj.especialidad == 3)
                        {
                            botngranada.SetActive(true);
                            botnsedante.SetActive(true);
                            botncuracion.SetActive(true);
                        }

                        if (obj.especialidad == 4)
                        {
                            botngranada.SetActive(true);
                            botnnapalm.SetActive(true);
                        }

                        break;
                    // Rank 2 extends each rank 1 set by one or two weapons; for example specialty
                    // 3 adds poison to grenade, sedative and healing.
                    case 2: //Cabo Primero / Soldado/ Alferez 
                        if (obj.especialidad == 1)
                        {
                            botngranada.SetActive(true);
                            botnmissil.SetActive(true);
                            botnradiomissil.SetActive(true);
                        }

                        if (obj.especialidad == 2)
                        {
                            botngranada.SetActive(true);
                            botnprecision.SetActive(true);
                            botnmultiple.SetActive(true);
                            botnpintura.SetActive(true);

                        }

                        if (obj.especialidad == 3)
                        {
                            botngranada.SetActive(true);
                            botnveneno.SetActive(true);
                            botnsedante.SetActive(true);
                            botncuracion.SetActive(true);
                        }
                        if (obj.especialidad == 4)
                        {
                            botngranada.SetActive(true);
                            botgranadaFuerte.SetActive(true);
                            botnnapalm.SetActive(true);
                        }

                        break;
                    // Rank 3 has the largest set per specialty; specialty 4 here also gains
                    // precision and healing on top of its rank 2 set.
                    case 3: //Sargento / Sargento Primero / Subteniente

                        if (obj.especialidad == 1)
                        {
                            botngranada.SetActive(true);
                            botnmissil.SetActive(true);
                            botnradiomissil.SetActive(true);
                            botnnapalm.SetActive(true);
                        }

                        if (obj.especialidad == 2)
                        {
                            botngranada.SetActive(true);
                            botnprecision.SetActive(true);
                            botnmultiple.SetActive(true);
                            botnpintura.SetActive(true);
                            botnrayo.SetActive(true);
                        }

                        if (obj.especialidad == 3)
                        {
                            botngranada.SetActive(true);
                            botnpintura.SetActive(true);
                            botnveneno.SetActive(true);
                            botnsedante.SetActive(true);
                            botncuracion.SetActive(true);

                        }

                        if (obj.especialidad == 4)
                        {
                            botngranada.SetActive(true);
                            botgranadaFuerte.SetActive(true);
                            botnnapalm.SetActive(true);
                            botnprecision.SetActive(true);
                            botncuracion.SetActive(true);
                        }


                        break;
                    case 4: //Teniente / Capitán / Comandante
                        // Rank 4 gets every button, the same result as test mode.
                        botngranada.SetActive(true);
                        botnmissil.SetActive(true);
                        botnnapalm.SetActive(true);
                        botnradiomissil.SetActive(true);
                        botncuracion.SetActive(true);
                        botnpintura.SetActive(true);
                        botnsedante.SetActive(true);
                        botnveneno.SetActive(true);
                        botgranadaFuerte.SetActive(true);
                        botnprecision.SetActive(true);
                        botnrayo.SetActive(true);
                        botnmultiple.SetActive(true);
                        break;
                }
            }


        // Concatenating with an empty string turns each count into text; labels are written even
        // for buttons that stay hidden.
        grenadeamount.text = "" + obj.grenadeamount;
        missilamount.text = "" + obj.missilamount;
        napalmamount.text = "" + obj.napalmamount;
        radiomisslamount.text = "" + obj.radiomissilamount;
        curacionamount.text = "" + obj.curacionamount;
        paintamount.text = "" + obj.paintamount;
        sedanteamount.text = "" + obj.sedanteamount;
        venenoamount.text = "" + obj.venenoamount;
        granadafuerteamount.text = "" + obj.granadafuerteamount;
        precisionamount.text = "" + obj.precisionamount;
        rayoamount.text = "" + obj.rayoamount;
        multipleamount.text = "" + obj.multipleamount;

        // Any type with zero or negative ammo is hidden whatever the rank allowed. Example: rank
        // 2, specialty 3 with venenoamount 0 ends with poison hidden, and grenade, sedative and
        // healing shown if their counts are positive.
        if (obj.grenadeamount <= 0)
        {
            botngranada.SetActive(false);
        }

        if (obj.missilamount <= 0)
        {
            botnmissil.SetActive(false);
        }

        if (obj.napalmamount <= 0)
        {
            botnnapalm.SetActive(false);
        }

        if (obj.radiomissilamount <= 0)
        {
            botnradiomissil.SetActive(false);
        }

        if (obj.curacionamount <= 0)
        {
            botncuracion.SetActive(false);
        }
        if (obj.paintamount <= 0)
        {
            botnpintura.SetActive(false);
        }
        if (obj.sedanteamount <= 0)
        {
            botnsedante.SetActive(false);
        }
        if (obj.venenoamount <= 0)
        {
            botnveneno.SetActive(false);
        }
        if (obj.granadafuerteamount <= 0)
        {
            botgranadaFuerte.SetActive(false);
        }
        if (obj.precisionamount <= 0)
        {
            botnprecision.SetActive(false);
        }
        if (obj.rayoamount <= 0)
        {
            botnrayo.SetActive(false);
        }
        if (obj.multipleamount <= 0)
        {
            botnmultiple.SetActive(false);
        }

        // Multiplayer hides precision and paint after the count checks, but the pickup step below
        // can still bring them back.
        if(scriptTurnos.Multijugador == true)
        {
            botnprecision.SetActive(false);
            botnpintura.SetActive(false);
        }


        // A picked-up weapon is shown whenever it has ammo, even if rank, specialty or multiplayer
        // hid it; this holds only while this step stays last.
        if (obj.GranadaRecogidas == true && obj.grenadeamount > 0)
        {
            botngranada.SetActive(true);
        }
        if (obj.GranadaPrecisionRecogida == true && obj.precisionamount > 0)
        {
            botnprecision.SetActive(true);
        }
        if (obj.VenenoRecogido == true && obj.venenoamount > 0)
        {
            botnveneno.SetActive(true);
        }
        if (obj.GranadaFuerteRecogida == true && obj.granadafuerteamount > 0)
        {
            botgranadaFuerte.SetActive(true);
        }
        if (obj.NapalRecogido == true && obj.napalmamount > 0)
        {
            botnnapalm.SetActive(true);
        }
        if (obj.GranadaCurativaRecogida == true && obj.curacionamount > 0)
        {
            botncuracion.SetActive(true);
        }
        // The RefuerzosRecogidos flag controls the paint button; there is no separate
        // reinforcements button here.
        if (obj.RefuerzosRecogidos == true && obj.paintamount > 0)
        {
            botnpintura.SetActive(true);
        }
        if (obj.MisilRecogido == true && obj.missilamount > 0)
        {
            botnmissil.SetActive(true);
        }
        if (obj.RadioMisilRecogido == true && obj.radiomissilamount > 0)
        {
            botnradiomissil.SetActive(true);
        }
        if (obj.MultipleRecogida == true && obj.multipleamount > 0)
        {
            botnmultiple.SetActive(true);
        }
        if (obj.RayoReocida == true && obj.rayoamount > 0)
        {
            botnrayo.SetActive(true);
        }
        if (obj.SedanteRecogida == true && obj.sedanteamount > 0)
        {
            botnsedante.SetActive(true);
        }
    }
}
