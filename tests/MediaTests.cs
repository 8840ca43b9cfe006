/*
 * Runs the media features against a fresh copy of the player folder for each test. It covers the
 * texture browser panel (folders, two-column grid, sliding window, import dialog, copy), video
 * items and playback on room surfaces and objects, dropping a texture onto a surface's panel,
 * screen captures written as PNG files, and AVI export through ffmpeg. The constructor builds the
 * copy and Dispose deletes it. Helpers wire each component while its object is inactive, so Awake
 * and OnEnable run only after every field is set.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MediaTests : IDisposable
{
	/// <summary>
	/// Unique per test instance; xUnit creates one instance for each test, so copies never collide.
	/// </summary>
	readonly string joueur = Path.Combine(Path.GetTempPath(), "media" + Guid.NewGuid().ToString("N"));
	readonly string source = AppContext.BaseDirectory;
	string Textures => joueur + "/System/Textures/";

	// a copy of the player folder, its data folder, and ffmpeg linked beside it
	public MediaTests()
	{
		Engine.Reset();
		// Climbs from the test binaries' folder until an ancestor holds a player folder, which
		// becomes the source of the copy.
		while (!Directory.Exists(Path.Combine(source, "player")))
			source = Path.GetDirectoryName(source.TrimEnd('/'));
		source = Path.Combine(source, "player");
		foreach (var f in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
		{
			string c = joueur + f.Substring(source.Length);
			Directory.CreateDirectory(Path.GetDirectoryName(c));
			File.Copy(f, c);
		}
		Directory.CreateDirectory(joueur + "/Data");
		// Links the ffmpeg the shell finds on PATH into the copy's root; waiting for the shell
		// makes sure the link exists before the test body starts.
		var ln = new ProcessStartInfo("sh", "-c \"ln -sf $(command -v ffmpeg) ffmpeg\"") { WorkingDirectory = joueur, UseShellExecute = false };
		Process.Start(ln).WaitForExit();
		// The tests look for Media and Temp beside Data, so those folders also land under joueur.
		Application.dataPath = joueur + "/Data";
	}

	public void Dispose() => Directory.Delete(joueur, true);

	/// <summary>
	/// Advances n frames of dt seconds each; 30 frames at the default come to 3 seconds of engine
	/// time.
	/// </summary>
	static void Frames(int n, float dt = 0.1f) { for (int i = 0; i < n; i++) Engine.Frame(dt); }
	static GameObject UI(string nom, GameObject parent = null)
	{
		var g = new GameObject(nom, typeof(RectTransform));
		if (parent != null) g.transform.SetParent(parent.transform, false);
		return g;
	}
	static void Clic(GameObject g) => g.GetComponent<Button>().OnPointerClick(new PointerEventData(null));

	// the texture window as the scene wires it: folder and item prefabs, content, view, scrollbar
	PanelWindowTextureScript Panneau()
	{
		// The panel is built inactive so that its start-up sees every field set; (-185, -50) is
		// the position the closed window must return to.
		var go = UI("PanelTexture");
		go.SetActive(false);
		var p = go.AddComponent<PanelWindowTextureScript>();
		p.rectWindow = go.GetComponent<RectTransform>();
		p.rectWindow.anchoredPosition = new Vector2(-185, -50);
		p.boutonOuvrir = UI("Ouvrir");
		p.boutonFermer = UI("Fermer");
		var vue = UI("Vue", go);
		p.tr = vue.GetComponent<RectTransform>();
		p.tr.sizeDelta = new Vector2(200, 100);
		p.gaoParent = UI("Contenu", vue);
		p.scroll = UI("Scroll", go).AddComponent<Scrollbar>();
		p.prefabTexture = UI("Item");
		p.prefabTexture.AddComponent<RawImage>();
		p.prefabTexture.AddComponent<videoTools>();
		var bulle = UI("Bulle", p.prefabTexture);
		p.prefabTexture.AddComponent<Tooltip>().bulle = bulle.AddComponent<Text>();
		bulle.SetActive(false);
		p.prefabDossier = UI("Dossier");
		p.prefabDossier.AddComponent<Image>();
		p.prefabDossier.AddComponent<Button>();
		UI("Nom", p.prefabDossier).AddComponent<Text>();
		p.parentForVideo = new GameObject("Lecteurs");
		go.SetActive(true);
		Frames(30);
		return p;
	}

	/// <summary>
	/// Sums the grid up as its height followed by each item's texture name and slot. For example,
	/// "75:blanc.png(80.0, -10.0)" is one 75-high row with blanc.png in the first slot.
	/// </summary>
	static string Grille(PanelWindowTextureScript p) => p.sizeY + ":" + string.Join(" ", p.gaoParent.transform.Cast<Transform>()
		.Select(t => t.GetComponent<RawImage>().texture.name + ((RectTransform)t).anchoredPosition));

	[Fact]
	public void BrowserListsFoldersAndImagesNavigatesAndSlides()
	{
		File.Copy(Textures + "blanc.png", Textures + "Sols/gris.png");
		File.Copy(Textures + "blanc.png", Textures + "Sols/noir.png");
		Directory.CreateDirectory(Textures + "Murs");
		var p = Panneau();
		var sols = p.transform.Find("Sols");
		var y = new[] { sols, p.transform.Find("Murs") }.Select(t => t.localPosition.y).OrderBy(v => v);
		// Folder buttons sit 60 apart, at y -80 and -140, with x -9. The root lists only
		// blanc.png, and one row leaves the scrollbar hidden.
		Assert.Equal(new[] { -140f, -80f }, y);
		Assert.Equal(-9f, sols.localPosition.x);
		Assert.Equal("Sols", sols.gameObject.GetComponentInChildren<Text>().text);
		Assert.Equal("75:blanc.png(80.0, -10.0)", Grille(p));
		Assert.False(p.scroll.gameObject.activeSelf);

		// Opening Sols lists three items in two rows of 75; at 150 the content is taller than the
		// view's 100, and the scrollbar shows.
		Clic(sols.gameObject);
		Frames(8);
		Assert.Equal(3, p.gaoParent.transform.childCount);
		Assert.Equal(150f, p.sizeY);
		Assert.True(p.scroll.gameObject.activeSelf);
		var home = UI("Home", p.gameObject);
		home.AddComponent<Image>();
		// AllerA with a home object returns to the root listing.
		p.AllerA(home);
		Frames(1);
		Assert.Equal("75:blanc.png(80.0, -10.0)", Grille(p));

		// Within ten frames, opening slides the window to (9, -50), shows the content and the
		// close button, and hides the open button; closing slides it back.
		p.OuvrirWindow();
		Frames(10);
		Assert.Equal(new Vector2(9, -50), p.rectWindow.anchoredPosition);
		Assert.True(p.gaoParent.activeSelf && p.boutonFermer.activeSelf && !p.boutonOuvrir.activeSelf);
		p.FermerWindow();
		Frames(10);
		Assert.Equal(new Vector2(-185, -50), p.rectWindow.anchoredPosition);
		Assert.True(p.boutonOuvrir.activeSelf && !p.boutonFermer.activeSelf);
		// Closing one frame into the opening slide still ends at the closed position.
		p.OuvrirWindow();
		Frames(1);
		p.FermerWindow();
		Frames(10);
		Assert.Equal(new Vector2(-185, -50), p.rectWindow.anchoredPosition);
	}

	[Fact]
	public void ImportCopiesThePickedFileIntoTheFolderAndListsIt()
	{
		var p = Panneau();
		// The dialog is expected to list a [..] entry first, drop the text file and keep the video
		// and the upper-case PNG.
		string choix = joueur + "/choix";
		Directory.CreateDirectory(choix);
		File.Copy(Textures + "blanc.png", choix + "/neuf.png");
		File.WriteAllText(choix + "/lisez.txt", "");
		File.WriteAllText(choix + "/film.mp4", "");
		File.Copy(Textures + "blanc.png", choix + "/GROS.PNG");
		var fenetre = UI("Dialogue");
		fenetre.SetActive(false);
		var d = p.gaoOpenFileDialog = fenetre.AddComponent<OpenFileDialog2>();
		d.panelTexture = p;
		d.dossier = choix;
		d.contenu = UI("Liste", fenetre).GetComponent<RectTransform>();
		d.prefabFichier = UI("Ligne");
		d.prefabFichier.AddComponent<Button>();
		UI("T", d.prefabFichier).AddComponent<Text>();

		p.importerTexture();
		var lignes = d.contenu.Cast<Transform>().ToDictionary(t => t.gameObject.GetComponentInChildren<Text>().text, t => t.gameObject);
		Assert.Equal(new[] { "[..]", "film.mp4", "GROS.PNG", "neuf.png" }, lignes.Keys);
		// Picking neuf.png closes the dialog, copies the file into the root texture folder and
		// adds it in the second slot, at (5, -10).
		Clic(lignes["neuf.png"]);
		Frames(2);
		Assert.False(fenetre.activeSelf);
		Assert.True(File.Exists(Textures + "neuf.png"));
		Assert.Equal("75:blanc.png(80.0, -10.0) neuf.png(5.0, -10.0)", Grille(p));
	}

	[Fact]
	public void CopyLeavesAnExistingFileAlone()
	{
		var p = Panneau();
		File.WriteAllText(joueur + "/autre.png", "autre");
		// Copying onto a name that already exists leaves blanc.png byte for byte as in the source
		// and adds no grid item.
		p.copierTexture(joueur + "/autre.png", "blanc.png");
		Frames(2);
		Assert.Equal(File.ReadAllBytes(source + "/System/Textures/blanc.png"), File.ReadAllBytes(Textures + "blanc.png"));
		Assert.Equal(1, p.gaoParent.transform.childCount);
	}

	[Fact]
	public void VideosBecomeItemsAndPlayOnSurfacesAndObjects()
	{
		File.WriteAllText(Textures + "Sols/clip.ogg", "");
		File.WriteAllText(Textures + "Sols/FILM.MP4", "");
		File.Copy(Textures + "blanc.png", Textures + "Sols/PHOTO.JPG");
		var p = Panneau();
		Clic(p.transform.Find("Sols").gameObject);
		Frames(1);
		Assert.Equal(4, p.gaoParent.transform.childCount);
		// Listing Sols a second time still leaves only two media players, one per video item.
		Clic(p.transform.Find("Sols").gameObject);
		Frames(1);
		Assert.Equal(2, Lecteurs());
		var item = p.gaoParent.transform.Cast<Transform>().Single(t => t.GetComponent<RawImage>().texture.name == "clip.ogg");
		// The video item's player holds the absolute path, its texture bears the file name, and
		// the tooltip shows that name.
		Assert.Equal(Path.GetFullPath(Textures + "Sols/clip.ogg"), item.GetComponent<videoTools>().ump.Path);
		item.GetComponent<Tooltip>().OnPointerEnter(null);
		Assert.Equal("clip.ogg", item.GetComponent<Tooltip>().bulle.text);

		var r = p.reglageScene = new GameObject("Salle").AddComponent<ReglageScene>();
		var infos = new MaterialInfos2[6];
		// Six surface panels, each with a RawImage preview, and six materials, assigned floor,
		// ceiling, left, right, back, front.
		for (int i = 0; i < 6; i++)
			(infos[i] = UI("Infos" + i).AddComponent<MaterialInfos2>()).textur = UI("T", infos[i].gameObject).AddComponent<RawImage>();
		r.infosSol = infos[0]; r.infosPlafond = infos[1]; r.infosGauche = infos[2]; r.infosDroit = infos[3]; r.infosFond = infos[4]; r.infosFace = infos[5];
		var mats = Enumerable.Range(0, 6).Select(i => new Material(Shader.Find("Standard"))).ToArray();
		r.sol = mats[0]; r.plafond = mats[1]; r.murGauche = mats[2]; r.murDroit = mats[3]; r.fond = mats[4]; r.face = mats[5];
		string video = Textures + "Sols/clip.ogg";
		for (int i = 0; i < 6; i++)
			p.chargerVideo(i, video);
		// After eleven frames every surface material has a texture named with the video's full
		// path.
		Frames(11);
		for (int i = 0; i < 6; i++)
			Assert.Equal(Path.GetFullPath(video), mats[i].mainTexture.name);

		var objet = new GameObject("Ecran");
		var rendu = objet.AddComponent<MeshRenderer>();
		// An object gets a material with the Unlit/Texture shader, whose texture bears only the
		// file name.
		p.chargerVideo(objet, video, 2);
		Assert.Equal("clip.ogg", rendu.material.mainTexture.name);
		Assert.Equal("Unlit/Texture", rendu.sharedMaterial.shader.name);
		// Loading onto surface 0 and onto the same object again adds no player: 2 item players + 6
		// surfaces + 1 object = 9.
		p.chargerVideo(0, video);
		p.chargerVideo(objet, video, 2);
		Frames(1);
		Assert.Equal(9, Lecteurs());
	}

	static int Lecteurs() => UnityEngine.Object.FindObjectsOfType<UniversalMediaPlayer>().Length;

	[Fact]
	public void GridKeepsTwoColumnsWithVideosOddCountsAndAnAddedImage()
	{
		Directory.CreateDirectory(Textures + "Mix");
		File.Copy(Textures + "blanc.png", Textures + "Mix/a.png");
		File.WriteAllText(Textures + "Mix/b.mp4", "");
		File.Copy(Textures + "blanc.png", Textures + "Mix/c.png");
		File.WriteAllText(Textures + "Mix/lisezmoi.txt", "");
		var p = Panneau();
		Clic(p.transform.Find("Mix").gameObject);
		Frames(1);
		var places = p.gaoParent.transform.Cast<Transform>().Select(t => ((RectTransform)t).anchoredPosition).ToList();
		// Each row fills x 80 and then x 5, with rows 75 apart starting at y -10. The text file is
		// not listed, so three items take two rows: sizeY is 150 and the content is 200 by 170.
		Assert.Equal(new[] { new Vector2(80, -10), new Vector2(5, -10), new Vector2(80, -85) }, places);
		Assert.Equal(150f, p.sizeY);
		Assert.Equal(new Vector2(200, 170), p.gaoParent.GetComponent<RectTransform>().sizeDelta);

		// A fourth item takes the free slot (5, -85) without growing the height; a fifth opens a
		// third row at y -160, with height 225.
		p.chargerTexture(Textures + "blanc.png");
		Assert.Equal(new Vector2(5, -85), ((RectTransform)p.gaoParent.transform.GetChild(3)).anchoredPosition);
		Assert.Equal(150f, p.sizeY);
		p.chargerTexture(Textures + "blanc.png");
		Assert.Equal(new Vector2(80, -160), ((RectTransform)p.gaoParent.transform.GetChild(4)).anchoredPosition);
		Assert.Equal(225f, p.sizeY);
		// Listing Mix again lays the grid out from the start: the fourth slot is back at (5, -85)
		// and the height at 150.
		p.ajouterMovie(null, Textures + "Mix/d.mp4");
		Clic(p.transform.Find("Mix").gameObject);
		Frames(1);
		Assert.Equal(new Vector2(5, -85), ((RectTransform)p.gaoParent.transform.GetChild(3)).anchoredPosition);
		Assert.Equal(150f, p.sizeY);
	}

	// the floor's panel as the scene wires it: material, preview, info panel, surface numbers
	static DropTexture Depot(out ReglageScene salle)
	{
		// Floor material named sol; the five other surfaces share one copy named mur; chiffres
		// gets six objects.
		salle = new GameObject("Salle").AddComponent<ReglageScene>();
		var m = new Material(Shader.Find("Standard")) { name = "sol" };
		salle.sol = m; salle.plafond = salle.murGauche = salle.murDroit = salle.fond = salle.face = new Material(m) { name = "mur" };
		salle.chiffres = Enumerable.Range(0, 6).Select(i => new GameObject("n" + i)).ToArray();
		var go = UI("InfosSol");
		go.SetActive(false);
		var infos = go.AddComponent<MaterialInfos2>();
		infos.textur = UI("Apercu", go).AddComponent<RawImage>();
		infos.mat = m;
		infos.iconeVideo = UI("Video", go);
		var d = go.AddComponent<DropTexture>();
		d.containerImage = go.AddComponent<RawImage>();
		d.receivingImage = infos.textur;
		d.mat = m;
		d.sceneEnv = salle;
		d.matinfos = infos;
		go.SetActive(true);
		return d;
	}

	/// <summary>
	/// Builds a drag event whose dragged object is a RawImage holding a 2x2 texture named nom, or
	/// no texture when nom is null.
	/// </summary>
	static PointerEventData Glisse(string nom)
	{
		var vignette = UI("Vignette").AddComponent<RawImage>();
		vignette.texture = nom == null ? null : new Texture2D(2, 2) { name = nom };
		return new PointerEventData(null) { pointerDrag = vignette.gameObject };
	}

	[Fact]
	public void DropPutsTheTextureOnTheSurface()
	{
		// sceneModifiee is static, so it is cleared first; the test then checks that only a real
		// drop sets it.
		ConfigManager.sceneModifiee = false;
		var d = Depot(out var salle);
		var vide = Glisse(null);
		// A drag with no texture neither highlights the target nor changes the material or the
		// modified flag.
		d.OnPointerEnter(vide);
		Assert.Equal(Color.white, d.containerImage.color);
		d.OnDrop(vide);
		Assert.Null(d.mat.mainTexture);
		Assert.False(ConfigManager.sceneModifiee);

		var e = Glisse("brique.png");
		// A named texture highlights the target. Dropping it puts that texture on both the
		// material and the preview, clears the highlight and the video icon, hides chiffres[0],
		// shows chiffres[1] and flags the scene as modified.
		d.OnPointerEnter(e);
		Assert.Equal(d.highlightColor, d.containerImage.color);
		d.OnDrop(e);
		var t = e.pointerDrag.GetComponent<RawImage>().texture;
		Assert.Same(t, d.mat.mainTexture);
		Assert.Same(t, d.receivingImage.texture);
		Assert.Equal(Color.white, d.containerImage.color);
		Assert.False(d.matinfos.iconeVideo.activeSelf);
		Assert.False(salle.chiffres[0].activeSelf);
		Assert.True(salle.chiffres[1].activeSelf);
		Assert.True(ConfigManager.sceneModifiee);
		// The drop still applies the texture when there is no container image.
		d.containerImage = null;
		var f = Glisse("dalle.png");
		d.OnDrop(f);
		Assert.Same(f.pointerDrag.GetComponent<RawImage>().texture, d.mat.mainTexture);
	}

	[Fact]
	public void OnlyVideoExtensionsMarkTheDropAsVideo()
	{
		var d = Depot(out _);
		foreach (var nom in new[] { "a.3gp", "a.avi", "a.flv", "a.swf", "a.m4v", "a.mkv", "a.ogg", "a.mov", "a.qt", "a.webm", "a.wmv", "/m/a.mp4", "a.MP4", "a.png", "a.jpg", "mp4", "a.ogv" })
		{
			d.OnDrop(Glisse(nom));
			// Every name with a dot counts as video except a.png, a.jpg and a.ogv. The case of the
			// extension and a leading folder make no difference, and a bare mp4 with no dot is not
			// a video.
			Assert.Equal(nom.Contains(".") && nom != "a.png" && nom != "a.jpg" && nom != "a.ogv", d.matinfos.iconeVideo.activeSelf);
		}
	}

	[Fact]
	public void MovieFromTheMediaFolderPlaysOnTheMaterial()
	{
		// The video sits under Media/Textures/videos, beside Data. After three frames the movie
		// texture is on the material, playing and looping, and named hello without the extension.
		Directory.CreateDirectory(joueur + "/Media/Textures/videos");
		File.WriteAllText(joueur + "/Media/Textures/videos/hello.ogg", "");
		var go = new GameObject("Film");
		go.SetActive(false);
		var im = go.AddComponent<Importmedia2>();
		im.mat = new Material(Shader.Find("Standard"));
		go.SetActive(true);
		Frames(3);
		Assert.Same(im.movieTexture, im.mat.mainTexture);
		Assert.True(im.movieTexture.isPlaying && im.movieTexture.loop);
		Assert.Equal("hello", im.movieTexture.name);
	}

	static bool Png(string f, int l, int h)
	{
		// Checks the P of the PNG signature, then the big-endian IHDR width at bytes 16-19 and
		// height at 20-23, comparing only the two low bytes. For example, 320 gives b[18] = 1 and
		// b[19] = 64.
		var b = File.ReadAllBytes(f);
		return b[1] == 'P' && b[19] == l % 256 && b[18] == l / 256 && b[23] == h % 256 && b[22] == h / 256;
	}

	captureEcran Capteur(int l, int h)
	{
		Screen.width = l;
		Screen.height = h;
		var go = new GameObject("Main Camera") { tag = "MainCamera" };
		go.AddComponent<Camera>();
		var c = go.AddComponent<captureEcran>();
		c.parenUI = UI("Canvas").AddComponent<CanvasGroup>();
		c.filigramme = UI("Filigrane");
		c.filigramme.SetActive(false);
		c.texturepanel = UI("Textures");
		c.toolTip = UI("Bulle");
		c.menupanel = UI("Menu").AddComponent<MenuBarController>();
		c.menupanel.panelMenuBar = UI("Barre");
		Frames(1);
		return c;
	}

	[Fact]
	public void CtrlKAndTheOtherCapturesWritePngsInMedia()
	{
		var c = Capteur(320, 200);
		string media = joueur + "/Media/";
		// Holding Ctrl and K through one frame takes a capture. During it the watermark shows and
		// the texture panel, menu bar and tooltip are hidden, and one screen-sized file starting
		// with 2 appears in Media; the next frame restores the UI.
		Input.SetKey(KeyCode.LeftControl, true);
		Input.SetKey(KeyCode.K, true);
		Frames(1);
		Assert.True(c.filigramme.activeSelf);
		Assert.False(c.texturepanel.activeSelf || c.menupanel.panelMenuBar.activeSelf || c.toolTip.activeSelf);
		string ecran = Directory.GetFiles(media, "2*.png").Single();
		Assert.True(Png(ecran, 320, 200));
		Frames(1);
		Assert.False(c.filigramme.activeSelf);
		Assert.True(c.texturepanel.activeSelf && c.menupanel.panelMenuBar.activeSelf);

		// Each capturerDiapo writes the next numbered screen_ file at 128 by 128; Capturer2 writes
		// a screen2 file at screen size.
		c.capturerDiapo();
		c.capturerDiapo();
		Assert.True(Png(media + "screen_0.png", 128, 128) && Png(media + "screen_1.png", 128, 128));
		c.StartCoroutine(c.Capturer2());
		Frames(1);
		Assert.True(Png(Directory.GetFiles(media, "screen2*.png").Single(), 320, 200));
		// The first capture is deleted so that the 2*.png pattern matches only the file
		// CaptureScreenshot writes; screen2 files never match it.
		File.Delete(ecran);
		c.CaptureScreenshot();
		Assert.True(Png(Directory.GetFiles(media, "2*.png").Single(), 320, 200));
	}

	[Fact]
	public void SquareCaptureIsTheCentredSideOfTheSmallerDimension()
	{
		foreach (var taille in new[] { new Vector2(320, 200), new Vector2(150, 400) })
		{
			Engine.Reset();
			Application.dataPath = joueur + "/Data";
			var c = Capteur((int)taille.x, (int)taille.y);
			c.capturerImage();
			Assert.Equal(0f, c.parenUI.alpha);
			Frames(1);
			// The side is the smaller dimension: 200 for 320 by 200, and 150 for 150 by 400. The
			// UI group stays at alpha 0 during the capture and is back to 1 a frame later.
			int cote = (int)Mathf.Min(taille.x, taille.y);
			Assert.True(c.screenShot2.width == cote && c.screenShot2.height == cote);
			Assert.Equal(1f, c.parenUI.alpha);
		}
	}

	// the recorder as the scene keeps it, disabled until the user records, and the encoder
	FFMpeg Encodeur()
	{
		// The recorder is disabled inside the inactive object, so it records nothing until
		// Exporter enables it; Exporter's checks find Temp and Media under the copy's root.
		Screen.width = 320;
		Screen.height = 240;
		var go = new GameObject("Video");
		go.SetActive(false);
		var ff = go.AddComponent<FFMpeg>();
		ff.captureur = go.AddComponent<ScreenshotMovie>();
		ff.captureur.enabled = false;
		ff.TempPath = "Temp";
		ff.VideoPath = "Media";
		go.SetActive(true);
		Frames(1);
		return ff;
	}

	// records n frames, encodes them and waits for the frames folder to go; the header's frame count, width, height
	int[] Exporter(FFMpeg ff, int n)
	{
		ff.captureur.enabled = true;
		Frames(n);
		ff.captureur.enabled = false;
		ff.Encode();
		// Polls every 50 ms, up to 200 times (10 s), until the recorder's frames folder is gone.
		for (int i = 0; i < 200 && Directory.Exists(ff.captureur.folder); i++)
			System.Threading.Thread.Sleep(50);
		Assert.False(Directory.Exists(joueur + "/Temp"));
		// Takes the last export by name. The ints at offsets 48, 64 and 68 are the AVI main
		// header's total frames, width and height, which AVI stores little-endian.
		var avi = File.ReadAllBytes(Directory.GetFiles(joueur + "/Media", "Movie_*.avi").OrderBy(f => f).Last());
		return new[] { 48, 64, 68 }.Select(o => BitConverter.ToInt32(avi, o)).ToArray();
	}

	[Fact]
	public void RecordedFramesBecomeAnAviBesideTheDataFolder()
	{
		Assert.Equal(new[] { 12, 320, 240 }, Exporter(Encodeur(), 12));
	}

	[Fact]
	public void ASecondExportMakesItsOwnFileFromImageOne()
	{
		FFMpeg ff = Encodeur();
		Exporter(ff, 12);
		// One second separates the exports; the second file must exist beside the first and count
		// only its own seven frames.
		System.Threading.Thread.Sleep(1000);
		Assert.Equal(new[] { 7, 320, 240 }, Exporter(ff, 7));
		Assert.Equal(2, Directory.GetFiles(joueur + "/Media", "Movie_*.avi").Length);
	}
}
