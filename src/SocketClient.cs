/*
 * Links this Unity app to an external control program over UDP: it finds the program's address,
 * then receives DMX channel blocks and a patch XML sent in numbered chunks. Awake sets VersionCom
 * to 1 when config.sceneManager.isSuperieur(1,0,6) returns true. Start then runs StartV2 and
 * broadcastV2; otherwise it reads the arguments and runs the legacy broadcast. Both send a request
 * from client to port 8021 and start a thread that reads replies on port 8022, and a valid reply
 * starts the DMX thread. The worker threads only raise fields such as verifLimited and bClose,
 * which Update applies on the main thread.
 */
using UnityEngine;
using System.Net.Sockets;
using System.Text;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine.UI;
using System.Net;
using System.Security.Principal;

public class SocketClient : MonoBehaviour {

    /// <summary>
    /// Copied into nbCanaux when an address reply is handled, and so sizes bufferTotal: 32768
    /// channels are 64 blocks of 512.
    /// </summary>
    public int nbCanauxMax = 32768;
    /// <summary>
    /// Last raw datagram received on client2, written by the receive threads; modifierPatch reads
    /// it again to decode the current packet.
    /// </summary>
    public byte[] buffer ;
    /// <summary>
    /// Flat channel array into which each 512-byte DMX block is copied at offset blockIndex * 512.
    /// It is null until an address reply is handled, and DMX packets are skipped while it is null.
    /// </summary>
    public byte[] bufferTotal ;
    public PatchManager managerPatch;
    public ModeManager modeManager;
    public ConfigManager config ;
    /// <summary>
    /// Patch XML being assembled from chunks. It is reset when a chunk containing "&lt;Patch3D"
    /// starts a document, and after a complete or empty patch has been handed over.
    /// </summary>
    public string profileXml = string.Empty;
    public Socket sock;
    /// <summary>
    /// The DMX receive loops only call Receive while this is true; StartInfoDmx sets it and the
    /// close paths clear it.
    /// </summary>
    public bool serveurOk;
    IPEndPoint groupEP;
    /// <summary>
    /// client sends every request to port 8021, while client2 is bound to local port 8022 and
    /// receives all replies; broadcast or broadcastV2 creates both.
    /// </summary>
    private UdpClient client;
    private UdpClient client2;
    /// <summary>
    /// Set once a program address has passed verifierAdresseIp; the address loops only call Receive
    /// while it is false.
    /// </summary>
    public bool IPLogiciel;
     
    /// <summary>
    /// Program address as text, taken from args[1] or from the first '|'-separated field of a
    /// reply; the targeted sends pass it to IPAddress.Parse.
    /// </summary>
    public string AdresseIPLogiciel;
    private int nbEssaiConnexion;
    /// <summary>
    /// Chooses loopback or the limited broadcast address as the destination held in adress.
    /// </summary>
    public bool ModeLocal = true;
    /// <summary>
    /// Loop condition of both receive threads; when it is cleared, a loop stops at its next check,
    /// after any blocking Receive returns.
    /// </summary>
    public bool readSocket;
    Thread startIP;
    /// <summary>
    /// When false, neither close path sends a close message to the program.
    /// </summary>
    public bool sendClosed=true;
    // Message du client vers le serveur
    byte MSG_TYPE_GET_IP = 1;
    private Thread dmxThread;
    public bool PatchOK;
    private int lastindex = -1;
    public static Limitation Limit;
    public GameObject DemoUi;
    public List<string > listeAdresseIp;


    public IPAddress adress;

    // byte 1 envoyé pour broadCast et demande d'ip
    // byte 2 envoyé 
    // byte 3 envoyé si fermeture SoftDmx
    
