/*
 * Persists a single integer, ppv, in its own file datosPPV.dat, using the same BinaryFormatter
 * pattern and BinderGuardado as SAveManager. Awake loads it if the file exists; otherwise ppv
 * keeps its inspector value. Guardar wraps ppv in objetoguardadoPPV and overwrites the file.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.SceneManagement;

public class savePoliticy : MonoBehaviour
{
    public int ppv;
    private string rutaarchivo;

    private objetoguardadoPPV objtPPV;
    private void Awake()
    {
        rutaarchivo = Application.persistentDataPath + "/datosPPV.dat";
        Cargar();
        if (File.Exists(rutaarchivo))
        {
            ppv = objtPPV.ppv;
        }
    }
    public void Guardar()
    {

        objtPPV = new objetoguardadoPPV(ppv);
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(rutaarchivo);
        bf.Serialize(file, objtPPV);
        file.Close();
    }

    public void Cargar()
    {
        if (File.Exists(rutaarchivo))
        {
            BinaryFormatter bf = new BinaryFormatter();
            // The binder allows only objetoguardadoPPV, so a file holding any other type throws on
            // load.
            bf.Binder = new BinderGuardado(typeof(objetoguardadoPPV));
            FileStream file = File.Open(rutaarchivo, FileMode.Open);
            try
            {
                objtPPV = (objetoguardadoPPV)bf.Deserialize(file);
            }
            finally
            {
                file.Close();
            }
        }
        else
        {
           
        }
    }
}
[System.Serializable]
public class objetoguardadoPPV
{
    public int ppv;
    public objetoguardadoPPV(int ppv)
    {
        this.ppv = ppv;
    }
}
