/*
 * Persists the video reward flag, recompensa, in its own file datosRecompensa.dat, using the same
 * BinaryFormatter pattern and BinderGuardado as savePoliticy. Awake loads it if the file exists;
 * otherwise recompensa keeps its inspector value. Guardar wraps recompensa in
 * objetoguardadoRecompensa and overwrites the file.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public class saverecompensa : MonoBehaviour
{
    public bool recompensa;
    private string rutaarchivo;

    private objetoguardadoRecompensa objtRecompensa;
    private void Awake()
    {
        rutaarchivo = Application.persistentDataPath + "/datosRecompensa.dat";
        Cargar();
        if (File.Exists(rutaarchivo))
        {
            recompensa = objtRecompensa.recompensa;
        }
    }
    public void Guardar()
    {
        objtRecompensa = new objetoguardadoRecompensa(recompensa);
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(rutaarchivo);
        bf.Serialize(file, objtRecompensa);
        file.Close();
    }

    public void Cargar()
    {
        if (File.Exists(rutaarchivo))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new BinderGuardado(typeof(objetoguardadoRecompensa));
            FileStream file = File.Open(rutaarchivo, FileMode.Open);
            try
            {
                objtRecompensa = (objetoguardadoRecompensa)bf.Deserialize(file);
            }
            finally
            {
                file.Close();
            }
        }
    }
}
[System.Serializable]
public class objetoguardadoRecompensa
{
    public bool recompensa;
    public objetoguardadoRecompensa(bool recompensa)
    {
        this.recompensa = recompensa;
    }
}