    public bool bClose;
    /// <summary>
    /// Language code from args[2] or from field 2 of a V2 reply; Update passes it to langManager.
    /// </summary>
    public int langueViaSoft;
    public LangueManager langManager;
    public InputField inputIP;
    /// <summary>
    /// Hand-off from the V2 address thread to Update. At 2, Update hides DemoUi; at 1 or more it
    /// applies language and splash state, then resets it to 0, so that work runs on Unity's main
    /// thread and not on the worker.
    /// </summary>
    private int verifLimited = 0;
    public byte[] bufTmp;
    public int nbpacket;
    /// <summary>
    /// 16-bit sequence number of the last patch chunk, built from bytes 1 (high) and 2 (low) of the
    /// packet.
    /// </summary>
    public int indexPacket;
    /// <summary>
    /// Patch chunks stored by packet index; an empty string marks a slot whose chunk has not
    /// arrived yet.
    /// </summary>
    public List<string> tabStr ;

    /// <summary>
    /// Runs before Start, so the protocol version is settled before Start branches on it;
    /// VersionCom stays 0 unless the version check returns true.
    /// </summary>
    private void Awake()
    {

        tabStr = new List<string>();

        if (config.sceneManager.isSuperieur(1,0,6))
        {
            VersionCom = 1;
        }
        else
        {

        }

    }

    void Start()
    {
        verifLimited = 0;
        listeAdresseIp = new List<string>();
        Limit = new Limitation();
        // The V2 path returns here, so the argument parsing and legacy broadcast below run only
        // when VersionCom is not 1.
        if(VersionCom==1)
        {
            StartV2();
            SetFiligrameOEM();
            UnityEngine.Debug.Log(" limited :" + limited);
            return;
        } 

        // args[0] is the executable path, so the program address is args[1] and the language code
        // args[2]; int.Parse throws on a non-numeric code.
        string[] args = Environment.GetCommandLineArgs();

        if (args.Length >1)
        {

            if (args[1] == "127.0.0.1")
            {
            
                ModeLocal = true;
                if (args.Length >2)
                {
                    langueViaSoft = int.Parse(args[2]);
                    langManager.ChangeLangue(langManager.getType(langueViaSoft));
                }
            }
            else
            {
            
                ModeLocal = false;
                AdresseIPLogiciel = args[1];
                if (args.Length > 2)
                {
                    langueViaSoft = int.Parse(args[2]);
                    langManager.ChangeLangue(langManager.getType(langueViaSoft));
                }
                
            }
       
        
        }else
        {
            
            Debug.Log("Studio DMX n'a pas été lancé par le logiciel de controle");
        }

        broadcast();
        
    }

    /// <summary>
    /// Static level checked in StartV2 (2 or more shows the quality slider) and in
    /// attenteInfoDmxV2, where DMX blocks other than block 0 are copied only while it is above 0.
    /// </summary>
    public static int limited =2;
    /// <summary>
    /// Argument layout: any argument at index 1 selects local mode, [2] is the language code and
    /// [3] the OEM id; each int.Parse throws on non-numeric text.
    /// </summary>
    void StartV2()
    {

        string[] test = Environment.GetCommandLineArgs();

        int tailletest = test.Length;

        // On the macOS player one argument is not counted, so there the test below needs one more
        // argument. For example, test.Length of 2 gives tailletest 1, which takes the remote
        // branch.
        if (Application.platform == RuntimePlatform.OSXPlayer)
        {
            tailletest--;
        }
        if (tailletest  > 1)
        {

            if (test.Length > 1)
            {
                limited = 2;
            }
            if (test.Length > 2)
            {
                langueViaSoft = int.Parse(test[2]);
                langManager.ChangeLangue(langManager.getType(langueViaSoft));
            }
            if (test.Length > 3)
            {
                // The integer is cast to IdOEM without a range check and passed to
                // managerOEM.changeSkin.
                identifOEM = (IdOEM)int.Parse(test[3]);
                managerOEM.changeSkin(identifOEM);
                if (identifOEM == IdOEM.OEM_VALLATRA)
                {
                    managerOEM.changeSkin(identifOEM);
                    
                }
            }
            if (limited >= 2){
				config.afficherSliderQualite(true);
			}else{
				DesactiverUltimate();
			}
            ModeLocal = true;
            // The local path discovers over loopback and the remote path over broadcast, because
            // broadcastV2 reads ModeLocal.
            broadcastV2();
        }
        else
        {
            ModeLocal = false;
            broadcastV2();
        }
    }

