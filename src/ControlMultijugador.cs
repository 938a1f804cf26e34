/*
 * Drives a pre-match setup menu for two teams. Awake pauses the turn system and game time. The
 * public button handlers edit team sizes (1 to 4), rank values (0 to 4) and per-specialty counts,
 * and each edit calls Visualizacion to show the matching indicator objects. The add handlers keep
 * specialty counts within the team size, and Equilibrar trims them after a team shrinks.
 * CerrarMenu runs last: it turns the counts into per-unit specialty codes, removes surplus units
 * from the SistemaTurnos lists, configures the remaining DisparoPlayer components, then restores
 * time and starts the turn cycle.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ControlMultijugador : MonoBehaviour
{
	/// <summary>
	/// Team sizes, kept between 1 and 4 by the Sumar/Restar handlers; Visualizacion only has cases
	/// for 1 to 4, and CerrarMenu trims the unit lists only when a size is below 4.
	/// </summary>
	public int team1=4;
	public int team2=4;

	public GameObject MenuSeleccion;
	/// <summary>
	/// Per-team specialty counts; the Sumar handlers keep each team's four counts summing to at
	/// most its team size, and CerrarMenu maps them to codes 3, 1, 4 and 2 for Med, Art, Gra and
	/// Tech.
	/// </summary>
	public int numeroMed1;
	public int numeroMed2;
	public int numeroArt1;
	public int numeroArt2;
	public int numeroGra1;
	public int numeroGra2;
	public int numeroTech1;
	public int numeroTech2;

	/// <summary>
	/// Rank per team, 0 to 4, copied into every unit's rango by CerrarMenu; a value of 4 also makes
	/// Visualizacion overwrite that team's specialty counts.
	/// </summary>
	public int rangos1;
	public int rangos2;


	/// <summary>
	/// Team-size indicators: Visualizacion keeps active only the one whose suffix equals that
	/// team's size. The groups under the following headers work the same way for rank and for the
	/// Med, Tech, Art and Gra counts, with suffixes 0 to 4.
	/// </summary>
	[Header("PlayersNumbers")]
	public GameObject t1_1;
	public GameObject t1_2;
	public GameObject t1_3;
	public GameObject t1_4;
	public GameObject t2_1;
	public GameObject t2_2;
	public GameObject t2_3;
	public GameObject t2_4;
	
	[Header("Rangos")]
	public GameObject r1_0;
	public GameObject r1_1;
	public GameObject r1_2;
	public GameObject r1_3;
	public GameObject r1_4;
	public GameObject r2_0;
	public GameObject r2_1;
	public GameObject r2_2;
	public GameObject r2_3;
	public GameObject r2_4;

	[Header("Medicos")]
	public GameObject m1_0;
	public GameObject m1_1;
	public GameObject m1_2;
	public GameObject m1_3;
	public GameObject m1_4;
	public GameObject m2_0;
	public GameObject m2_1;
	public GameObject m2_2;
	public GameObject m2_3;
	public GameObject m2_4;

	[Header("Tech")]
	public GameObject th1_0;
	public GameObject th1_1;
	public GameObject th1_2;
	public GameObject th1_3;
	public GameObject th1_4;
	public GameObject th2_0;
	public GameObject th2_1;
	public GameObject th2_2;
	public GameObject th2_3;
	public GameObject th2_4;

	[Header("Artilleros")]
	public GameObject a1_0;
	public GameObject a1_1;
	public GameObject a1_2;
	public GameObject a1_3;
	public GameObject a1_4;
	public GameObject a2_0;
	public GameObject a2_1;
	public GameObject a2_2;
	public GameObject a2_3;
	public GameObject a2_4;

	[Header("Explosivos")]
	public GameObject e1_0;
	public GameObject e1_1;
	public GameObject e1_2;
	public GameObject e1_3;
	public GameObject e1_4;
	public GameObject e2_0;
	public GameObject e2_1;
	public GameObject e2_2;
	public GameObject e2_3;
	public GameObject e2_4;


	/// <summary>
	/// Every button handler sets this to true and tests it in the same condition, so whether a
	/// change applies depends only on the range check beside it.
	/// </summary>
	bool botonPresionado;
	/// <summary>
	/// Running list lengths that CerrarMenu uses while padding vectorEsp1 and vectorEsp2 up to the
	/// team sizes.
	/// </summary>
	int numb1, numb2;

	/// <summary>
	/// Found by tag in Awake; its players and enemigos lists hold the units of team 1 and team 2,
	/// and its Pausa flag stays true while the menu is open.
	/// </summary>
	public SistemaTurnos scriptTurnos;

	/// <summary>
	/// Specialty codes per unit slot, built by CerrarMenu and read by index: entry i goes to
	/// players[i] for team 1 or enemigos[i] for team 2. CerrarMenu appends without clearing, so any
	/// entries already present come first.
	/// </summary>
	public List<int> vectorEsp1;
	public List<int> vectorEsp2;

    /// <summary>
    /// Opens the menu with the turn system paused. FindGameObjectWithTag returns null when no
    /// active object carries the "turnos" tag, and the chained GetComponent call would then throw.
    /// </summary>
    void Awake()
    {
    	scriptTurnos = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
		scriptTurnos.Pausa = true;
    	MenuSeleccion.SetActive(true);
    	// Called here so the indicators match the starting field values before any button press;
    	// with a rank already at 4, this call also replaces that team's counts.
    	Visualizacion();
		// Stops scaled time, including physics and Time.deltaTime, while choices are made;
		// CerrarMenu sets it back to 1.
		Time.timeScale = 0;
    }

    void Update()
    {
    }

    /// <summary>
    /// Applies the menu choices and starts play. Example: team1 = 4 with numeroMed1 = 1 and
    /// numeroArt1 = 2 gives vectorEsp1 = [3, 1, 1], padded to [3, 1, 1, 0]. players[0] then gets
    /// code 3, players[1] and players[2] get code 1, and players[3] gets code 0.
    /// </summary>
    public void CerrarMenu()
    {
    	// The append order of Med, Tech, Art, then Gra fixes which slot gets which code, so a
    	// unit's specialty depends on its index in the SistemaTurnos list.
    	if (numeroMed1>0)
		{
			for (int i=1;i<=numeroMed1;i++)
			{
				vectorEsp1.Add(3);
			}
		}
		if (numeroTech1>0)
		{
			for (int i=1;i<=numeroTech1;i++)
			{
				vectorEsp1.Add(2);
			}
		}
		if (numeroArt1>0)
		{
			for (int i=1;i<=numeroArt1;i++)
			{
				vectorEsp1.Add(1);
			}
		}
		if (numeroGra1>0)
		{
			for (int i=1;i<=numeroGra1;i++)
			{
				vectorEsp1.Add(4);
			}
		}

		if (numeroMed2>0)
		{
			for (int i=1;i<=numeroMed2;i++)
			{
				vectorEsp2.Add(3);
			}
		}
		if (numeroTech2>0)
		{
			for (int i=1;i<=numeroTech2;i++)
			{
				vectorEsp2.Add(2);
			}
		}
		if (numeroArt2>0)
		{
			for (int i=1;i<=numeroArt2;i++)
			{
				vectorEsp2.Add(1);
			}
		}
		if (numeroGra2>0)
		{
			for (int i=1;i<=numeroGra2;i++)
			{
				vectorEsp2.Add(4);
			}
		}

		// Slots that no specialty covers get code 0, so each list holds at least team-size entries
		// before the units read it by index.
		numb1=vectorEsp1.Count;
		numb2=vectorEsp2.Count;
		while (numb1<team1)
		{
			
			vectorEsp1.Add(0);
			numb1=numb1+1;
		}
		while (numb2<team2)
		{
			vectorEsp2.Add(0);
			numb2=numb2+1;
		}

		// Removes units from the end of players until team1 remain, calling EliminarPl on each
		// before it leaves the list. Example: 4 players and team1 = 2 removes indices 3 and 2.
		if (team1<4)
		{
			// Walking downward stops RemoveAt from shifting the indices still to be visited.
			for (int i=scriptTurnos.players.Count-1;i>team1-1;i--)
			{
				scriptTurnos.players[i].GetComponent<DisparoPlayer>().EliminarPl();
				scriptTurnos.players.RemoveAt(i);
			}
		}
		
	


		if (team2<4)
		{
			for (int i=scriptTurnos.enemigos.Count-1;i>team2-1;i--)
			{
				scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().EliminarPl();
				scriptTurnos.enemigos.RemoveAt(i);
			}
		}
		

		// Runs after trimming so that each remaining unit i reads vectorEsp1[i]; especialidad and
		// rango are set before Iniciamos is called.
		for (int i=0;i<scriptTurnos.players.Count;i++)
		{
			scriptTurnos.players[i].GetComponent<DisparoPlayer>().especialidad=vectorEsp1[i];
			scriptTurnos.players[i].GetComponent<DisparoPlayer>().rango=rangos1;
			scriptTurnos.players[i].GetComponent<DisparoPlayer>().Iniciamos();
		}
		for (int i=0;i<scriptTurnos.enemigos.Count;i++)
		{
			scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().especialidad=vectorEsp2[i];
			scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().rango=rangos2;
			scriptTurnos.enemigos[i].GetComponent<DisparoPlayer>().Iniciamos();
		}
		// The pause flag is cleared before SetTurn, and the menu is hidden and time restored last.
		scriptTurnos.Pausa = false;
		scriptTurnos.SetTurn();
		MenuSeleccion.SetActive(false);
		Time.timeScale = 1;
    }

    /// <summary>
    /// The add and remove handlers below share one shape: apply a single step only inside the
    /// allowed range, then refresh the indicators. Team size stays within 1 to 4.
    /// </summary>
    public void SumarTeam1()
    {
    	botonPresionado=true;
    	if (team1<4 && botonPresionado)
    	{
    		team1++;
    		botonPresionado = false;
    		Visualizacion();
    	}
    }
    public void RestarTeam1()
    {
    	botonPresionado=true;
    	if (team1>1 && botonPresionado)
    	{
    		team1--;
    		botonPresionado = false;
    		// Shrinking a team can leave its specialty counts above the new size, so Equilibrar
    		// trims them before the indicators are redrawn.
    		Equilibrar();
    		Visualizacion();
    	}
    }
    public void SumarTeam2()
    {
    	botonPresionado=true;
    	if (team2<4 && botonPresionado)
    	{
    		team2++;
    		botonPresionado = false;
    		Visualizacion();
    	}
    }
    public void RestarTeam2()
    {
    	botonPresionado=true;
    	if (team2>1 && botonPresionado)
    	{
    		team2--;
    		botonPresionado = false;
    		Equilibrar();
    		Visualizacion();
    	}
    }

    /// <summary>
    /// Rank stays within 0 to 4; raising it to 4 triggers the fixed count pattern in Visualizacion.
    /// </summary>
    public void Sumarrangos1()
    {
    	botonPresionado=true;
    	if (rangos1<4 && botonPresionado)
    	{
    		rangos1++;
    		botonPresionado = false;
    		Visualizacion();
    	}
    }
    public void Restarrangos1()
    {
    	botonPresionado=true;
    	if (rangos1>0 && botonPresionado)
    	{
    		rangos1--;
    		botonPresionado = false;
    		Visualizacion();
    	}
    }
    public void Sumarrangos2()
    {
    	botonPresionado=true;
    	if (rangos2<4 && botonPresionado)
    	{
    		rangos2++;
    		botonPresionado = false;
    		Visualizacion();
    	}
    }
    public void Restarrangos2()
    {
    	botonPresionado=true;
    	if (rangos2>0 && botonPresionado)
    	{
    		rangos2--;
    		botonPresionado = false;
    		Visualizacion();
    	}
    }

    /// <summary>
    /// A count can only grow while the team's four counts sum to less than its size; with team1 = 3
    /// and counts 1, 1, 1, 0, this press does nothing.
    /// </summary>
    public void SumarMed1()
    {
    	botonPresionado=true;
    	int suma = numeroMed1+numeroArt1+numeroTech1+numeroGra1;
    	if (suma<team1 && botonPresionado)
    	{
    		numeroMed1++;
    		botonPresionado = false;
    		Visualizacion();
    	}
    }
    /// <summary>
    /// Removal only needs this count to be above zero, since the team total can always drop.
    /// </summary>
    public void RestarMed1()
    {
       	botonPresionado=true;
    	if (numeroMed1>0 && botonPresionado)
    	{
    		numeroMed1--;
    		botonPresionado = false;
    		Visualizacion();
    	}
    }
    public void SumarMed2()
    {
    	botonPresionado=true;
    	int suma = numeroMed2+numeroArt2+numeroTech2+numeroGra2;
    	if (suma<team2 && botonPresionado)
    	{
    		numeroMed2++;
    		botonPresionado = false;
    		Visualizacion();
    	}
    }
    public void RestarMed2()
    {
    	botonPresionado=true;
    	if (numeroMed2>0 && botonPresionado)
    	{
    		numeroMed2--;
    		botonPresionado = false;
    		Visualizacion();
    	}
    }
    public void SumarTech1()
    {
    	 botonPresionado=true;
    	int suma = numeroMed1+numeroArt1+numeroTech1+numeroGra1;
    	if (suma<team1 && botonPresionado)
    	{
    		numeroTech1++;
    		botonPresionado = false;
    		Visualizacion();
    	}
    }
    public void RestarTech1()
    {
    	botonPresionado=true;
    	if (numeroTech1>0 && botonPresionado)
    	{
    		numeroTech1--;
    		botonPresionado = false;
    		Visualizacion();
    	}
    }
    public void SumarTech2()
    {
    	botonPresionado=true;
    	int suma = numeroMed2+numeroArt2+numeroTech2+numeroGra2;
    	if (suma<team2 && botonPresionado)
    	{
    		numeroTech2++;
    		botonPresionado = false;
    		Visualizacion();
    	}
    }
    public void RestarTech2()
    {
    	botonPresionado=true;
    	if (numeroTech2>0 && botonPresionado)
    	{
    		numeroTech2--;
    		botonPresionado = false;
    		Visualizacion();
    	}
    }
    public void SumarArt1()
    {
    	botonPresionado=true;
    	int suma = numeroMed1+numeroArt1+numeroTech1+numeroGra1;
    	if (suma<team1 && botonPresionado)
    	{
    		numeroArt1++;
    		botonPresionado = false;
    		Visualizacion();
    	}
    }
    public void RestarArt1()
    {
    	botonPresionado=true;
    	if (numeroArt1>0 && botonPresionado)
    	{
    		numeroArt1--;
    		botonPresionado = false;
    		Visualizacion();
    	}
    }
    public void SumarArt2()
    {
    	botonPresionado=true;
    	int suma = numeroMed2+numeroArt2+numeroTech2+numeroGra2;
    	if (suma<team2 && botonPresionado)
    	{
    		numeroArt2++;
    		botonPresionado = false;
    		Visualizacion();
    	}
    }
    public void RestarArt2()
    {
    	botonPresionado=true;
    	if (numeroArt2>0 && botonPresionado)
    	{
    		numeroArt2--;
    		botonPresionado = false;
    		Visualizacion();
    	}
    }
    public void SumarGra1()
    {
    	botonPresionado=true;
    	int suma = numeroMed1+numeroArt1+numeroTech1+numeroGra1;
    	if (suma<team1 && botonPresionado)
    	{
    		numeroGra1++;
    		botonPresionado = false;
    		Visualizacion();
    	}
    }
    public void RestarGra1()
    {
    	botonPresionado=true;
    	if (numeroGra1>0 && botonPresionado)
    	{
    		numeroGra1--;
    		botonPresionado = false;
    		Visualizacion();
    	}
    }
    public void SumarGra2()
    {
    	botonPresionado=true;
    	int suma = numeroMed2+numeroArt2+numeroTech2+numeroGra2;
    	if (suma<team2 && botonPresionado)
    	{
    		numeroGra2++;
    		botonPresionado = false;
    		Visualizacion();
    	}
    }
    public void RestarGra2()
    {
    	botonPresionado=true;
    	if (numeroGra2>0 && botonPresionado)
    	{
    		numeroGra2--;
    		botonPresionado = false;
    		Visualizacion();
    	}
    }


    /// <summary>
    /// Lowers specialty counts one at a time, in the order Med, Tech, Art, Gra, until a team's
    /// total fits its size. Example: team1 drops to 2 with all four counts at 1. Med goes to 0
    /// (total 3), then Tech goes to 0 (total 2), and the method returns with Art and Gra at 1.
    /// </summary>
    public void Equilibrar()
    {
    	while (numeroMed1+numeroArt1+numeroTech1+numeroGra1>team1)
    	{
    		// Each branch rechecks the total right after its decrement, so no more than needed are
    		// removed. A return here ends the whole method, so the team 2 loop is reached only if
    		// team 1 needed no trimming.
    		if (numeroMed1>0)
	    	{
	    		numeroMed1--;
	    		if (numeroMed1+numeroArt1+numeroTech1+numeroGra1<=team1)
	    		{
    				return;
    			}
	    	}
	    	if (numeroTech1>0)
	    	{
	    		numeroTech1--;
	    		if (numeroMed1+numeroArt1+numeroTech1+numeroGra1<=team1)
	    		{
    				return;
    			}
	    	}
	    	if (numeroArt1>0)
	       	{
	    		numeroArt1--;
	    		if (numeroMed1+numeroArt1+numeroTech1+numeroGra1<=team1)
	    		{
    				return;
    			}
	    	}
	    	if (numeroGra1>0)
	    	{
	    		numeroGra1--;
	    		if (numeroMed1+numeroArt1+numeroTech1+numeroGra1<=team1)
	    		{
    				return;
    			}
	    	}
	    }
	    // Same trimming for team 2, which is reached when RestarTeam2 shrinks team 2 and team 1
	    // already fits.
	    while (numeroMed2+numeroArt2+numeroTech2+numeroGra2>team2)
    	{
    		if (numeroMed2>0)
	    	{
	    		numeroMed2--;
	    		if (numeroMed2+numeroArt2+numeroTech2+numeroGra2<=team2)
	    		{
    				return;
    			}
	    	}
	    	if (numeroTech2>0)
	    	{
	    		numeroTech2--;
	    		if (numeroMed2+numeroArt2+numeroTech2+numeroGra2<=team2)
	    		{
    				return;
    			}
	    	}
	    	if (numeroArt2>0)
	       	{
	    		numeroArt2--;
	    		if (numeroMed2+numeroArt2+numeroTech2+numeroGra2<=team2)
	    		{
    				return;
    			}
	    	}
	    	if (numeroGra2>0)
	    	{
	    		numeroGra2--;
	    		if (numeroMed2+numeroArt2+numeroTech2+numeroGra2<=team2)
	    		{
    				return;
    			}
	    	}
	    }
    }

    /// <summary>
    /// Redraws every indicator group from the current fields. For a team whose rank is 4, it first
    /// rewrites that team's counts. A value outside a switch's cases leaves that group's objects as
    /// they were.
    /// </summary>
    public void Visualizacion()
    {
    	// Exactly one of the four size indicators stays active, the one whose suffix equals the
    	// team size.
    	switch (team1)
    	{
    		case 4:
    			t1_1.SetActive(false);
    			t1_2.SetActive(false);
    			t1_3.SetActive(false);
    			t1_4.SetActive(true);
    			break;
    		case 3:
    			t1_1.SetActive(false);
    			t1_2.SetActive(false);
    			t1_3.SetActive(true);
    			t1_4.SetActive(false);
    			break;
    		case 2:
    			t1_1.SetActive(false);
    			t1_2.SetActive(true);
    			t1_3.SetActive(false);
    			t1_4.SetActive(false);
    			break;
    		case 1:
    			t1_1.SetActive(true);
    			t1_2.SetActive(false);
    			t1_3.SetActive(false);
    			t1_4.SetActive(false);
    			break;
    	}
    	switch (team2)
    	{
    		case 4:
    			t2_1.SetActive(false);
    			t2_2.SetActive(false);
    			t2_3.SetActive(false);
    			t2_4.SetActive(true);
    			break;
    		case 3:
    			t2_1.SetActive(false);
    			t2_2.SetActive(false);
    			t2_3.SetActive(true);
    			t2_4.SetActive(false);
    			break;
    		case 2:
    			t2_1.SetActive(false);
    			t2_2.SetActive(true);
    			t2_3.SetActive(false);
    			t2_4.SetActive(false);
    			break;
    		case 1:
    			t2_1.SetActive(true);
    			t2_2.SetActive(false);
    			t2_3.SetActive(false);
    			t2_4.SetActive(false);
    			break;
    	}
    	// The rank switches run before the count switches, so any counts forced here are what the
    	// count indicators then show.
    	switch (rangos1)
    	{
    		case 4:
    			// At rank 4 the counts become one unit per specialty, in the order Med, Art, Tech,
    			// Gra, up to the team size; team1 = 3 gives 1, 1, 1, 0. Because this runs on every
    			// refresh, that team's specialty button presses are overwritten while its rank
    			// stays 4.
    			switch(team1)
    			{
    				case 1:
    					numeroMed1=1;
    					numeroArt1=0;
    					numeroTech1=0;
    					numeroGra1=0;
    					break;
    				case 2:
    					numeroMed1=1;
    					numeroArt1=1;
    					numeroTech1=0;
    					numeroGra1=0;
    					break;
    				case 3:
    					numeroMed1=1;
    					numeroArt1=1;
    					numeroTech1=1;
    					numeroGra1=0;
    					break;
    				case 4:
    					numeroMed1=1;
    					numeroArt1=1;
    					numeroTech1=1;
    					numeroGra1=1;
    					break;
    			}
    			r1_0.SetActive(false);
    			r1_1.SetActive(false);
    			r1_2.SetActive(false);
    			r1_3.SetActive(false);
    			r1_4.SetActive(true);
    			break;
    		case 3:
    			r1_0.SetActive(false);
    			r1_1.SetActive(false);
    			r1_2.SetActive(false);
    			r1_3.SetActive(true);
    			r1_4.SetActive(false);
    			break;
    		case 2:
    			r1_0.SetActive(false);
    			r1_1.SetActive(false);
    			r1_2.SetActive(true);
    			r1_3.SetActive(false);
    			r1_4.SetActive(false);
    			break;
    		case 1:
    			r1_0.SetActive(false);
    			r1_1.SetActive(true);
    			r1_2.SetActive(false);
    			r1_3.SetActive(false);
    			r1_4.SetActive(false);
    			break;
    		case 0:
    			r1_0.SetActive(true);
    			r1_1.SetActive(false);
    			r1_2.SetActive(false);
    			r1_3.SetActive(false);
    			r1_4.SetActive(false);
    			break;
    	}
    	switch (rangos2)
    	{
    		case 4:
    			switch(team2)
    			{
    				case 1:
    					numeroMed2=1;
    					numeroArt2=0;
    					numeroTech2=0;
    					numeroGra2=0;
    					break;
    				case 2:
    					numeroMed2=1;
    					numeroArt2=1;
    					numeroTech2=0;
    					numeroGra2=0;
    					break;
    				case 3:
    					numeroMed2=1;
    					numeroArt2=1;
    					numeroTech2=1;
    					numeroGra2=0;
    					break;
    				case 4:
    					numeroMed2=1;
    					numeroArt2=1;
    					numeroTech2=1;
    					numeroGra2=1;
    					break;
    			}
    			r2_0.SetActive(false);
    			r2_1.SetActive(false);
    			r2_2.SetActive(false);
    			r2_3.SetActive(false);
    			r2_4.SetActive(true);
    			break;
    		case 3:
    			r2_0.SetActive(false);
    			r2_1.SetActive(false);
    			r2_2.SetActive(false);
    			r2_3.SetActive(true);
    			r2_4.SetActive(false);
    			break;
    		case 2:
    			r2_0.SetActive(false);
    			r2_1.SetActive(false);
    			r2_2.SetActive(true);
    			r2_3.SetActive(false);
    			r2_4.SetActive(false);
    			break;
    		case 1:
    			r2_0.SetActive(false);
    			r2_1.SetActive(true);
    			r2_2.SetActive(false);
    			r2_3.SetActive(false);
    			r2_4.SetActive(false);
    			break;
    		case 0:
    			r2_0.SetActive(true);
    			r2_1.SetActive(false);
    			r2_2.SetActive(false);
    			r2_3.SetActive(false);
    			r2_4.SetActive(false);
    			break;
    	}

    	// Each count switch activates the indicator whose suffix matches the count (0 to 4) and
    	// deactivates the other four.
    	switch (numeroMed1)
    	{
    		case 4:
    			m1_0.SetActive(false);
    			m1_1.SetActive(false);
    			m1_2.SetActive(false);
    			m1_3.SetActive(false);
    			m1_4.SetActive(true);
    			break;
    		case 3:
    			m1_0.SetActive(false);
    			m1_1.SetActive(false);
    			m1_2.SetActive(false);
    			m1_3.SetActive(true);
    			m1_4.SetActive(false);
    			break;
    		case 2:
    			m1_0.SetActive(false);
    			m1_1.SetActive(false);
    			m1_2.SetActive(true);
    			m1_3.SetActive(false);
    			m1_4.SetActive(false);
    			break;
    		case 1:
    			m1_0.SetActive(false);
    			m1_1.SetActive(true);
    			m1_2.SetActive(false);
    			m1_3.SetActive(false);
    			m1_4.SetActive(false);
    			break;
    		case 0:
    			m1_0.SetActive(true);
    			m1_1.SetActive(false);
    			m1_2.SetActive(false);
    			m1_3.SetActive(false);
    			m1_4.SetActive(false);
    			break;
    	}
    	switch (numeroMed2)
    	{
    		case 4:
    			m2_0.SetActive(false);
    			m2_1.SetActive(false);
    			m2_2.SetActive(false);
    			m2_3.SetActive(false);
    			m2_4.SetActive(true);
    			break;
    		case 3:
    			m2_0.SetActive(false);
    			m2_1.SetActive(false);
    			m2_2.SetActive(false);
    			m2_3.SetActive(true);
    			m2_4.SetActive(false);
    			break;
    		case 2:
    			m2_0.SetActive(false);
    			m2_1.SetActive(false);
    			m2_2.SetActive(true);
    			m2_3.SetActive(false);
    			m2_4.SetActive(false);
    			break;
    		case 1:
    			m2_0.SetActive(false);
    			m2_1.SetActive(true);
    			m2_2.SetActive(false);
    			m2_3.SetActive(false);
    			m2_4.SetActive(false);
    			break;
    		case 0:
    			m2_0.SetActive(true);
    			m2_1.SetActive(false);
    			m2_2.SetActive(false);
    			m2_3.SetActive(false);
    			m2_4.SetActive(false);
    			break;
    	}
    	switch (numeroArt1)
    	{
    		case 4:
    			a1_0.SetActive(false);
    			a1_1.SetActive(false);
    			a1_2.SetActive(false);
    			a1_3.SetActive(false);
    			a1_4.SetActive(true);
    			break;
    		case 3:
    			a1_0.SetActive(false);
    			a1_1.SetActive(false);
    			a1_2.SetActive(false);
    			a1_3.SetActive(true);
    			a1_4.SetActive(false);
    			break;
    		case 2:
    			a1_0.SetActive(false);
    			a1_1.SetActive(false);
    			a1_2.SetActive(true);
    			a1_3.SetActive(false);
    			a1_4.SetActive(false);
    			break;
    		case 1:
    			a1_0.SetActive(false);
    			a1_1.SetActive(true);
    			a1_2.SetActive(false);
    			a1_3.SetActive(false);
    			a1_4.SetActive(false);
    			break;
    		case 0:
    			a1_0.SetActive(true);
    			a1_1.SetActive(false);
    			a1_2.SetActive(false);
    			a1_3.SetActive(false);
    			a1_4.SetActive(false);
    			break;
    	}
    	switch (numeroArt2)
    	{
    		case 4:
    			a2_0.SetActive(false);
    			a2_1.SetActive(false);
    			a2_2.SetActive(false);
    			a2_3.SetActive(false);
    			a2_4.SetActive(true);
    			break;
    		case 3:
    			a2_0.SetActive(false);
    			a2_1.SetActive(false);
    			a2_2.SetActive(false);
    			a2_3.SetActive(true);
    			a2_4.SetActive(false);
    			break;
    		case 2:
    			a2_0.SetActive(false);
    			a2_1.SetActive(false);
    			a2_2.SetActive(true);
    			a2_3.SetActive(false);
    			a2_4.SetActive(false);
    			break;
    		case 1:
    			a2_0.SetActive(false);
    			a2_1.SetActive(true);
    			a2_2.SetActive(false);
    			a2_3.SetActive(false);
    			a2_4.SetActive(false);
    			break;
    		case 0:
    			a2_0.SetActive(true);
    			a2_1.SetActive(false);
    			a2_2.SetActive(false);
    			a2_3.SetActive(false);
    			a2_4.SetActive(false);
    			break;
    	}
    	// numeroGra1 and numeroGra2 are shown through the e1_ and e2_ objects.
    	switch (numeroGra1)
    	{
    		case 4:
    			e1_0.SetActive(false);
    			e1_1.SetActive(false);
    			e1_2.SetActive(false);
    			e1_3.SetActive(false);
    			e1_4.SetActive(true);
    			break;
    		case 3:
    			e1_0.SetActive(false);
    			e1_1.SetActive(false);
    			e1_2.SetActive(false);
    			e1_3.SetActive(true);
    			e1_4.SetActive(false);
    			break;
    		case 2:
    			e1_0.SetActive(false);
    			e1_1.SetActive(false);
    			e1_2.SetActive(true);
    			e1_3.SetActive(false);
    			e1_4.SetActive(false);
    			break;
    		case 1:
    			e1_0.SetActive(false);
    			e1_1.SetActive(true);
    			e1_2.SetActive(false);
    			e1_3.SetActive(false);
    			e1_4.SetActive(false);
    			break;
    		case 0:
    			e1_0.SetActive(true);
    			e1_1.SetActive(false);
    			e1_2.SetActive(false);
    			e1_3.SetActive(false);
    			e1_4.SetActive(false);
    			break;
    	}
    	switch (numeroGra2)
    	{
    		case 4:
    			e2_0.SetActive(false);
    			e2_1.SetActive(false);
    			e2_2.SetActive(false);
    			e2_3.SetActive(false);
    			e2_4.SetActive(true);
    			break;
    		case 3:
    			e2_0.SetActive(false);
    			e2_1.SetActive(false);
    			e2_2.SetActive(false);
    			e2_3.SetActive(true);
    			e2_4.SetActive(false);
    			break;
    		case 2:
    			e2_0.SetActive(false);
    			e2_1.SetActive(false);
    			e2_2.SetActive(true);
    			e2_3.SetActive(false);
    			e2_4.SetActive(false);
    			break;
    		case 1:
    			e2_0.SetActive(false);
    			e2_1.SetActive(true);
    			e2_2.SetActive(false);
    			e2_3.SetActive(false);
    			e2_4.SetActive(false);
    			break;
    		case 0:
    			e2_0.SetActive(true);
    			e2_1.SetActive(false);
    			e2_2.SetActive(false);
    			e2_3.SetActive(false);
    			e2_4.SetActive(false);
    			break;
    	}
    	// Tech counts are drawn last; their th1_ and th2_ objects follow the same rule of one
    	// active object out of five.
    	switch (numeroTech1)
    	{
    		case 4:
    			th1_0.SetActive(false);
    			th1_1.SetActive(false);
    			th1_2.SetActive(false);
    			th1_3.SetActive(false);
    			th1_4.SetActive(true);
    			break;
    		case 3:
    			th1_0.SetActive(false);
    			th1_1.SetActive(false);
    			th1_2.SetActive(false);
    			th1_3.SetActive(true);
    			th1_4.SetActive(false);
    			break;
    		case 2:
    			th1_0.SetActive(false);
    			th1_1.SetActive(false);
    			th1_2.SetActive(true);
    			th1_3.SetActive(false);
    			th1_4.SetActive(false);
    			break;
    		case 1:
    			th1_0.SetActive(false);
    			th1_1.SetActive(true);
    			th1_2.SetActive(false);
    			th1_3.SetActive(false);
    			th1_4.SetActive(false);
    			break;
    		case 0:
    			th1_0.SetActive(true);
    			th1_1.SetActive(false);
    			th1_2.SetActive(false);
    			th1_3.SetActive(false);
    			th1_4.SetActive(false);
    			break;
    	}
    	switch (numeroTech2)
    	{
    		case 4:
    			th2_0.SetActive(false);
    			th2_1.SetActive(false);
    			th2_2.SetActive(false);
    			th2_3.SetActive(false);
    			th2_4.SetActive(true);
    			break;
    		case 3:
    			th2_0.SetActive(false);
    			th2_1.SetActive(false);
    			th2_2.SetActive(false);
    			th2_3.SetActive(true);
    			th2_4.SetActive(false);
    			break;
    		case 2:
    			th2_0.SetActive(false);
    			th2_1.SetActive(false);
    			th2_2.SetActive(true);
    			th2_3.SetActive(false);
    			th2_4.SetActive(false);
    			break;
    		case 1:
    			th2_0.SetActive(false);
    			th2_1.SetActive(true);
    			th2_2.SetActive(false);
    			th2_3.SetActive(false);
    			th2_4.SetActive(false);
    			break;
    		case 0:
    			th2_0.SetActive(true);
    			th2_1.SetActive(false);
    			th2_2.SetActive(false);
    			th2_3.SetActive(false);
    			th2_4.SetActive(false);
    			break;
    	}
   	}
   	
}
