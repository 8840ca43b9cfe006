using UnityEngine;
using System.Net.Sockets;
using System.Net;
using System.Diagnostics;
using UnityEngine.UI;
using System.Net.NetworkInformation;

public class SocketServeur : MonoBehaviour
{
    public Socket sock;
    public Socket actif;
    public Text labelConnexion;
    IPEndPoint iep;

    /// <summary>
    /// Interval in seconds between sends; 0.03333 gives about 30 sends per second.
    /// </summary>
    public float vitesseRefresh = 0.03333f;
    public static byte[] buffer = new byte[512];
	// Use this for initialization
	void Start ()
    {
        for (int i = 0; i < 512; i++)
        {
            buffer[i] = 0;
        }
        Open();

    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void Open()
    {
        string _hostname = Dns.GetHostName();

        UnityEngine.Debug.Log("adresseIp : " + _hostname);
        sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        iep = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 80);

        labelConnexion.text = " connecté";
        InvokeRepeating("Envoyer", 3f, vitesseRefresh);
    }

    void Close()
    {
        if (sock != null)
        {
            sock.Close();
        }
    }

   

    void Envoyer()
    {
        sock.SendTo(buffer, 512, SocketFlags.None, iep);
      
        labelConnexion.text = buffer[0].ToString();
    }


      void OnApplicationQuit()
    {
        Close();
        UnityEngine.Debug.Log("fermeture du serveur");
    }

    
}