    public IdOEM identifOEM;
    public OEMManager managerOEM;
    public int VersionCom;
    public FileBinaire fichiercfg;
    public Text texteForDemo;
    public SplashScreenManager splash;

    /// <summary>
    /// Main-thread consumer of the flags raised by the receive threads, since those threads do not
    /// touch UI objects directly.
    /// </summary>
    void Update()
    {
        
        if(verifLimited>=1)
        {
            if(verifLimited==2)
            {
                DemoUi.SetActive(false);
            }

            langManager.ChangeLangue(langManager.getType(langueViaSoft));

            if (splash != null)
            {
                // splash gets whether an address was accepted and the current limited level.
                splash.Connexion(IPLogiciel);
                splash.Mode3D(limited);
            }
            // Resetting the flag makes this block run once each time a thread raises it.
            verifLimited = 0;
        }

        // bClose is raised by the DMX thread when a close message arrives; quitting is done here
        // on the main thread.
        if (bClose)
        {
            config.quitterViaSoft();
            bClose = false;
        }
    }
    public GameObject GaoPlanFeu;

    /// <summary>
    /// Hides GaoPlanFeu, disables the plan through menubar and hides the quality slider.
    /// </summary>
    public  void DesactiverUltimate() {
        GaoPlanFeu.SetActive(false);

        planFeuInactif();
		 config.afficherSliderQualite(false);
    }


    public  void planFeuInactif()
    {
        menubar.desactiverPlanFeu();
    }

    public MenuBarController menubar;

    public Image OemForCapture;
    public List<Sprite> imagesOem;

    /// <summary>
    /// Cette fonction met le filigrame sur l'image
    /// </summary>
    void SetFiligrameOEM()
    {
        // The OEM id indexes imagesOem directly; an id outside the list leaves the sprite
        // unchanged.
        int ind = (int)identifOEM;
        if (ind >= 0 && ind < imagesOem.Count)
        {
            OemForCapture.sprite = imagesOem[ind];
        }
    }

    /// <summary>
    /// Runs only on the macOS player: it sends the five ASCII bytes "CLOSE" to port 8021, then
    /// stops both loops, aborts running threads and closes both sockets.
    /// </summary>
    private void OnApplicationQuit()
    {
        if (Application.platform == RuntimePlatform.OSXPlayer)
        {

            if(sendClosed)
            {
                IPEndPoint iep = new IPEndPoint(adress, 8021);

                byte[] mes = System.Text.Encoding.UTF8.GetBytes("CLOSE");
                client.Send(mes, 5, iep);
            }
          
           
            readSocket = false;
            serveurOk = false;
            if (startIP.ThreadState == System.Threading.ThreadState.Running)
            {
                startIP.Abort();
            }
            if (dmxThread != null && dmxThread.ThreadState == System.Threading.ThreadState.Running)
            {
                dmxThread.Abort();
            }
           
            // Closing client2 makes a Receive still blocked on a worker thread throw, and that
            // loop's catch then logs the error.
            client.Close();
            client2.Close();
        }
    }

    // Fermeture propre du client connecté au serveur (toujours appeler quand on ferme la connexion)
    [ContextMenu("close")]
    public void fermerClient()
    {


        // The one-byte close message is sent only while connected and once an address has been
        // set.
        if (sendClosed && serveurOk && adress!=null &&  adress.ToString().Length>0)
        {
            IPEndPoint iep = new IPEndPoint(adress,8021);

            byte[] mes = new byte[1];
            mes[0] = MSG_TYPE_CLOSE;
            
            client.Send(mes, 1, iep);
        }

        // The flags are cleared before the sockets close, so a loop that wakes up does not go
        // round again.
        readSocket = false;
        serveurOk = false;
        if (startIP != null && startIP.ThreadState == System.Threading.ThreadState.Running)
        {
            startIP.Abort();
        }
        if (dmxThread != null && dmxThread.ThreadState == System.Threading.ThreadState.Running)
        {
            dmxThread.Abort();
        }
        // The null checks let this run before any broadcast has created the clients.
        if (client != null)
        {
            client.Close();
        }
        if (client2 != null)
        {
            client2.Close();
        }
    }

