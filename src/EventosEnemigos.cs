/*
 * Runs animation events on an enemy and plays its random voice lines. The animation calls each
 * int-taking method with 1 to fire one effect: clear the damage flag, play the damage sound, show
 * or hide the acorn, fire, spawn a fart or burp prefab, or start talking. EmpezarHablar picks a
 * random clip index for the saved language and sets Hablamos. The next Update plays that clip and
 * schedules FinConversacion for the clip's length, which ends the talk animation. It needs an
 * SAveManager on the object tagged GameController, plus an Animator and AudioSource on this
 * object.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventosEnemigos : MonoBehaviour {


    //references aspects
    public int forevento;
    public int foridle;
    public int sacararma;
    public int paradisparo;
    public int hablar;
    public bool Hablamos;
    public Animator Anim;
    public Enemigo ScriptEnemigo;
    [Header("ingles")]
    public List<AudioClip>listaVoces;
    [Header("espanis")]
    public List<AudioClip>listaVoces2;

    private int selecSource;
    private SAveManager savemanager;
    public AudioSource source;

    //conttro fun
    public int pedete;
    public int erupt;
    [Header("Detalles")]
    public GameObject prefabPedo;
    public GameObject prefabEructo;
    public Transform posPedo;
    public Transform posEructo;

    private void Awake()
    {
        // Awake runs before any animation event, so savemanager, Anim and source are ready when
        // EmpezarHablar or Update first read them.
        savemanager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SAveManager>();
        Anim = GetComponent<Animator>();
        source = GetComponent<AudioSource>();
        // Stops any clip set to play on awake, so the voice only sounds once Update starts it.
        source.Stop();
    }

    private void Update()
    {
        // Hablamos is the request flag set by EmpezarHablar; each branch below clears it or
        // re-arms it, so a line plays once rather than every frame.
        if(Hablamos == true)
        {
            if (savemanager.vocesactivas == true)
            {
                //ingles
                if (savemanager.idioma == 0)
                {
                    source.clip = listaVoces[selecSource];
                    if (source.clip != null)
                    {
                        // These checks run in order and the last match wins: index 30 gives 0.4
                        // and index 10 gives 0.8; index 90 first gets 0.8 from the second check,
                        // then 0.35 from the third.
                        if (selecSource >= 27 && selecSource < 57)
                        {
                            source.volume = 0.4f;
                        }
                        if (selecSource < 27 || selecSource >= 57)
                        {
                            source.volume = 0.8f;
                        }
                        if (selecSource >= 85)
                        {
                            source.volume = 0.35f;
                        }

                        source.Play();
                        // After the clip's length in seconds, FinConversacion runs by name;
                        // renaming that method would stop the talk from ending.
                        Invoke("FinConversacion", source.clip.length);
                        Hablamos = false;
                    }
                    else
                    {
                        // A null slot makes EmpezarHablar pick a new random index, and Hablamos
                        // stays true, so the next frame tries the new clip.
                        EmpezarHablar(1);
                    }
                }
                ///espanol
                if (savemanager.idioma == 1)
                {
                    // Spanish lines all play at 0.4, whatever the index.
                    source.volume = 0.4f;
                    source.clip = listaVoces2[selecSource];
                    if (source.clip != null)
                    {


                        source.Play();
                        Invoke("FinConversacion", source.clip.length);
                        Hablamos = false;
                    }
                    else
                    {
                        EmpezarHablar(1);
                    }
                }
            }
            else
            {
                // With voices off, the talk still ends after 0.1 seconds, so the animator gets
                // terminaHablar and leaves the talking state.
                Invoke("FinConversacion", 0.1f);
                Hablamos = false;
            }
            
        }

        
    }


    public void FinConversacion()
    {
        Anim.SetBool("terminaHablar", true);
        source.Stop();
    }


    /////////////PARTE DE LOS EVENTS ANIM

    public void EventoAnim(int estad)
    {
        // Each event method stores its argument in a public field and acts only when it is 1; some
        // reset the field to 0 afterwards.
        forevento = estad;
        if (forevento == 1)
        {
            Anim.SetBool("damage", false);
            forevento = 0;
        }
    }
    public void EventSound(int value)
    {
        if (value == 1)
        {
            ScriptEnemigo.source.clip = ScriptEnemigo.damageclip;
            ScriptEnemigo.source.Play();
        }
    }
    public void RestoreIdle(int rest)
    {
        foridle = rest;
        if (foridle == 1)
        {
            Anim.SetInteger("idle", 0);
        }
    }
    public void EventSacarArma(int now)
    {
        sacararma = now;
        if (sacararma == 1)
        {
            // Shows the acorn in hand before the throw; EventDisparo hides it again right after
            // DisparaEnemigo fires.
            ScriptEnemigo.bellotaEnMano.SetActive(true);
        }
    }

    public void EventDisparo(int disp)
    {
        paradisparo = disp;
        if (paradisparo == 1)
        {
            ScriptEnemigo.DisparaEnemigo();
            ScriptEnemigo.bellotaEnMano.SetActive(false);
        }
    }
    public void EmpezarHablar(int habl)
    {
        hablar = habl;
        if (hablar == 1)
        {
            Hablamos = true;

            if(savemanager.idioma == 0)
            {
                // The int form of Random.Range excludes the upper bound, so the index always lies
                // from 0 to Count-1 of the list for the current language.
                selecSource = Random.Range(0, listaVoces.Count);
            }
            if(savemanager.idioma == 1)
            {
                selecSource = Random.Range(0, listaVoces2.Count);
            }
           
            hablar = 0;
        }
        
    }

    public void FrenteActivoEvent()
    {

    }

    public void Peerse(int now)
    {
        pedete = now;
        if(pedete == 1)
        {
            // Spawns the prefab at posPedo's current position with no rotation; Eruptar does the
            // same with posEructo.
            Instantiate(prefabPedo, posPedo.position,Quaternion.identity);
            pedete = 0;
        }
    }

    public void Eruptar(int nowe)
    {
        erupt = nowe;
        if(erupt == 1)
        {
            Instantiate(prefabEructo, posEructo.position, Quaternion.identity);
            erupt = 0;
        }
    }
}
