/*
 * Runs a side panel that lists the image and video files in a System/Textures folder next to the
 * application's data folder, and lays out their thumbnails two per row in scrollable content.
 * Awake starts WWW coroutines that load every file in the root and in each immediate subfolder
 * into listeTexture. It also creates one button per subfolder and, after a two-second delay, shows
 * the root's thumbnails. A folder button calls AllerA, which repoints directoryInfo, clears the
 * content and lays it out again. The fields indice and sizeY carry the grid slot and the content
 * height from one add call to the next, so they must be reset before each layout.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public class PanelWindowTextureScript : MonoBehaviour {
	public GameObject boutonOuvrir, boutonFermer;
	public RectTransform rectWindow;
    /// <summary>
    /// The folder currently shown. AfficherTexture, ChargementTexture, copierTexture and the
    /// dossierVideo key all read it, so whichever method last assigned it decides what they act on.
    /// </summary>
    private DirectoryInfo directoryInfo;
    // initialiser les attributes dans les Awake
    public List<Texture2D> listeTexture;
    public List<MovieTexture> listeMovie;
    // dans les inspecteur
    public GameObject prefabTexture;
    public GameObject gaoParent;
    public GameObject prefabDossier;
    public string DossierCourant = string.Empty;
    /// <summary>
    /// Adds one more parent step only on the macOS player, where dataPath points inside the
    /// application bundle.
    /// </summary>
    public string ajoutChemin = string.Empty;
    /// <summary>
    /// Number of thumbnails placed since the last clear. Its parity picks the column and its half
    /// picks the row.
    /// </summary>
    private int indice;
    /// <summary>
    /// Content height in 75-unit rows. The content's sizeDelta is this plus 20.
    /// </summary>
    public float sizeY;
    /// <summary>
    /// Y that both tweens snap the panel to when they finish; adapter keeps it in step with the top
    /// offset.
    /// </summary>
    public float hauteurFenetre = -50f;
    public Scrollbar scroll;
    public RectTransform tr;
    /// <summary>
    /// Last screen height seen; Update compares against it to detect a resize.
    /// </summary>
    public float ScreenY;
    public Material tmpmat;
    public Image imageSelect, lastImageSelect;
    public OpenFileDialog2 gaoOpenFileDialog;
    // pour je lecteur video
    public GameObject parentForVideo;
    public Texture2D imageVideo;
    public ReglageScene reglageScene;
    /// <summary>
    /// Maps a folder name (directoryInfo.Name) to the absolute paths of videos added with add true,
    /// so AfficherTexture can list them again for that folder.
    /// </summary>
    public Dictionary<string, List<string>> dossierVideo;

    void Awake()
    {
        DossierCourant = UnityEngine.Application.dataPath;
        if (UnityEngine.Application.platform == RuntimePlatform.OSXPlayer)
        {
            ajoutChemin = "/..";
        }
        ScreenY = Screen.height;
		listeTexture = new List<Texture2D> ();
		listeMovie = new List<MovieTexture> ();
        string repertoireTextures = DossierCourant + ajoutChemin + "/../System/Textures/";
		directoryInfo = new DirectoryInfo (repertoireTextures);
		// on initialise les textures
		init ();
        ChargementDossier();
        StartCoroutine ("afficher");
		// Hidden until ouvrirWindowTexture reactivates it.
		gaoParent.SetActive (false);
        // Created after afficher has started; afficher only reads it after its two-second wait.
        dossierVideo = new Dictionary<string, List<string>>();
    }
    public IEnumerator afficher()
    {
        // The wait gives the loadTexture coroutines time to fill listeTexture, so getTexture can
        // find the root's images.
        yield return new WaitForSeconds(2f);
        string repertoireTextures = DossierCourant + ajoutChemin + "/../System/Textures/";
        directoryInfo = new DirectoryInfo(repertoireTextures);
        AfficherTexture();

    }
    // on initialise les textures en charchant les textures de tous les dossiers
    public void init()
    {
        ChargementTexture();
        string repertoireTextures = DossierCourant + ajoutChemin + "/../System/Textures/";
        DirectoryInfo dir = new DirectoryInfo(repertoireTextures);
        foreach (var item in dir.GetDirectories())
        {
            directoryInfo = new DirectoryInfo(item + "/");
            ChargementTexture();
        }

    }
    void Update()
    {
        // On a change of screen height, Refresh checks again whether the scrollbar is needed.
        if (ScreenY != Screen.height)
        {
           ScreenY=Screen.height;
            StartCoroutine("Refresh");
        }
    }
    /// <summary>
    /// Sets the top offset to val and pins the bottom offset at 165. Storing val lets the tweens
    /// snap to the same y.
    /// </summary>
    public void adapter(float val)
    {
        hauteurFenetre = val;
        rectWindow.offsetMax = new Vector2(rectWindow.offsetMax.x, val);
        rectWindow.offsetMin = new Vector2(rectWindow.offsetMin.x,165f);
    }

    public void OuvrirWindow()
    {
		// Stops the opposite tween so the two never translate the panel in the same frame.
		StopCoroutine ("fermerWindowTexture");
		StartCoroutine ("ouvrirWindowTexture");
		boutonFermer.SetActive (true);
		boutonOuvrir.SetActive (false);
        
    }
	public void FermerWindow()
	{
		StopCoroutine ("ouvrirWindowTexture");
		StartCoroutine ("fermerWindowTexture");
		boutonOuvrir.SetActive (true);
		boutonFermer.SetActive (false);
	}
	// ces fonctions sont la pour faire le tween de la fenetre
	public IEnumerator ouvrirWindowTexture()
	{
		yield return null;
		float vitesse = 500;
		gaoParent.SetActive (true);
		// Moves right by 500 per second in Translate units (about 8.3 per frame at 60 fps) until
		// anchored x reaches 9, then snaps to exactly 9 to remove the overshoot.
		while (rectWindow.anchoredPosition.x<9f) {
			rectWindow.Translate (Time.deltaTime * vitesse, 0, 0);
			yield return null;
		}
		rectWindow.anchoredPosition = new Vector2 (9, hauteurFenetre);
		yield return null;
	}
	public IEnumerator fermerWindowTexture()
	{
		yield return null;
		float vitesse = -500;
		// Mirror of the opening tween: moves left until x passes -185, then snaps there.
		while (rectWindow.anchoredPosition.x>-185f) {
			rectWindow.Translate (Time.deltaTime * vitesse, 0, 0);
			yield return null;
		}
		rectWindow.anchoredPosition = new Vector2 (-185, hauteurFenetre);
		yield return null;
	}
    // positions des different dossier dans la fenetre pour l'insecteur
    public void ChargementDossier()
    {
        string repertoireTextures = DossierCourant +ajoutChemin+ "/../System/Textures/";
        DirectoryInfo dir = new DirectoryInfo(repertoireTextures);
        // Buttons start at y -80 and step down by 60: -80, -140, -200 and so on.
        float hauteur = -80f;
        foreach (var item in dir.GetDirectories())
        {
            ajouterDossier(item.Name, hauteur);
            hauteur -= 60f;
        }
    }

    // on affiche les fichiers video et images
    public void AfficherTexture()
    {
        // Counts only the images and videos that get a thumbnail; other files are skipped before
        // the increment.
        int i = 0;
        foreach (FileInfo fichier in directoryInfo.GetFiles())
        {
            string extension = Path.GetExtension(fichier.ToString()).ToLowerInvariant();

            if (!extension.Equals(".jpg") && !extension.Equals(".png"))
            {
                if (extensionVideo(extension))
                    ajouterMovie(null, fichier.ToString(), 0, false);
                else
                    continue;
            }
            else
                ajouterTexture(getTexture(fichier.ToString()), fichier.ToString());
            i++;
        }

        // After an odd number of listed items the last row is half filled, so the content height gets
        // one more 75-unit row here; skipped files are not counted.
        if (i % 2 == 1)
        {
            sizeY += 75f;
            gaoParent.GetComponent<RectTransform>().sizeDelta = new Vector2(200, sizeY + 20);
        }
        // Remembered videos are placed after the disk files with decal 1. With three disk files,
        // indices 0 to 2 give sizeY 150. The video at index 3 gives (3+1)%2=0, so it adds no
        // height and fills row 1 at x 5. The next video, at index 4, adds 75.
        if (dossierVideo.ContainsKey(directoryInfo.Name))
        {
            foreach (var item in dossierVideo[directoryInfo.Name])
            {
                ajouterMovie(null, item, 1, false);
                i++;
            }

        }
        StartCoroutine("Refresh");
    }


    /// <summary>
    /// Expects a lowercase extension that includes its dot, as AfficherTexture passes it.
    /// </summary>
    public bool extensionVideo(string ext)
    {
        if (ext.Equals(".3gp") || ext.Equals(".avi") || ext.Equals(".flv") || ext.Equals(".swf")
            || ext.Equals(".m4v") || ext.Equals(".mkv") || ext.Equals(".ogg") || ext.Equals(".mov")
            || ext.Equals(".qt") || ext.Equals(".webm") || ext.Equals(".wmv") || ext.Equals(".mp4"))
            return true;
        return false;

    }
    // on autorise la lecture pour les differentes zones de textures
    public void chargerVideo(int indice, string nameT)
    {
        UniversalMediaPlayer ump = parentForVideo.AddComponent<UniversalMediaPlayer>();
        string absolutePath = System.IO.Path.GetFullPath(nameT);
        ump.Mute = true;
        ump.Path = absolutePath;
        ump.RenderingObjects = new GameObject[1];

        // StartCoroutine runs the coroutine up to its first yield immediately, so PlayPlusTardN
        // replaces this target before the loop below compares against it.
        ump.RenderingObjects[0] = reglageScene.infosFond.textur.gameObject;
        string methode = "PlayPlusTard" + indice.ToString();
        StartCoroutine(methode, ump);
        // Removes every other player on parentForVideo that renders to the same surface, so only
        // the new one drives it.
        foreach (UniversalMediaPlayer u in parentForVideo.GetComponents<UniversalMediaPlayer>())
            if (u != ump && u.RenderingObjects[0] == ump.RenderingObjects[0]) Destroy(u);

    }
    /// <summary>
    /// Points the player at the ground surface, waits half a second, plays, waits again, then sets
    /// that surface's texture on the material and names it with the video's absolute path. The
    /// other PlayPlusTard coroutines repeat these steps for their own surfaces.
    /// </summary>
    IEnumerator PlayPlusTard0(UniversalMediaPlayer ump)
    {
        ump.RenderingObjects[0] = reglageScene.infosSol.textur.gameObject;
        yield return new WaitForSeconds(0.5f);
        ump.Play();
        yield return new WaitForSeconds(0.5f);
        reglageScene.sol.mainTexture = reglageScene.infosSol.textur.texture;
        reglageScene.sol.mainTexture.name = ump.Path;
        yield return null;
    }
    IEnumerator PlayPlusTard1(UniversalMediaPlayer ump)
    {
        ump.RenderingObjects[0] = reglageScene.infosPlafond.textur.gameObject;
        yield return new WaitForSeconds(0.5f);
        ump.Play();
        yield return new WaitForSeconds(0.5f);
        reglageScene.plafond.mainTexture = reglageScene.infosPlafond.textur.texture;
        reglageScene.plafond.mainTexture.name = ump.Path;
        yield return null;
    }
    IEnumerator PlayPlusTard2(UniversalMediaPlayer ump)
    {
        ump.RenderingObjects[0] = reglageScene.infosGauche.textur.gameObject;
        yield return new WaitForSeconds(0.5f);
        ump.Play();
        yield return new WaitForSeconds(0.5f);
        reglageScene.murGauche.mainTexture = reglageScene.infosGauche.textur.texture;
        reglageScene.murGauche.mainTexture.name = ump.Path;
        yield return null;
    }
    IEnumerator PlayPlusTard3(UniversalMediaPlayer ump)
    {
        ump.RenderingObjects[0] = reglageScene.infosDroit.textur.gameObject;
        yield return new WaitForSeconds(0.5f);
        ump.Play();
        yield return new WaitForSeconds(0.5f);
        reglageScene.murDroit.mainTexture = reglageScene.infosDroit.textur.texture;
        reglageScene.murDroit.mainTexture.name = ump.Path;
        yield return null;
    }
    IEnumerator PlayPlusTard4(UniversalMediaPlayer ump)
    {
        ump.RenderingObjects[0] = reglageScene.infosFond.textur.gameObject;
        yield return new WaitForSeconds(0.5f);
        ump.Play();
        yield return new WaitForSeconds(0.5f);
        reglageScene.fond.mainTexture = reglageScene.infosFond.textur.texture;
        reglageScene.fond.mainTexture.name = ump.Path;
        yield return null;
    }
    IEnumerator PlayPlusTard5(UniversalMediaPlayer ump)
    {
        ump.RenderingObjects[0] = reglageScene.infosFace.textur.gameObject;
        yield return new WaitForSeconds(0.5f);
        ump.Play();
        yield return new WaitForSeconds(0.5f);
        reglageScene.face.mainTexture = reglageScene.infosFace.textur.texture;
        reglageScene.face.mainTexture.name = ump.Path;
        yield return null;
    }
    /// <summary>
    /// Plays the file right away on g and removes any older player that renders to g.
    /// </summary>
    public void chargerVideo(GameObject g, string nameT, int indiceMat)
    {
        
        UniversalMediaPlayer ump = parentForVideo.AddComponent<UniversalMediaPlayer>();
        string absolutePath = System.IO.Path.GetFullPath(nameT);
        ump.Mute = true;
        ump.Path = absolutePath;
        ump.RenderingObjects = new GameObject[1];
        ump.RenderingObjects[0] = g;
        ump.Play();
        foreach (UniversalMediaPlayer u in parentForVideo.GetComponents<UniversalMediaPlayer>())
            if (u != ump && u.RenderingObjects[0] == g) Destroy(u);

        MeshRenderer mr = g.GetComponent<MeshRenderer>();
        if (mr != null)
        {
            // The passed indiceMat is replaced by 0, so only the first shared material gets the
            // Unlit/Texture shader. Because the material is shared, the change reaches every
            // renderer that uses it.
            indiceMat = 0;
            Debug.Log(" indice mat :" + indiceMat);
            int nbMat = mr.sharedMaterials.Length;
            if (indiceMat >= 0 && indiceMat < nbMat)
            {
                mr.sharedMaterials[indiceMat].shader = Shader.Find("Unlit/Texture");
            }
        }
    }
    /// <summary>
    /// Starts one loadTexture per file, except .ogg and .ogv. Textures enter listeTexture in the
    /// order their loads complete.
    /// </summary>
    public void ChargementTexture()
    {
        foreach (FileInfo fichier in directoryInfo.GetFiles())
        {
            string extension = Path.GetExtension(fichier.ToString()).ToLowerInvariant();
            if (extension.Equals(".ogg") || extension.Equals(".ogv"))
                continue;
            StartCoroutine("loadTexture", fichier.ToString());
        }
    }
    public void ChargementMovie()
    {
        Debug.Log("obsolete");
        int i = 0;
        foreach (FileInfo fichier in directoryInfo.GetFiles())
        {
        }
        if ((i % 2) == 1)
        {
            sizeY += 75f;
            gaoParent.GetComponent<RectTransform>().sizeDelta = new Vector2(200, sizeY + 20);
        }
        StartCoroutine("Refresh");
    }
    public IEnumerator loadTexture(string chemin)
    {
        string path = "file://" + chemin;
        string namet = Path.GetFileName(chemin);
        WWW www = new WWW(path);
        yield return www;
        if (www.error != null)
        {
            Debug.LogWarning(" erreur chargement : " + www.error + " Chemin  :" + path);
        }
        ajouterListe(www.texture, namet);
        yield return null;
    }
    public void ajouterListe(Texture2D t, string nom)
    {
        t.name = nom;
        listeTexture.Add(t);
    }
    public void ajouterListe(MovieTexture mt, string nom)
    {
        mt.name = nom;
        listeMovie.Add(mt);
    }
    public IEnumerator loadMovie(string chemin)
    {
        yield return null;
    }
    /// <summary>
    /// The button's name is the folder name, which AllerA uses to build the path. The later
    /// localPosition call sets x to -9.
    /// </summary>
    public void ajouterDossier(string str, float h)
    {
        GameObject g = Instantiate(prefabDossier);
        g.name = str;
        g.transform.SetParent(this.transform, false);
        g.transform.localScale = new Vector3(1, 1, 1);
        Text nom = g.GetComponentInChildren<Text>();
        g.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, h);
        g.transform.localPosition = new Vector3(-9, h, 0);
        nom.text = str;
        Button b = g.GetComponent<Button>();
        // The lambda captures g, so each button navigates to its own folder.
        b.onClick.AddListener(() => { AllerA(g); });
    }
    public void AllerA(GameObject g)
    {
        if (lastImageSelect != null)
            lastImageSelect.color = Color.white;
        // "Home" maps to the root Textures folder; a subfolder with that name would map there as
        // well.
        if (g.name.Equals("Home"))
        {
            string repertoireTextures = DossierCourant + ajoutChemin+"/../System/Textures/";
            directoryInfo = new DirectoryInfo(repertoireTextures);
            imageSelect = g.GetComponent<Image>();
        }
        else
        {
            string repertoireTextures = DossierCourant +ajoutChemin+ "/../System/Textures/" + g.name + "/";
            directoryInfo = new DirectoryInfo(repertoireTextures);
            imageSelect = g.GetComponent<Image>();
        }
        // Resets the previous button to white and tints the new one, so one folder appears
        // selected at a time.
        imageSelect.color = new Color(0.6f, 0.6f, 0.8f);
        lastImageSelect = imageSelect;
        updateListe();
    }
    // vider la listes des textures
    void ViderListeDossier()
    {
        // Destroy takes effect at the end of the frame, so childCount and GetChild(i) stay stable
        // during this loop. Every child is expected to carry a videoTools.
        for (int i = 0; i < gaoParent.transform.childCount; i++)
        {

            Destroy(gaoParent.transform.GetChild(i).GetComponent<videoTools>().ump);
            Destroy(gaoParent.transform.GetChild(i).gameObject);

        }
        // Resetting these makes the next layout start at slot 0 with zero height.
        sizeY = 0f;
        indice = 0;

    }
    public void updateListe()
    {
        ViderListeDossier();

        AfficherTexture();
    }
    // prefab de la video
    public void ajouterMovie(MovieTexture tex, string nameT, int decal = 0, bool add = true)
    {
        
        GameObject vignette = Instantiate(prefabTexture);
        vignette.transform.SetParent(gaoParent.transform, false);


        Tooltip tool = vignette.GetComponent<Tooltip>();
        tool.dynamique = false;
        tool.texte = Path.GetFileName(nameT);
        // The thumbnail itself is the player's render target, so the video plays inside the
        // thumbnail.
        UniversalMediaPlayer ump = parentForVideo.AddComponent<UniversalMediaPlayer>();
        string absolutePath = System.IO.Path.GetFullPath(nameT);
        ump.Mute = true;
        ump.Path = absolutePath;
        ump.RenderingObjects = new GameObject[1];
        ump.RenderingObjects[0] = vignette;
        videoTools vt = vignette.GetComponent<videoTools>();
        vt.ump = ump;
        vt.nom = absolutePath;
        vt.init();

        float deltaDecalX = 5f;
        // Items are laid out two per row: an even slot starts a new row at x = 80, an odd slot goes
        // at x = 5. The content height grows by 75 on an odd slot counting the decal offset, so with
        // decal = 1, once a half-filled last row has been counted, it grows when a row starts.
        if (indice % 2 == 0) // on passe a la ligne
            deltaDecalX = 80f;
        if ((indice + decal) % 2 == 1)
        {
            sizeY += 75f;
            gaoParent.GetComponent<RectTransform>().sizeDelta = new Vector2(200, sizeY + 20);
        }
        // Index 5, for example, gives 5/2=2, so y = -10 - 150 = -160, at x 5.
        float deltaY = -10f - (indice / 2) * 75f;
        indice++;
        vignette.GetComponent<RectTransform>().anchoredPosition = new Vector2(deltaDecalX, deltaY);

        // Only calls with add true record the path; AfficherTexture passes false, so listing
        // remembered videos again adds no duplicates.
        if(add)
        if (dossierVideo.ContainsKey(directoryInfo.Name))
        {
            dossierVideo[directoryInfo.Name].Add(absolutePath);
        }
        else
        {
            List<string> l = new List<string>();

            l.Add(absolutePath);
            dossierVideo.Add(directoryInfo.Name, l);
        }

    }
	/// <summary>
	/// Adds one thumbnail for the path with decal 1, then moves the scrollbar to 0.
	/// </summary>
	public void chargerTexture(string name)
	{
		ajouterTexture (null, name, 1);
		scroll.value = 0;
	}
    public void ajouterTexture(Texture2D tex, string nameT, int decal = 0)
    {
        // A null texture means load it from nameT. A leading backslash is removed first, and the
        // resulting texture is appended to listeTexture and used from the list's last slot.
        if (tex == null)
        {
            if (nameT.StartsWith("\\"))
                nameT = nameT.Remove(0, 1);
            Debug.Log(" nameT : " + nameT);
            string path = "file://" + nameT;
            string namet = Path.GetFileName(nameT);
            Debug.Log(" path : " + path);
            WWW www = new WWW(path);
            if (www.error != null)
            {
			Debug.LogWarning(" erreur chargement : " + www.error + " Chemin  :" + path);
            }
            ajouterListe(www.texture, namet);
            tex = listeTexture[listeTexture.Count - 1];
        }

		GameObject vignette = Instantiate (prefabTexture);
		vignette.transform.SetParent (gaoParent.transform, false);
        vignette.GetComponent<RawImage>().texture = tex;

        float deltaDecalX = 5f;
        if (indice % 2 == 0) // on passe a la ligne
            deltaDecalX = 80f;
        if ((indice + decal) % 2 == 1)
        {
            sizeY += 75f;
            gaoParent.GetComponent<RectTransform>().sizeDelta = new Vector2(200, sizeY + 20);
        }
        float deltaY = -10f - (indice / 2) * 75f;
        indice++;
        vignette.GetComponent<RectTransform>().anchoredPosition = new Vector2(deltaDecalX, deltaY);
    }
    /// <summary>
    /// After 0.7 seconds, shows the scrollbar only when the viewport tr is shorter than sizeY, then
    /// sets its value to 1.
    /// </summary>
    public IEnumerator Refresh()
    {
        yield return new WaitForSeconds(0.7f);
        if (tr.rect.height < sizeY)
        {
            scroll.gameObject.SetActive(true);
        }
        else
        {
            scroll.gameObject.SetActive(false);
        }
        scroll.value = 1;
        yield return null;
    }
    /// <summary>
    /// Linear search by file name. A null result makes ajouterTexture load the file from disk.
    /// </summary>
    public Texture2D getTexture(string name)
    {
        string namet = Path.GetFileName(name);
		foreach (Texture2D tex in listeTexture) {
            if (tex.name.Equals(namet))
                return tex;
		}
		return null;
	}
	public MovieTexture getMovie(string name)
	{
        string namet = Path.GetFileName(name);
        foreach (MovieTexture mt in listeMovie)
        {
            if (mt.name.Equals(namet))
                return mt;
        }
        return null;
    }
    /// <summary>
    /// Gives the dialog the same lowercase extensions that AfficherTexture shows: the two image
    /// types plus the video list.
    /// </summary>
    public void importerTexture()
    {
        List<string> extensions = new List<string>()
        { ".png", ".jpg",
        ".3gp",".avi",".flv",".swf",".m4v",".mkv",".ogg",".mov",
        ".qt",".webm",".wmv",".mp4" };
         gaoOpenFileDialog.initExtension(extensions.ToArray());
         gaoOpenFileDialog.gameObject.SetActive(true);
    }
    public  void copierTexture(string path, string nom)
    {
        // Appends the name directly to FullName, relying on directoryInfo's path ending in a
        // separator, as every path built in this class does. An existing file of that name is
        // neither overwritten nor reloaded.
        string fullPath = this.directoryInfo.FullName + nom;
        if (!File.Exists(fullPath))
        {
            File.Copy(path, fullPath);
            Debug.Log(" chemin :" + fullPath);
            StartCoroutine("chargeur", fullPath);
        }
    }
    /// <summary>
    /// Polls every 0.3 seconds until the copy exists, then every 0.3 seconds until the request
    /// finishes. It adds the texture and rebuilds the current folder so the new file shows up.
    /// </summary>
    private IEnumerator chargeur(string chemin)
    {
        while (!File.Exists(chemin))
        {
        yield return new WaitForSeconds(0.3f);
        }
       
        WWW www = new WWW("file://" + chemin);
        
        string nom = Path.GetFileName(chemin);
        while (!www.isDone)
        {
            yield return new WaitForSeconds(0.3f);

        }
        if (www.error != null)
        {
            Debug.LogWarning(" erreur chargement : " + www.error + " Chemin  :" + chemin);
        }
        yield return www;
        ajouterListe(www.texture,nom);
        updateListe();
        // reload le dossier
        yield return null;
    }
}