    // faire un broadCast sur le réseau des que le logiciel affiche
    public void broadcastV2()
    {
        client = new UdpClient();
        // Binding port 8022 throws if the port is already bound, so fermerClient must close the
        // previous pair before this runs again.
        client2 = new UdpClient(8022);

        client.EnableBroadcast = true;
        if(ModeLocal)
        {
            adress = IPAddress.Loopback;
        }
        else
        {
            adress = IPAddress.Broadcast;
        }

        IPEndPoint iep = new IPEndPoint(adress, 8021);
     
        byte[] mes = new byte[1];
        mes[0] = MSG_TYPE_GET_IP;
        // One-byte request of type MSG_TYPE_GET_IP; the reply is expected on port 8022 and read by
        // attenteAdresseIPV2.
        client.Send(mes, 1, iep);
        readSocket = true;
        serveurOk = false;
        // readSocket and serveurOk are set before the thread starts, so its loop runs the address
        // phase at once.
        startIP = new Thread(attenteAdresseIPV2);

        startIP.Start();
    }
    /// <summary>
    /// The first byte of each V2 datagram gives its type: 2 address reply, 3 close, 4 patch
    /// request, 5 patch chunk, 6 DMX block, 7 and 8 DMX on and off.
    /// </summary>
    private byte MSG_TYPE_SEND_IP = 2;
    private byte MSG_TYPE_CLOSE = 3;
    private byte MSG_TYPE_GET_PATCH = 4;

    private byte MSG_TYPE_SEND_PATCH = 5;

    private byte MSG_TYPE_SEND_DMX = 6;

    private byte MSG_TYPE_DMX_ON = 7;
    private byte MSG_TYPE_DMX_OFF = 8;


    // faire un broadCast sur le réseau des que le logiciel affiche
    public void broadcast()
    {
        client = new UdpClient();

        client2 = new UdpClient(8022);
  
        client.EnableBroadcast = false;


        if (ModeLocal)
        {
            adress = IPAddress.Loopback  ;
        }
        else
        {
            adress = IPAddress.Broadcast;
        }

        IPEndPoint iep = new IPEndPoint(adress  , 8021);

        // Legacy discovery sends the two ASCII bytes "3D" instead of a type byte, and
        // attenteAdresseIP reads the whole reply as text.
        byte[] mes = Encoding.UTF8.GetBytes("3D");
        client.Send(mes, 2, iep);
        readSocket = true;
        serveurOk = false;
        startIP = new Thread(new ThreadStart(attenteAdresseIP));
        startIP.Start();
    }

    [ContextMenu("Demande de patch")]
    public void EnvoiDemandePatch()
    {
        // Asks for the patch at adress (loopback or broadcast); client is set only after a
        // broadcast has run.
        IPEndPoint iep = new IPEndPoint(adress, 8021);

        byte[] mes = new byte[1];
        mes[0] = MSG_TYPE_GET_PATCH;
        client.Send(mes, 1, iep);
    }

    /// <summary>
    /// demande de patch sur l'adresse en cours adresseIpCLient
    /// </summary>
    public void EnvoiDemandePatchCible()
    {
        // Only the length of the address text is checked here, so IPAddress.Parse below can still
        // throw on malformed text.
        if (verifierAdresseIp())
        {
            IPEndPoint iep = new IPEndPoint(IPAddress.Parse(AdresseIPLogiciel), 8021);

            byte[] mes = new byte[1];
            mes[0] = MSG_TYPE_GET_PATCH;
            client.Send(mes, 1, iep);

        }
    }

    
    
    /// <summary>
    /// Coroutine, so it must be started with StartCoroutine; it waits 2 seconds, then requests the
    /// patch from the program's own address.
    /// </summary>
    public IEnumerator EnvoiDemandePatchCo()
    {
        yield return new WaitForSeconds(2);
        IPEndPoint iep = new IPEndPoint(IPAddress.Parse(AdresseIPLogiciel), 8021);

        byte[] mes = new byte[1];
        mes[0] = MSG_TYPE_GET_PATCH;
        client.Send(mes, 1, iep);
        yield return null;
    }

