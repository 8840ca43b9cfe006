// Stand-in for the lighting-control program (not the real product): a small console peer of the
// visualiser's UDP link, on loopback only. It listens on 127.0.0.1:8021 and answers what SocketClient
// sends: GET_IP -> SEND_IP "ip|name|language|oem"; DMX_OFF or GET_PATCH -> the patch in SEND_PATCH
// packets; DMX_ON -> DMX frames of universe 0 holding the levels of its command line; CLOSE ends it.
// Three seconds after the first patch it sends CLOSE itself and ends. After the message type (and
// the frame's index bytes) every byte is shifted by +32: the protocol's own encoding.
// Usage: ControlSoftware <language> <oem> <fixtures> [level of channel 1] [level of channel 2] ...
// (0 fixtures sends the empty patch <Patch3D Version="1.0"/>)
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

static class ControlSoftware
{
    static readonly IPEndPoint visualiseur = new IPEndPoint(IPAddress.Loopback, 8022);
    static UdpClient udp;
    static volatile bool dmx;

    static void Main(string[] args)
    {
        int appareils = int.Parse(args[2]);
        byte[] niveaux = new byte[512];
        for (int i = 3; i < args.Length && i < 515; i++)
            niveaux[i - 3] = byte.Parse(args[i]);
        var patch = new StringBuilder("<Patch3D Version=\"1.0\"");
        if (appareils == 0)
            patch.Append("/>");
        else
        {
            patch.Append(">");
            for (int i = 1; i <= appareils; i++)
                patch.Append("<Fixture Name=\"PAR " + i + "\" Universe=\"0\" Address=\"" + i + "\"/>");
            patch.Append("</Patch3D>");
        }

        udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 8021));
        new Thread(() => { while (true) { if (dmx) Envoyer(new byte[] { 6, 0 }, niveaux); Thread.Sleep(40); } }) { IsBackground = true }.Start();
        Timer fermeture = null;
        Console.WriteLine("control program: listening on 127.0.0.1:8021");
        while (true)
        {
            IPEndPoint de = null;
            byte[] m = udp.Receive(ref de);
            if (m.Length == 0)
                continue;
            switch (m[0])
            {
                case 1:
                    Console.WriteLine("control program: GET_IP, sends SEND_IP");
                    Envoyer(new byte[] { 2 }, Encoding.ASCII.GetBytes("127.0.0.1|ControlSoftware|" + args[0] + "|" + args[1]));
                    break;
                case 4:
                case 8:
                    dmx = false;
                    Console.WriteLine("control program: " + (m[0] == 8 ? "DMX_OFF" : "GET_PATCH") + ", sends the patch of " + appareils + " fixture(s)");
                    byte[] xml = Encoding.ASCII.GetBytes(patch.ToString());
                    for (int i = 0; i * 64 < xml.Length; i++)
                    {
                        byte[] morceau = new byte[Math.Min(64, xml.Length - i * 64)];
                        Array.Copy(xml, i * 64, morceau, 0, morceau.Length);
                        Envoyer(new byte[] { 5, (byte)(i >> 8), (byte)i }, morceau);
                    }
                    fermeture = fermeture ?? new Timer(_ =>
                    {
                        Console.WriteLine("control program: sends CLOSE");
                        udp.Send(new byte[] { 3 }, 1, visualiseur);
                        Environment.Exit(0);
                    }, null, 3000, Timeout.Infinite);
                    break;
                case 7:
                    Console.WriteLine("control program: DMX_ON, streams DMX frames");
                    dmx = true;
                    break;
                case 3:
                    Console.WriteLine("control program: CLOSE received");
                    return;
            }
        }
    }

    // Message type (and index bytes) as they are, then the data shifted by +32.
    static void Envoyer(byte[] entete, byte[] donnees)
    {
        byte[] p = new byte[entete.Length + donnees.Length];
        entete.CopyTo(p, 0);
        for (int i = 0; i < donnees.Length; i++)
            p[entete.Length + i] = (byte)(donnees[i] + 32);
        udp.Send(p, p.Length, visualiseur);
    }
}
