/*
 * Stores two strings in interne_ch.cfg with BinaryFormatter and reads them back into msg1 and msg2
 * in the order they were written. The path is relative to the working directory. Reading uses a
 * binder that accepts only System.String, so any other type recorded in the stream makes
 * deserialization throw.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;


public class FileBinaire : MonoBehaviour {

    public string msg1 = ""; // a lire
    public string msg2 = ""; // a lire
    // Use this for initialization
    void Start () {
	
	}

    sealed class StringOnlyBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(string).FullName)
                return typeof(string);
            throw new SerializationException("Type non autorise : " + typeName);
        }
    }

     /// <summary>
     /// Writes the two strings back to back and replaces any existing file; readFile must
     /// deserialize them in this same order.
     /// </summary>
     void genererFile()
     {
        FileStream fs = new FileStream("interne_ch.cfg", FileMode.Create);
        BinaryFormatter formatter = new BinaryFormatter();
        string str = "modefullinterne";
        formatter.Serialize(fs, str);
        str = "3D mirofen";
        formatter.Serialize(fs, str);
        fs.Close();

    }

    [ContextMenu("lire")]
     public void readFile()
     {
         
        if (File.Exists("interne_ch.cfg"))
        {
            FileStream fs = new FileStream("interne_ch.cfg", FileMode.Open);
            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new StringOnlyBinder();
                msg1 = (string)formatter.Deserialize(fs);
                msg2 = (string)formatter.Deserialize(fs);
            }
            catch (SerializationException)
            {
                // Binder rejections and malformed data reach the caller, and the finally block
                // still closes the stream.
                throw;
            }
            finally
            {
                fs.Close();
            }
        }
        else
            Debug.Log(" le fichier n'existe pas");
    }

    
}