    /// <summary>
    /// Same two-second delay, but the request goes to adress rather than to the program's address.
    /// </summary>
    public IEnumerator EnvoiDemandePatchCoAll()
    {

        yield return new WaitForSeconds(2);
        IPEndPoint iep = new IPEndPoint(adress, 8021);

        byte[] mes = new byte[1];
        mes[0] = MSG_TYPE_GET_PATCH;
        client.Send(mes, 1, iep);
        yield return null;
    }
    public void SendDmxOn()
    {

        // Sent after a complete patch has been handed to managerPatch. Send errors are logged
        // here, while a Parse error from this line is not caught.
        IPEndPoint iep = new IPEndPoint(IPAddress.Parse(AdresseIPLogiciel), 8021);


        byte[] mes = new byte[1];
        mes[0] = MSG_TYPE_DMX_ON;
        try
        {
            client.Send(mes, 1, iep);
        }
        catch
        {
            Debug.LogError(" error send startInfoDmx");
        }
       
    }

    public void SendDmxOff()
    {
        // Counterpart of SendDmxOn; Send errors are logged rather than thrown.
        IPEndPoint iep = new IPEndPoint(IPAddress.Parse(AdresseIPLogiciel), 8021);


        byte[] mes = new byte[1];
        mes[0] = MSG_TYPE_DMX_OFF;
        try
        {
            client.Send(mes, 1, iep);
        }
        catch
        {
            Debug.LogError(" error send startInfoDmx");
        }

    }

    public void StartInfoDmx()
    {
        // serveurOk is set before the thread starts so its loop reads at once. Both address
        // threads call this, so the DMX thread is started from a worker thread.
        serveurOk = true;
        dmxThread = new Thread(attenteInfoDmxV2);
        dmxThread.Start();

    }

    public int nbCanaux = 32768;// en provenance du logiciel

    // verification de la validité d'un adresse IP  
    bool verifierAdresseIp()
    {
        nbEssaiConnexion += 1;

        if ((AdresseIPLogiciel.Length < 1) || (AdresseIPLogiciel.Length > 16))
            return false;
        else
            return true;
    
    }

