using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The test plays the control program: a UDP peer on 127.0.0.1:8021 (loopback only).
public class LinkTests : IDisposable
{
	readonly UdpClient peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 8021));

	public LinkTests()
	{
		Engine.Reset();
		// Receive then waits at most 30 s and throws a SocketException instead of blocking the
		// run.
		peer.Client.ReceiveTimeout = 30000;
	}

	public void Dispose()
	{
		peer.Close();
		Engine.Reset();
	}

	byte[] Recevoir()
	{
		IPEndPoint de = null;
		return peer.Receive(ref de);
	}

	// Type (and index bytes) as they are, then the text shifted by +32
	void Envoyer(byte[] entete, string texte, int taille = -1)
	{
		byte[] donnees = Encoding.GetEncoding("ISO-8859-1").GetBytes(texte);
		byte[] p = entete.Concat(donnees.Select(b => (byte)(b + 32))).ToArray();
		// A taille shorter than the packet sends only its first bytes. For example, {6, 0} plus
		// 512 chars is 514 bytes, and taille 513 drops the last one.
		peer.Send(p, taille < 0 ? p.Length : taille, new IPEndPoint(IPAddress.Loopback, 8022));
	}

	static void Attendre(Func<bool> condition)
	{
		// Up to 1000 checks 10 ms apart, about 10 s. The final Assert checks again, so a condition
		// that turns true during the last sleep still passes.
		for (int i = 0; i < 1000 && !condition(); i++)
			Thread.Sleep(10);
		Assert.True(condition());
	}

	static SocketClient Managers(string version)
	{
		// The version string picks the link protocol: 1.0.6 gives VersionCom 1 and 1.0.5 gives 0,
		// as the tests below expect.
		Application.version = version;
		var managers = new GameObject("Managers");
		// Stays inactive until every reference is set, so that the components' activation
		// callbacks already find config, sceneManager and managerPatch.
		managers.SetActive(false);
		var config = managers.AddComponent<ConfigManager>();
		config.sceneManager = managers.AddComponent<SceneManager>();
		var client = managers.AddComponent<SocketClient>();
		client.config = config;
		client.managerPatch = managers.AddComponent<PatchManager>();
		managers.SetActive(true);
		return client;
	}

	[Fact]
	public void TheStartLinksWithTheControlProgramUntilItSendsClose()
	{
		string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Example.exe");
		var sortie = new StringBuilder();
		// Starts the built example under mono with the loopback address and two more arguments;
		// only its standard output is captured.
		var p = new Process { StartInfo = new ProcessStartInfo("mono", "\"" + exe + "\" 127.0.0.1 1 1") { UseShellExecute = false, RedirectStandardOutput = true } };
		p.OutputDataReceived += (s, e) => { lock (sortie) sortie.AppendLine(e.Data); };
		p.Start();
		p.BeginOutputReadLine();
		try
		{
			// The exchange, in order: the app announces itself with 1, and a type 2 reply carries
			// the pipe-separated text. The app answers 8, then two patch chunks with indexes 0 and
			// 1 form one XML document, and the app answers 7 once the patch is built.
			Assert.Equal(new byte[] { 1 }, Recevoir());
			Envoyer(new byte[] { 2 }, "127.0.0.1|Test|1|1");
			Assert.Equal(new byte[] { 8 }, Recevoir());
			Envoyer(new byte[] { 5, 0, 0 }, "<Patch3D Version=\"1.0\"><Fixture Address=\"1\"/>");
			Envoyer(new byte[] { 5, 0, 1 }, "<Fixture Address=\"2\"/></Patch3D>");
			Assert.Equal(new byte[] { 7 }, Recevoir());
			// A 514-byte frame: type 6, universe 0 and 512 channels. The printed line shows 200
			// and 100 followed by 0, so the app takes the 32 off again.
			Envoyer(new byte[] { 6, 0 }, "\u00c8d" + new string('\0', 510));
			Attendre(() => { lock (sortie) return sortie.ToString().Contains("DMX universe 0: 200 100 0"); });
			// A bare 3 with no text is CLOSE, and the app must then exit within 10 s.
			peer.Send(new byte[] { 3 }, 1, new IPEndPoint(IPAddress.Loopback, 8022));
			Assert.True(p.WaitForExit(10000));
			// The overload with no timeout also waits until the redirected output has been read to
			// its end, so sortie is complete before it is checked.
			p.WaitForExit();
		}
		finally
		{
			// Stops the child process if an assert or a timeout ended the try block early.
			if (!p.HasExited) p.Kill();
		}
		string texte = sortie.ToString();
		Assert.Contains("language: EN, \"Options\"", texte);
		Assert.Contains("OEM: OEM_VALLATRA, watermark filigrane_1", texte);
		Assert.Contains("splash: Connected to the software / Full mode", texte);
		Assert.Contains("2 projector(s), DMX_ON sent", texte);
		Assert.Contains("options: Commnication :<color=#00ff00> On </color> 127.0.0.1", texte);
		Assert.Contains("CLOSE received: the program ends", texte);
	}

	[Fact]
	public void V2LinkIgnoresShortPacketsBuildsAndClearsThePatchAndClosesItsSockets()
	{
		SocketClient client = Managers("1.0.6");
		Assert.Equal(1, client.VersionCom);
		client.ModeLocal = true;
		client.broadcastV2();
		Assert.Equal(new byte[] { 1 }, Recevoir());
		Envoyer(new byte[] { 2 }, "127.0.0.1|Test|0|0");
		Assert.Equal(new byte[] { 8 }, Recevoir());
		Attendre(() => client.serveurOk);

		// A frame shorter than 514 bytes and a patch packet shorter than 3 bytes are ignored
		Envoyer(new byte[] { 6, 0 }, new string('\u000b', 512), 513);
		Envoyer(new byte[] { 5, 0 }, "");
		// The valid frame is sent last. 'M' is 77, so bufferTotal[0] can only reach 77 through
		// this frame, and channel 1 stays 0.
		Envoyer(new byte[] { 6, 0 }, "M" + new string('\0', 511));
		Attendre(() => client.bufferTotal[0] == 77);
		Assert.Equal(0, client.bufferTotal[1]);

		// A patch builds one LIGHT projector per fixture and sends DMX_ON; the empty patch removes them, without DMX_ON
		Envoyer(new byte[] { 5, 0, 0 }, "<Patch3D Version=\"1.0\"><Fixture Name=\"PAR 1\" Address=\"1\"/>");
		Envoyer(new byte[] { 5, 0, 1 }, "<Fixture Name=\"PAR 2\" Address=\"5\"/></Patch3D>");
		Assert.Equal(new byte[] { 7 }, Recevoir());
		Attendre(() => { Engine.Frame(0.1f); return client.managerPatch.listeProjecteur.Count == 2; });
		// The projectors carry the LIGHT tag, the fixture Name as the object name and the Address
		// as adresseDmxDepart.
		Assert.Equal(new[] { "PAR 1:1", "PAR 2:5" }, GameObject.FindGameObjectsWithTag("LIGHT").Select(g => g.name + ":" + g.GetComponent<Projecteur>().adresseDmxDepart));
		Envoyer(new byte[] { 5, 0, 0 }, "<Patch3D Version=\"1.0\"/>");
		Attendre(() => { Engine.Frame(0.1f); return client.managerPatch.listeProjecteur.Count == 0; });
		Assert.Empty(GameObject.FindGameObjectsWithTag("LIGHT"));
		Assert.Equal("", client.managerPatch.fichierName);
		// Nothing is waiting in the socket, so the empty patch was not answered with a 7.
		Assert.Equal(0, peer.Available);

		client.EnvoiDemandePatch();
		Assert.Equal(new byte[] { 4 }, Recevoir());

		client.fermerClient();
		Assert.Equal(new byte[] { 3 }, Recevoir());
		// Binding 8022 throws if the client still holds the port, so this checks that fermerClient
		// released it; the new socket is closed at once.
		new UdpClient(8022).Close();
	}

	[Fact]
	public void BelowVersion106TheTestButtonRunsTheLegacyHandshake()
	{
		SocketClient client = Managers("1.0.5");
		Assert.Equal(0, client.VersionCom);
		var options = new GameObject("Options");
		options.SetActive(false);
		// Options is inactive, so OptionsManager is added with only client set and with its
		// activation callbacks not yet run.
		options.AddComponent<OptionsManager>().client = client;

		options.GetComponent<OptionsManager>().testerConnexion();
		// The legacy handshake opens with the two bytes "3D" and no type byte. The reply is the
		// address text alone, still shifted by 32 in Envoyer.
		Assert.Equal("3D", Encoding.UTF8.GetString(Recevoir()));
		Envoyer(new byte[0], "127.0.0.1");
		Attendre(() => client.IPLogiciel && client.serveurOk);
		// The handshake done, frames and CLOSE come as in the V2 link
		Envoyer(new byte[] { 6, 0 }, "*" + new string('\0', 511));
		// '*' is 42, so this wait ends only when that frame has been applied.
		Attendre(() => client.bufferTotal[0] == 42);
		peer.Send(new byte[] { 3 }, 1, new IPEndPoint(IPAddress.Loopback, 8022));
		// bClose marks that CLOSE was received; fermerClient still has to close the sockets.
		Attendre(() => client.bClose);
		client.fermerClient();
		new UdpClient(8022).Close();
	}

	[Fact]
	public void DmxServerSendsItsBufferToPort80()
	{
		// The listener must be bound before the server sends, or the datagrams are lost; Receive
		// waits up to 5 s.
		using (var ecoute = new UdpClient(new IPEndPoint(IPAddress.Loopback, 80)))
		{
			ecoute.Client.ReceiveTimeout = 5000;
			var serveur = new GameObject("Serveur").AddComponent<SocketServeur>();
			serveur.labelConnexion = new GameObject("Label", typeof(RectTransform)).AddComponent<Text>();
			Engine.Frame();
			// buffer is static and shared, so writing to it here changes what the next send
			// carries.
			SocketServeur.buffer[0] = 42;
			for (int i = 0; i < 8; i++)
				Engine.Frame(0.5f);
			IPEndPoint de = null;
			byte[] recu = ecoute.Receive(ref de);
			// The whole 512-channel buffer arrives as one datagram, and the label shows the value
			// of the first channel.
			Assert.Equal(512, recu.Length);
			Assert.Equal(42, recu[0]);
			Assert.Equal("42", serveur.labelConnexion.text);
		}
	}

	[Fact]
	public void OptionsPanelSetsTheFrameRateAndRestoresTheIntensitySliders()
	{
		// OptionsManager reads these statics when its panel is activated. The finally block sets
		// them to 1 and 0.001 so that later tests see those values.
		TextureManager.coefGlobalIntensity = 0.75f;
		TextureManager.coefGlobalLongLed = 0.05f;
		var panneau = new GameObject("PanelOptions", typeof(RectTransform));
		panneau.SetActive(false);
		var options = panneau.AddComponent<OptionsManager>();
		var inactif = new GameObject("Client");
		// The client's object stays inactive, and the panel is expected to report the link as Off.
		inactif.SetActive(false);
		options.client = inactif.AddComponent<SocketClient>();
		Func<Text> texte = () => new GameObject("Texte", typeof(RectTransform)).AddComponent<Text>();
		options.Connection = texte(); options.adresseIp = texte(); options.texteGPU = texte();
		options.textMemory = texte(); options.textFPS = texte();
		options.comboFps = new GameObject("Combo", typeof(RectTransform)).AddComponent<Dropdown>();
		options.comboFps.captionText = texte();
		var sliders = new List<Slider>();
		for (int i = 0; i < 10; i++)
		{
			sliders.Add(new GameObject("Slider", typeof(RectTransform)).AddComponent<Slider>());
			// maxValue must be set before activation, because a Slider clamps to it: with the
			// default of 1, a value of 75 would be stored as 1.
			sliders[i].maxValue = 100;
		}
		options.sliderAmbiant = sliders[0]; options.sliderGlobale = sliders[1]; options.sliderSpot = sliders[2];
		options.sliderWash = sliders[3]; options.sliderLed = sliders[4]; options.sliderLaser = sliders[5];
		options.sliderSpotLong = sliders[6]; options.sliderWashLong = sliders[7];
		options.sliderLedLong = sliders[8]; options.sliderLaserLong = sliders[9];
		try
		{
			panneau.SetActive(true);
			// 0.75 must show as 75 on the global slider, 0.05 as 50 on the long LED slider, and
			// the long wash slider must show 1.
			Assert.Equal(75f, options.sliderGlobale.value, 3);
			Assert.Equal(50f, options.sliderLedLong.value, 3);
			Assert.Equal(1f, options.sliderWashLong.value);
			Assert.True(TextureManager.refreshValueGraphique);

			Engine.Frame();
			Assert.Contains("Off", options.Connection.text);
			// ChangeFPS(2) must give 30 fps, and ChangeFPS(9) must leave 30 in place. SetFps(25)
			// sets the rate and also the combo's caption text.
			options.ChangeFPS(2);
			Assert.Equal(30, Application.targetFrameRate);
			options.ChangeFPS(9);
			Assert.Equal(30, Application.targetFrameRate);
			options.SetFps(25);
			Assert.Equal(25, Application.targetFrameRate);
			Assert.Equal("25", options.comboFps.captionText.text);
		}
		finally
		{
			TextureManager.coefGlobalIntensity = 1f;
			TextureManager.coefGlobalLongLed = 0.001f;
		}
	}
}
