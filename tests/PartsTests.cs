/*
 * Covers the smaller components: MultibeamLyre.Init building matrix, LED-bar and other fixtures,
 * testUV's truncated cone, FileBinaire reading a binary config that admits only strings,
 * MyLocalization with LangueManager, InfosProjecteur, SpinnerExt and MakePersistent. Lyre
 * assembles the fixture inactive, so its Awake sees every piece. Piece gives each part a
 * four-vertex, two-triangle quad with two materials, so merged vertex counts are multiples of
 * four.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartsTests
{
	public PartsTests()
	{
		Engine.Reset();
	}

	static GameObject Piece(string nom, GameObject parent)
	{
		var g = new GameObject(nom);
		g.transform.SetParent(parent.transform, false);
		var m = new Mesh();
		m.vertices = new[] { Vector3.zero, Vector3.right, Vector3.up, Vector3.one };
		m.triangles = new[] { 0, 2, 1, 2, 3, 1 };
		g.AddComponent<MeshFilter>().sharedMesh = m;
		g.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material(Shader.Find("Standard")), new Material(Shader.Find("Standard")) };
		return g;
	}

	// Lyre montée comme son prefab (composants présents avant Awake) : bras et tête vides portant les pièces, un spot, la source
	static MultibeamLyre Lyre(MultibeamLyre.TypeProj type)
	{
		var racine = new GameObject("Lyre");
		racine.SetActive(false);
		var bras = new GameObject("bras");
		var tete = new GameObject("tete");
		bras.transform.SetParent(racine.transform, false);
		tete.transform.SetParent(racine.transform, false);
		new GameObject("source").transform.SetParent(racine.transform, false);
		racine.AddComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 0.2f);
		// The beam opening and the collider depth of 0.2 are set before Awake; Init is expected to
		// keep that depth and resize x and y.
		racine.AddComponent<Projecteur>().prof3D.BeamOpening = 20;
		racine.AddComponent<GizmoSelect>();
		var l = racine.AddComponent<MultibeamLyre>();
		l.type = type;
		l.centreBras = Piece("c", bras); l.coudeBrasGauche = Piece("cg", bras); l.coudeBrasDroit = Piece("cd", bras);
		l.AvantBrasGauche = Piece("ag", bras); l.AvantBrasDroit = Piece("ad", bras); l.boutBrasGauche = Piece("bg", bras); l.boutBrasDroit = Piece("bd", bras);
		l.basTete = Piece("b", tete); l.hautTete = Piece("h", tete); l.gaucheTete = Piece("g", tete); l.droiteTete = Piece("d", tete);
		l.basGaucheTete = Piece("bg", tete); l.basDroiteTete = Piece("bd", tete); l.hautGaucheTete = Piece("hg", tete); l.hautDroiteTete = Piece("hd", tete);
		l.spot = Piece("spot", tete);
		l.gaoTete = tete; l.gaobras = bras;
		l.mat = new Material(Shader.Find("Standard")) { color = Color.red };
		racine.SetActive(true);
		return l;
	}

	static int Sommets(GameObject g) => g.GetComponent<MeshFilter>().sharedMesh.vertexCount;

	[Fact]
	public void MatrixInitMergesTheGridSizesTheBeamAndPutsTheLyreBack()
	{
		var l = Lyre(MultibeamLyre.TypeProj._Matrix);
		l.transform.position = new Vector3(1, 2, 3);
		l.transform.rotation = Quaternion.Euler(0, 90, 0);
		l.mat.name = "metal";
		// Three columns, two rows and large lamps, on a lyre moved and turned so the test can
		// check that it is put back.
		l.Init(3, 2, (int)MultibeamLyre.SizeSpot._Grand);

		Assert.Equal(6, l.listeSpot.Count);
		// The head merges its eight parts plus six lamps, 4 × 14 vertices; the arm merges its
		// seven parts, 4 × 7.
		Assert.Equal(4 * (8 + 6), Sommets(l.gaoTete));
		Assert.Equal(4 * 7, Sommets(l.gaobras));
		Assert.True(l.coll.size == new Vector3(0.3f, 0.19f, 0.2f));
		// The exit diameter is columns × lamp width: 3 × 0.1 = 0.3 here. The LED bar's 4 × 0.06 =
		// 0.24 and the other type's 2 × width follow the same product.
		Assert.Equal(0.3, l.proj.diametreSortie, 5);
		Assert.True(l.transform.Find("source").localPosition.z < -0.8f);
		Assert.True(l.transform.position == new Vector3(1, 2, 3) && l.transform.eulerAngles == new Vector3(0, 90, 0));
		// The gizmo defaults hold one red per material slot, and material instances named after
		// the lyre material.
		Assert.Equal(new[] { Color.red, Color.red }, l.selectGizmo.couleurParDefaut);
		Assert.All(l.selectGizmo.matParDefaut, m => Assert.Equal("metal (Instance)", m.name));
		// One frame later the head and arm have no children left.
		Engine.Frame();
		Assert.Equal(0, l.gaoTete.transform.childCount + l.gaobras.transform.childCount);

		// A second Init on the same lyre keeps nbColonne at the 3 set by the first call.
		l.Init(2, 2, 0);
		Assert.Equal(3, l.nbColonne);
	}

	[Fact]
	public void LedBarSpacesItsLampsWithOneTextureSliceEach()
	{
		var l = Lyre(MultibeamLyre.TypeProj._Barre);
		l.texForLight = new Texture2D(4, 1);
		l.Init(4, 1, (int)MultibeamLyre.SizeSpot._Petit);

		for (int i = 0; i < 4; i++)
		{
			// Lamps sit 1.23 × 0.06 apart and are centred: lamp 0 is at -1.5 × 0.0738 ≈ -0.111.
			// Each lamp's second material shows its own quarter of texForLight.
			Assert.Equal((i - 1.5) * 1.23 * 0.06, l.listeSpot[i].transform.localPosition.x, 5);
			Material m = l.listeSpot[i].GetComponent<Renderer>().materials[1];
			Assert.True(m.mainTextureOffset == new Vector2(i * 0.25f, 0) && m.mainTextureScale == new Vector2(0.25f, 1) && m.mainTexture == l.texForLight);
		}
		Assert.Equal(4 * 6, Sommets(l.gaoTete));
		Assert.Equal(4 * 3, Sommets(l.gaobras));
		Assert.Equal(0.24, l.proj.diametreSortie, 5);
	}

	[Fact]
	public void OtherTypeMovesTheLampAndTailleChoosesTheLampSize()
	{
		// Per size: lamp width, lamp height and spot scale. Height is 0.9 × width and scale is 10
		// × width, and size 3 keeps the values set before Init.
		var attendu = new[] { 0.06f, 0.054f, 0.6f, 0.08f, 0.072f, 0.8f, 0.1f, 0.09f, 1f, 0.5f, 0.4f, 0.7f };
		for (int taille = 0; taille < 4; taille++)
		{
			var l = Lyre(MultibeamLyre.TypeProj._Other);
			l.sizeSpotX = 0.5f; l.sizeSpotY = 0.4f;
			l.spot.transform.localScale = new Vector3(0.7f, 0.7f, 1);
			l.Init(2, 1, taille);
			Assert.Equal(attendu.Skip(3 * taille).Take(3), new[] { l.sizeSpotX, l.sizeSpotY, l.spot.transform.localScale.x });
			Assert.Equal(0.076, l.spot.transform.localPosition.z, 5);
			Assert.Equal(2 * attendu[3 * taille], l.proj.diametreSortie, 5);
		}
	}

	// Lampes ligne par ligne, de haut en bas et de gauche à droite
	static void Grille(int nb, float[] x, float[] y)
	{
		var l = Lyre(MultibeamLyre.TypeProj._Matrix);
		l.Init(nb, nb, (int)MultibeamLyre.SizeSpot._Grand);
		Assert.Equal(y.SelectMany(b => x.Select(a => new Vector2(a, b))), l.listeSpot.Select(s => (Vector2)s.transform.localPosition), new Proche());
	}

	[Fact]
	public void LampsAreCentredOnEvenAndOddGrids()
	{
		// Two lamps sit at ±0.05 across and ±0.045 down; three use steps of 0.1 and 0.09 with the
		// middle one on zero.
		Grille(2, new[] { -0.05f, 0.05f }, new[] { 0.045f, -0.045f });
		Grille(3, new[] { -0.1f, 0, 0.1f }, new[] { 0.09f, 0, -0.09f });
	}

	class Proche : System.Collections.Generic.IEqualityComparer<Vector2>
	{
		/// <summary>
		/// Compares with the Vector2 == operator; the constant hash leaves every decision to
		/// Equals.
		/// </summary>
		public bool Equals(Vector2 a, Vector2 b) => a == b;
		public int GetHashCode(Vector2 v) => 0;
	}

	[Fact]
	public void StartBuildsTheTruncatedConeOnItsObject()
	{
		var go = new GameObject("cone");
		var cone = go.AddComponent<testUV>();
		cone.mat = new Material(Shader.Find("Standard"));
		Engine.Frame();

		Mesh m = go.GetComponent<MeshFilter>().sharedMesh;
		Vector3[] v = m.vertices;
		// Eight vertices ring the narrow end at radius 0.1 and z 0; eight ring the wide end at z
		// 80, radius 80 × tan 7.5° + 0.1 ≈ 10.63.
		Assert.Equal(16, v.Length);
		float grand = 80 * Mathf.Tan(7.5f * Mathf.Deg2Rad) + 0.1f;
		Assert.True(v[0] == new Vector3(0.1f, 0, 0) && v[2] == new Vector3(0, 0.1f, 0) && v[8] == new Vector3(grand, 0, 80) && v[10] == new Vector3(0, grand, 80));
		Assert.True(m.uv[0] == new Vector2(1, 0.5f) && m.uv[10] == new Vector2(0.5f, 1));
		Assert.All(m.colors, c => Assert.Equal(Color.white, c));
		int[] t = m.triangles;
		// Each of the eight side quads is two triangles joining ring vertex i to i + 8; the last
		// quad wraps from vertex 7 back to 0, and its six indices start at 42.
		Assert.Equal(new[] { 0, 1, 8, 1, 9, 8 }, t.Take(6));
		Assert.Equal(new[] { 7, 0, 15, 0, 8, 15 }, t.Skip(42));
		Assert.Same(cone.mat, go.GetComponent<MeshRenderer>().sharedMaterial);
	}

	static void DansDossier(Action<FileBinaire> action)
	{
		// Ecrire writes its file by relative name, so the action runs in a fresh temporary working
		// folder; the old folder is restored and the temporary one deleted even if the action
		// throws.
		string ancien = Environment.CurrentDirectory, dossier = Path.Combine(Path.GetTempPath(), "cfg" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dossier);
		Environment.CurrentDirectory = dossier;
		try { action(new GameObject("Config").AddComponent<FileBinaire>()); }
		finally { Environment.CurrentDirectory = ancien; Directory.Delete(dossier, true); }
	}

	static void Ecrire(params object[] valeurs)
	{
		// Each value is serialized in turn into the same stream.
		using (var fs = File.Create("interne_ch.cfg"))
			foreach (object o in valeurs) new BinaryFormatter().Serialize(fs, o);
	}

	[Fact]
	public void ReadFileTakesTheTwoStringsOfTheWorkingFolderFile()
	{
		DansDossier(f =>
		{
			// With no file yet, msg1 stays empty.
			f.readFile();
			Assert.Equal("", f.msg1);
			Ecrire("premier", "second");
			f.readFile();
			Assert.Equal(new[] { "premier", "second" }, new[] { f.msg1, f.msg2 });
		});
	}

	[Fact]
	public void TheBinderRefusesAnyTypeButString()
	{
		DansDossier(f =>
		{
			Ecrire(42, "second");
			// A first value that is not a string makes the read throw SerializationException and
			// leaves msg1 empty.
			Assert.Throws<SerializationException>(() => f.readFile());
			Assert.Equal("", f.msg1);
		});
	}

	[Fact]
	public void LabelShowsItsKeyTextAndFollowsALanguageChangeWhenShownAgain()
	{
		string d = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(d, "player")))
			d = Path.GetDirectoryName(d.TrimEnd(Path.DirectorySeparatorChar));
		// Reads the language data from the source player folder itself.
		Application.dataPath = Path.Combine(d, "player", "Data");
		var langues = new GameObject("Managers").AddComponent<LangueManager>();
		langues.ChangeLangue(Langue.FR);
		var label = new GameObject("Label");
		label.SetActive(false);
		Text texte = label.AddComponent<Text>();
		label.AddComponent<MyLocalization>().key = "options_fps";
		label.SetActive(true);
		Engine.Frame();
		Assert.Equal("Images par seconde", texte.text);

		label.SetActive(false);
		langues.ChangeLangue(Langue.EN);
		// Changing the language while the label is inactive updates its text when it is shown
		// again, with no frame in between.
		label.SetActive(true);
		Assert.Equal("Frames per second", texte.text);
		langues.ChangeLangue(Langue.FR);
	}

	[Fact]
	public void SmallPartsShowTheirInfosSwitchTheirTextsAndStayAcrossLevels()
	{
		var infos = new GameObject("Infos").AddComponent<InfosProjecteur>();
		infos.infos = new GameObject("t").AddComponent<Text>();
		infos.image = new GameObject("i").AddComponent<Image>();
		var sprite = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero);
		infos.init("Lyre 1", sprite);
		Assert.Equal("Lyre 1", infos.infos.text);
		Assert.Same(sprite, infos.image.sprite);

		var spin = new GameObject("Spinner").AddComponent<SpinnerExt>();
		spin.texte = new GameObject("a").AddComponent<Text>();
		spin.spaceholder = new GameObject("b").AddComponent<Text>();
		spin.texte.enabled = false;
		// The first SetEtat(true) leaves texte disabled; only after SetEtat(false) does
		// SetEtat(true) enable texte and disable spaceholder.
		spin.SetEtat(true);
		Assert.False(spin.texte.enabled);
		spin.SetEtat(false);
		spin.SetEtat(true);
		Assert.True(spin.texte.enabled && !spin.spaceholder.enabled);

		Application.scenes.Clear();
		Application.scenes.Add(() => { });
		Application.scenes.Add(() => { });
		var garde = new GameObject("Garde");
		garde.AddComponent<MakePersistent>();
		Engine.Frame();
		// Loading level 1 destroys the spinner but not the object carrying MakePersistent; a
		// destroyed object converts to false.
		Application.LoadLevel(1);
		Engine.Frame();
		Assert.True(garde);
		Assert.False(spin);
		Application.scenes.Clear();
	}
}
