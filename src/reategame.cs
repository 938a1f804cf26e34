/*
 * ValoraEsteJuego opens the game's store page through a market URI.
 */
using UnityEngine;

public class reategame : MonoBehaviour {

	public void ValoraEsteJuego () {
        Application.OpenURL("market://details?id=com.WelteNia.Pigs.In.War.games.strategy.battle.free");
    }
}
