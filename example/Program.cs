// The start: the shortest host of the main scene. It points Application.dataPath at the player
// folder, builds the scene's objects with the program's components wired as the editor does, and runs
// the frame loop until the control program sends CLOSE (ConfigManager.quitterViaSoft) or 30 seconds
// have gone. It is started as the control program starts the visualiser:
//     Example.exe 127.0.0.1 <language> <oem>
// and prints what it sees of the link as it comes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Holds the last printed value for each state name. Etat compares against it, so each state
    /// prints only when it first appears or when its text changes.
    /// </summary>
    static readonly Dictionary<string, string> vus = new Dictionary<string, string>();

    static void Main()
    {
        string dossier = AppDomain.CurrentDomain.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dossier, "player")))
            dossier = Path.GetDirectoryName(dossier.TrimEnd('/', '\\'));
        // With dataPath at player/Data, LangueManager.ChangeLangue goes one level up from it on
        // non-macOS platforms, so it reads player/System/Langues/<langue>.txt.
        Application.dataPath = Path.Combine(dossier, "player", "Data");
        Application.version = "1.0.6";

        // Built under an inactive root, then activated: Awake sees every reference set, as in a loaded scene
        var racine = new GameObject("Scene");
        racine.SetActive(false);
        var camera = Objet("Main Camera", racine);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        var canvas = Objet("Canvas", racine);

        var managers = Objet("Managers", racine);
        var config = managers.AddComponent<ConfigManager>();
        config.sceneManager = managers.AddComponent<SceneManager>();
        config.sliderQualite = Objet("SliderQualite", canvas);
        var oem = managers.AddComponent<OEMManager>();
        // The logo order follows IdOEM: index 0 is the default and index 1 is the other code.
        // OEMManager.changeSkin activates only the logo whose index equals the received code.
        oem.logosOem = new List<GameObject> { Objet("LogoDefaut", canvas), Objet("LogoOem1", canvas) };
        var splash = managers.AddComponent<SplashScreenManager>();
        splash.texteConnexion = Texte("SplashConnexion", canvas);
        splash.texteMode = Texte("SplashMode", canvas);
        var client = managers.AddComponent<SocketClient>();
        client.config = config;
        client.managerPatch = managers.AddComponent<PatchManager>();
        client.langManager = managers.AddComponent<LangueManager>();
        client.managerOEM = oem;
        client.splash = splash;
        client.DemoUi = Objet("DemoUi", canvas);
        client.OemForCapture = Objet("Filigrane", canvas).AddComponent<Image>();
        client.imagesOem = new List<Sprite>();
        // There are two sprites, one for each IdOEM value. Their names, filigrane_0 and
        // filigrane_1, show up in the OEM state line as the chosen watermark.
        for (int i = 0; i < 2; i++)
        {
            Sprite s = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), new Vector2(0.5f, 0.5f));
            s.name = "filigrane_" + i;
            client.imagesOem.Add(s);
        }
        managers.AddComponent<SocketServeur>().labelConnexion = Texte("LabelServeur", canvas);
        var titre = Texte("TitreOptions", canvas);
        // The title is localized under the key "options". The language state prints its text, so a
        // language change appears as the new translation, or as the bare key when
        // LangueManager.get finds no entry.
        titre.gameObject.AddComponent<MyLocalization>().key = "options";

        // The options panel, opened by the user once the link is up
        var panneau = Objet("PanelOptions", canvas);
        // The panel stays inactive until the loop sees client.IPLogiciel set. The loop then
        // activates it once.
        panneau.SetActive(false);
        var options = panneau.AddComponent<OptionsManager>();
        options.client = client;
        options.Connection = Texte("Connection", panneau);
        options.adresseIp = Texte("AdresseIp", panneau);
        options.texteGPU = Texte("GPU", panneau);
        options.textMemory = Texte("Memory", panneau);
        options.textFPS = Texte("FPS", panneau);
        options.comboFps = Objet("ComboFps", panneau).AddComponent<Dropdown>();
        options.comboFps.captionText = Texte("Caption", panneau);
        Slider[] sliders = new Slider[10];
        // This creates ten sliders with maxValue 100. They are handed out in order: ambient,
        // global, spot, wash, led, laser, then the four "Long" variants.
        for (int i = 0; i < sliders.Length; i++)
        {
            sliders[i] = Objet("Slider" + i, panneau).AddComponent<Slider>();
            sliders[i].maxValue = 100;
        }
        options.sliderAmbiant = sliders[0]; options.sliderGlobale = sliders[1]; options.sliderSpot = sliders[2];
        options.sliderWash = sliders[3]; options.sliderLed = sliders[4]; options.sliderLaser = sliders[5];
        options.sliderSpotLong = sliders[6]; options.sliderWashLong = sliders[7];
        options.sliderLedLong = sliders[8]; options.sliderLaserLong = sliders[9];
        racine.SetActive(true);

        int frame = 0;
        // 900 frames of 1/30 s make up the 30-second bound. A quit request ends the loop earlier.
        for (; frame < 900 && !Application.quitRequested; frame++)
        {
            Engine.Frame(1 / 30f);
            // Each pass advances the scene by one 1/30 s frame, and the 33 ms sleep keeps real
            // time roughly in step with it.
            Thread.Sleep(33);
            if (client.IPLogiciel && !panneau.activeSelf)
                panneau.SetActive(true);
            Etat("link", client.IPLogiciel ? "SEND_IP received from " + client.AdresseIPLogiciel + ", DMX_OFF sent" : null);
            Etat("language", LangueManager.langueCourante + ", \"" + titre.text + "\"");
            Etat("OEM", oem.oemCourant + ", watermark " + client.OemForCapture.sprite?.name);
            Etat("splash", splash.connecte ? splash.texteConnexion.text + " / " + splash.texteMode.text : null);
            // The patch state prints only when the XML text is non-empty and PatchManager.Update
            // has already cleared necessiteUpdatePatch. That way the projector count is taken
            // after the list is rebuilt. The first number is the XML length in characters.
            Etat("patch", client.managerPatch.fichierName.Length == 0 || client.managerPatch.necessiteUpdatePatch ? null : client.managerPatch.fichierName.Length
                + " characters, " + client.managerPatch.listeProjecteur.Count + " projector(s), DMX_ON sent");
            byte[] dmx = client.bufferTotal;
            // Universe 0 is the first 512 bytes. Nothing prints while all of them are zero;
            // otherwise the first 8 bytes print as decimal values.
            Etat("DMX universe 0", dmx == null || dmx.Take(512).All(b => b == 0) ? null : string.Join(" ", dmx.Take(8)));
            Etat("options", options.Connection.text.Length > 0 ? options.Connection.text + " " + options.adresseIp.text : null);
        }
        Console.WriteLine(Application.quitRequested ? "CLOSE received: the program ends" : "no CLOSE within the bound: the program ends");
        client.fermerClient();
        Console.WriteLine("fermerClient: both sockets closed after " + frame + " frames");
    }

    static GameObject Objet(string nom, GameObject parent)
    {
        // Creating the object with a RectTransform lets every object be placed like UI. Passing
        // false to SetParent keeps the local values rather than the world position.
        var g = new GameObject(nom, typeof(RectTransform));
        g.transform.SetParent(parent.transform, false);
        return g;
    }

    static Text Texte(string nom, GameObject parent)
    {
        return Objet(nom, parent).AddComponent<Text>();
    }

    // Prints a state when it first shows or changes
    static void Etat(string quoi, string valeur)
    {
        string avant;
        // A null value never prints and never clears the stored one. So a state that goes null and
        // then returns with the same text is not printed again.
        if (valeur != null && (!vus.TryGetValue(quoi, out avant) || avant != valeur))
            Console.WriteLine(quoi + ": " + (vus[quoi] = valeur));
    }
}