     // reception de l'ip du logiciel
    public void attenteAdresseIP()
    {
        try
        {
            while (readSocket)
            {
                if (IPLogiciel == false)
                {
                    // Blocks until a datagram arrives on port 8022; the whole payload is decoded
                    // and read as '|'-separated text whose first field is the address.
                    buffer = client2.Receive(ref groupEP);

                    byte[] decrypt = decrypter(buffer);
                    string str = Encoding.Default.GetString(decrypt);

                    UnityEngine.Debug.Log(" adresse ip  : "+str);
               
                    string[] strtab = str.Split('|');

                    if (strtab.Length >0)
                    {
                        AdresseIPLogiciel = strtab[0];
                    }
                    nbCanaux = nbCanauxMax;

                    // Math.Max gives at least one 512-channel block; with nbCanaux 32768 the
                    // buffer holds 64 blocks.
                    int nbCanCalc = Math.Max( 512 , nbCanaux);
                  
                    UnityEngine.Debug.Log(" obsolete !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                    bufferTotal = new byte[nbCanCalc];

                    if (verifierAdresseIp())
                    {

                        IPLogiciel = true;
                        AdresseIPLogiciel = strtab[0];

                        // Even on the legacy path, StartInfoDmx starts attenteInfoDmxV2.
                        StartInfoDmx();
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Error receive "+ e);
        }
    }

    // reception de l'ip du logiciel
    public void attenteAdresseIPV2()
    {
        try
        {
            while (readSocket)
            {
                if (IPLogiciel == false)
                {
                    buffer = client2.Receive(ref groupEP);
                    // A zero-length datagram is skipped without parsing.
                    if (buffer == null || buffer.Length == 0)
                    {
                        continue;
                    }
                    // Only address replies are handled here; datagrams of any other type are
                    // dropped.
                    if(buffer[0]==MSG_TYPE_SEND_IP)
                    {
                        // traite le packet à partir du byte 1
                        byte[] tab = new byte[buffer.Length-1];
                        // The type byte is removed and only the rest is decoded, as fields [0]
                        // address, [2] language and [3] OEM id.
                        Buffer.BlockCopy(buffer,1,tab,0,buffer.Length-1);

                        byte[] decrypt = decrypter(tab);
                        string str = Encoding.Default.GetString(decrypt);

                    
                        string[] strtab = str.Split('|');

                        AdresseIPLogiciel = strtab[0];

                        UnityEngine.Debug.Log("=====> adresse ip :" + AdresseIPLogiciel);

                        if (strtab.Length > 3)
                        {
                            // The OEM id is only stored here; SetFiligrameOEM and the skin change
                            // read it elsewhere.
                            identifOEM = (IdOEM)int.Parse(strtab[3]);

                            if(identifOEM==IdOEM.OEM_VALLATRA)
                            {
                                
                            }
                        }

                        nbCanaux = nbCanauxMax;

                        int nbCanCalc = Math.Max(512, nbCanaux);

                        bufferTotal = new byte[nbCanCalc];

                        // Raised before the address check, so Update hides DemoUi even when the
                        // address is rejected.
                        verifLimited = 2;
                        if (verifierAdresseIp())
                        {
                            IPEndPoint iep = new IPEndPoint(IPAddress.Parse(AdresseIPLogiciel), 8021);

                            byte[] mes = new byte[1];
                            mes[0] = MSG_TYPE_DMX_OFF;
                            // Tells the program to stop DMX before the DMX thread starts;
                            // SendDmxOn resumes it once a full patch has been assembled.
                            client.Send(mes, 1, iep);


                            IPLogiciel = true;
                            // int.Parse throws when the reply has fewer than three fields or a
                            // non-numeric code; the catch below logs it and the thread ends.
                            langueViaSoft = int.Parse(strtab[2]);
                            verifLimited = 2;

                            StartInfoDmx();
                            // Returning ends the address thread after one accepted reply, so one
                            // DMX thread is started per broadcastV2.
                            return;
                        }
                    }
                   
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Error receive " + e);
        }
    }

    public void islimited()
    {

    }

    // reception des infos DMX venant du logiciel
    public void attenteInfoDmx()
    {
        // Legacy format: the whole datagram is decoded, and a first byte of 0 to 99 is a block
        // index followed by 512 channel bytes, while 100 or more marks a patch chunk.
        Debug.Log(" obsoleteeeeeeeee");
        try
        {
            while (readSocket)
            {
                if (serveurOk)
                {
                    buffer = client2.Receive(ref groupEP);
                    if (buffer == null || buffer.Length == 0)
                    {
                        continue;
                    }

                    byte[] decrypt = decrypter(buffer);
                    string str = Encoding.Default.GetString(decrypt);
                    if (str == "CLOSE")
                    {
                        readSocket = false;
                        serveurOk = false;
                        bClose = true;
                        return;
                    }

                    if (decrypt[0] >= 0 && decrypt[0] < 100)
                    {
                        // For example, a decoded first byte of 3 writes bufferTotal[1536..2047]; a
                        // packet that is too short or would end past the array is skipped.
                        if (decrypt.Length < 513 || bufferTotal == null || decrypt[0] * 512 + 512 > bufferTotal.Length)
                        {
                            continue;
                        }
                        Buffer.BlockCopy(decrypt, 1, bufferTotal, decrypt[0] * 512, 512);
                    }
                    else if (decrypt[0] >= 100 && decrypt.Length > 0)
                    {
                        // modifierPatch decodes the shared buffer field again, which still holds
                        // this same datagram.
                        modifierPatch();
                    }


                }
            }
        }
        catch (Exception e)
        {
            Debug.Log("Error receive " + e);
        }
    }

    // reception des infos DMX venant du logiciel
    public void attenteInfoDmxV2()
    {

        try
        {
            while (readSocket)
            {
                if (serveurOk)
                {
                    buffer = client2.Receive(ref groupEP);
                    if (buffer == null || buffer.Length == 0)
                    {
                        continue;
                    }
                  
                    // A close message stops both loops and raises bClose so that Update quits on
                    // the main thread.
                    if (buffer[0] == MSG_TYPE_CLOSE)
                    {
                        UnityEngine.Debug.Log(" je recois un close");
                        readSocket = false;
                        serveurOk = false;
                        bClose = true;
                        return;
                    }

                    if (buffer[0]==MSG_TYPE_SEND_DMX)
                    {
                        // DMX layout: [0] type 6, [1] block index, [2..513] 512 encoded bytes, so
                        // at least 514 bytes. For example, buffer[1] = 2 needs a bufferTotal
                        // length of at least 1536.
                        if (buffer.Length < 514 || bufferTotal == null || buffer[1] * 512 + 512 > bufferTotal.Length)
                        {
                            continue;
                        }
                        byte[] dmxCrypte = new byte[512];

                        Buffer.BlockCopy(buffer, 2, dmxCrypte, 0, 512);
                        byte[] decrypt = decrypter(dmxCrypte);

                        int realindex = (int)buffer[1] * 512;
                        // Block 0 is always copied; higher blocks are copied only while the static
                        // limited is above 0.
                        if(realindex==0 ||limited >0)
                        {
                            Buffer.BlockCopy(decrypt, 0, bufferTotal, realindex, 512);

                        }
                        
                    }

                    if (buffer[0] == MSG_TYPE_SEND_PATCH)
                    {
                        if (buffer.Length < 3)
                        {
                            continue;
                        }
                        // Patch layout: [0] type 5, [1] and [2] the big-endian chunk index, then
                        // encoded text. For example, bytes 0x01 and 0x02 give index 258.
                        byte[] bufferStr = new byte[buffer.Length - 3];

                        Buffer.BlockCopy(buffer, 3, bufferStr, 0, buffer.Length - 3);

                        indexPacket  = buffer[2] | buffer[1] << 8;

                        nbpacket++;
                        byte[] destmp = decrypter(bufferStr);

                        string str = Encoding.Default.GetString(destmp);
                        ModifierPatchV2WithIndex(indexPacket, str);
                    }
                }
            }
        }
        catch (Exception e)
        {
            // Any exception, including the one raised when client2 is closed, ends this thread
            // after logging.
            Debug.Log("Error receive " + e);
        }
    }

    private void testIndex(int ind)
    {
        UnityEngine.Debug.Log("  index : " + ind );
    }

    public void ModifierPatchV3(int index ,byte[] buff)
    {

    }


    /// <summary>
    /// Rebuilds the patch from indexed chunks. An index equal to the count appends; a larger one
    /// pads the gap with empty slots; a smaller one overwrites. For example, chunks 0, 2, 1 give
    /// [c0], then [c0,"",c2], then [c0,c1,c2], which has no gaps.
    /// </summary>
    public void ModifierPatchV2WithIndex(int index , string chaine)
    {
        // Only profileXml is reset here; tabStr keeps its slots, so an appending chunk restarts
        // the text from this chunk.
        if (chaine.Contains("<Patch3D"))
        {
            profileXml = string.Empty;
        }
    
        int sizeTab = (tabStr.Count );

        if (index == sizeTab)
        {
            tabStr.Add(chaine);
            profileXml += chaine;
        }
        if(index > sizeTab)
        {
            for(int i= sizeTab;i< index; i++)
            {
                tabStr.Add(string.Empty);
            }
            tabStr.Add(chaine);
            concatener();

        }
        if(index < sizeTab)
        {
            tabStr[index] = chaine;
            concatener();
        }

        // A self-closing Patch3D element means the program has no patch: the file name and all
        // chunks are cleared, and an update is flagged only if projectors exist.
        if (profileXml.Contains("<Patch3D Version=\"1.0\"/>"))
        {

            UnityEngine.Debug.Log(" PAS DE PATCH ");
            managerPatch.fichierName = string.Empty;
            profileXml = string.Empty;
            tabStr.Clear();
            if(managerPatch.listeProjecteur.Count>0)
            {
                managerPatch.necessiteUpdatePatch = true;
            }
           
            return;
        }

       // The patch is complete only once the closing tag is present and no slot is empty. It is
       // then handed over, DMX is resumed and the buffers are cleared.
       if (profileXml.Contains("</Patch3D>") && verifierIndex() == 0)
       {
            managerPatch.fichierName = profileXml;
            managerPatch.necessiteUpdatePatch = true;
            
            SendDmxOn();
            profileXml = string.Empty;
            tabStr.Clear();
       }
    }


    /// <summary>
    /// Counts empty slots; a chunk whose decoded text is empty also counts as missing.
    /// </summary>
    private int verifierIndex()
    {
        int nbIndMan = 0;
        for (int i = 0; i < tabStr.Count; i++)
        {
            if(tabStr[i]==string.Empty)
            {
                nbIndMan++;
            }
        }
        return nbIndMan;
    }

    /// <summary>
    /// Rebuilds profileXml in index order, with empty slots adding nothing.
    /// </summary>
    void concatener()
    {
        profileXml = string.Empty;
        for (int i = 0; i < tabStr.Count; i++)
        {
            profileXml += tabStr[i];

        }
    }

    /// <summary>
    /// Same handling without an index: chunks are appended in arrival order, with no gap check.
    /// </summary>
    public void ModifierPatchV2(int index , string chaine)
    {
        if (chaine.Contains("<Patch3D"))
        {
            profileXml = string.Empty;
        }

       

        profileXml += chaine;

        if (profileXml.Contains("<Patch3D Version=\"1.0\"/>"))
        {

            UnityEngine.Debug.Log(" PAS DE PATCH ");
            managerPatch.fichierName = string.Empty;
            profileXml = string.Empty;
            if (managerPatch.listeProjecteur.Count > 0)
            {
                managerPatch.necessiteUpdatePatch = true;
            }
           

            return;
        }

        if (profileXml.Contains("</Patch3D>"))
        {
            managerPatch.fichierName = profileXml;
            managerPatch.necessiteUpdatePatch = true;
            SendDmxOn();
            profileXml = string.Empty;

        }
    }

    /// <summary>
    /// Legacy chunk handler: it decodes the shared buffer and drops its first character, the marker
    /// byte, before appending.
    /// </summary>
    public void modifierPatch()
    {
        byte[] decrypt = decrypter(buffer);
        string str = Encoding.Default.GetString(decrypt);

        if (str.Contains("<Patch3D"))
        {
            profileXml = string.Empty;
        }
        profileXml += str.Remove(0,1);

        if (profileXml.Contains("<Patch3D Version=\"1.0\"/>"))
        {
          
            UnityEngine.Debug.Log(" PAS DE PATCH ");
            managerPatch.fichierName = string.Empty;
            profileXml = string.Empty;
            if (managerPatch.listeProjecteur.Count > 0)
            {
                managerPatch.necessiteUpdatePatch = true;
            }
            return;
        }

        if (profileXml.Contains("</Patch3D>"))
        {
            managerPatch.fichierName = profileXml;
            managerPatch.necessiteUpdatePatch = true;
            profileXml = string.Empty;
        }
    }


    /// <summary>
    /// Adds 32 to each byte modulo 256, for example 0x41 to 0x61 and 0xF0 to 0x10; the length is
    /// preserved.
    /// </summary>
    public byte[] crypter(byte[] data)
    {
        int lenght = data.Length ;
        byte[] result = new byte[lenght ];

        for (int i = 0; i < lenght; i++)
        {
            result[i] = (byte)((data[i] + 32) % 256);

        }
        return result;
    }


    /// <summary>
    /// Inverse of crypter: adding 224 modulo 256 subtracts 32, so 0x10 becomes 0xF0 again; an empty
    /// array gives an empty result.
    /// </summary>
    public byte[] decrypter(byte[] data)
    {
        int lenght = data.Length;
        byte[] result = new byte[lenght ];

        for (int i = 0; i < lenght; i++)
        {
            result[i] = (byte)(((data[i] + (256 - 32))) % 256);

        }
        return result;
    }
    
}
