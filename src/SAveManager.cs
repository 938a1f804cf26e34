/*
 * Keeps progress, settings, skins and player names in public fields and persists them to datos.dat
 * under the persistent data path. Awake loads the file through Cargar and, if it exists, copies
 * the loaded objects into the fields. Guardar packs the fields back into three serializable
 * objects and writes them in sequence. Both directions use BinaryFormatter, and reads go through
 * BinderGuardado, which accepts only the listed save types. Other scripts read the fields directly
 * and call Guardar after changing them.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;

public class SAveManager : MonoBehaviour
{
    
    private string rutaarchivo;

    public int medals;
    public int currentlevel;
    public int color;
    public int idioma;
    public bool recompensa;

    public int player1;
    public int player1Esp;
    public int player2;
    public int player2Esp;
    public int player3;
    public int player3Esp;
    public int player4;
    public int player4Esp;

    public bool vocesactivas = true;
    public bool musicaactiva = true;

    public int skin1;
    public int skin2;
    public int skin3;
    public int skin4;

    private objetoguardado objt;
    private nombresguardado names;
    private skinlist _skinlist;

    public string name1 = "John";
    public string name2 = "Donald";
    public string name3 = "Charles";
    public string name4 = "Steve";
    
    /// <summary>
    /// Sixteen skin entries by default. A load replaces the array with the saved one, whose length
    /// is whatever was saved.
    /// </summary>
    public int[] _skinarray = new int[16];
    void Awake()
    {
        rutaarchivo = Application.persistentDataPath + "/datos.dat";
        Cargar();
        // Cargar leaves objt, names and _skinlist null when there is no file, so the copy is
        // guarded by the same existence check. Without a file the fields keep their defaults and
        // currentlevel is set to 1.
        if (File.Exists(rutaarchivo))
        {
            medals = objt.medals;
            currentlevel = objt.currentlevel;
            player1 = objt.player1;
            player1Esp = objt.player1Esp;
            player2 = objt.player2;
            player2Esp = objt.player2Esp;
            player3 = objt.player3;
            player3Esp = objt.player3Esp;
            player4 = objt.player4;
            player4Esp = objt.player4Esp;
            color = objt.color;
            idioma = objt.idioma;
            recompensa = objt.recompensa;
            skin1 = objt.skin1;
            skin2 = objt.skin2;
            skin3 = objt.skin3;
            skin4 = objt.skin4;
            vocesactivas = objt.vocesactivas;
            musicaactiva = objt.musicaactiva;
            name1 = names.name1;
            name2 = names.name2;
            name3 = names.name3;
            name4 = names.name4;
            _skinarray = _skinlist.skinarray;
        }
        
    }
    // Start is called before the first frame update
    void Start()
    {
        // Time.timeScale persists across scene loads, so it is set back to normal speed whenever
        // this object starts.
        Time.timeScale = 1;
    }
    /// <summary>
    /// Rebuilds the three save objects from the current fields and writes them one after another
    /// into a new file, replacing any existing one. The write order must match the read order in
    /// Cargar, since each Deserialize call reads the next object in the stream.
    /// </summary>
    public void Guardar()
    {
        // Constructor arguments go by position: the four player values come first, then the four
        // Esp values, unlike the field order. Any added field needs this call and the constructor
        // kept in step.
        objt = new objetoguardado(player1,player2,player3,player4,player1Esp,player2Esp,
        player3Esp,player4Esp,medals,currentlevel,color,idioma,recompensa,skin1,skin2,skin3,skin4,
        vocesactivas,musicaactiva);
        names = new nombresguardado(name1, name2, name3, name4);
        _skinlist = new skinlist(_skinarray);
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(rutaarchivo);
        bf.Serialize(file, objt);
        bf.Serialize(file, names);
        bf.Serialize(file, _skinlist);
        file.Close();
    }

    /// <summary>
    /// Reads objetoguardado, nombresguardado and skinlist in the order Guardar wrote them. Any type
    /// outside those three makes the binder throw.
    /// </summary>
    public void Cargar()
    {
        if (File.Exists(rutaarchivo))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new BinderGuardado(typeof(objetoguardado), typeof(nombresguardado), typeof(skinlist));
            FileStream file = File.Open(rutaarchivo, FileMode.Open);
            try
            {
                objt = (objetoguardado)bf.Deserialize(file);
                names = (nombresguardado)bf.Deserialize(file);
                _skinlist = (skinlist)bf.Deserialize(file);
            }
            finally
            {
                file.Close();
            }
        }
        else
        {
            currentlevel = 1;
        }
    }
}
[System.Serializable]
class skinlist
{
    /// <summary>
    /// The constructor stores the caller's array itself, not a copy, so later changes to _skinarray
    /// show in the saved object until it is written.
    /// </summary>
    public int[] skinarray = new int[16];

    public skinlist(int[] skinarray)
    {
        this.skinarray = skinarray;
    }
}
[System.Serializable]
public class objetoguardado
{

    public int player1;
    public int player1Esp;
    public int player2;
    public int player2Esp;
    public int player3;
    public int player3Esp;
    public int player4;
    public int player4Esp;
    public int medals;
    public int currentlevel;
    public int color;
    public int idioma;
    public bool recompensa;
    public int skin1;
    public int skin2;
    public int skin3;
    public int skin4;
    public bool vocesactivas = true;
    public bool musicaactiva = true;


    public objetoguardado(int player1, int player2, int player3, int player4, int player1Esp, int player2Esp,
        int player3Esp,int player4Esp,int medals, int currentlevel, int color,int idioma, bool recompensa, int skin1, int skin2, int skin3, int skin4,
        bool vocesactivas,bool musicaactiva)
    {
        this.player1 = player1;
        this.player1Esp = player1Esp;
        this.player2 = player2;
        this.player2Esp = player2Esp;
        this.player3 = player3;
        this.player3Esp = player3Esp;
        this.player4 = player4;
        this.player4Esp = player4Esp;
        this.medals = medals;
        this.currentlevel = currentlevel;
        this.color = color;
        this.idioma = idioma;
        this.recompensa = recompensa;
        this.skin1 = skin1;
        this.skin2 = skin2;
        this.skin3 = skin3;
        this.skin4 = skin4;
        this.vocesactivas = vocesactivas;
        this.musicaactiva = musicaactiva;
    }
}
[System.Serializable]
public class nombresguardado
{
    public string name1 = "John";
    public string name2 = "Donald";
    public string name3 = "Charles";
    public string name4 = "Steve";
    public nombresguardado(
        string name1, string name2, string name3, string name4)
    {
        this.name1 = name1;
        this.name2 = name2;
        this.name3 = name3;
        this.name4 = name4;
    }
}
/// <summary>
/// Resolves a type only when its full name matches one of the types given to the constructor,
/// ignoring the assembly name. Any other name throws, so deserialization cannot create types
/// outside that list.
/// </summary>
class BinderGuardado : System.Runtime.Serialization.SerializationBinder
{
    private readonly System.Type[] permitidos;

    public BinderGuardado(params System.Type[] permitidos)
    {
        this.permitidos = permitidos;
    }
    public override System.Type BindToType(string assemblyName, string typeName)
    {
        foreach (System.Type tipo in permitidos)
        {
            if (tipo.FullName == typeName)
            {
                return tipo;
            }
        }
        throw new System.Runtime.Serialization.SerializationException("Tipo no permitido: " + typeName);
    }
}
