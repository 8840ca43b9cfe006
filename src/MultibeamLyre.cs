/*
 * Builds the model of a multi-beam projector at runtime. Init parks the root at the origin and
 * sets spot spacing and scale from a SizeSpot value. It then either lays out a grid of spot copies
 * with a framed head and arms (matrix), lays out a single row (LED bar), or just offsets the spot.
 * The matrix and bar paths then merge the part meshes into gaoTete and gaobras with fusionner,
 * which destroys the source objects. Because of this, those paths set Fussionner, and Init returns
 * at once on any later call. Init finally sets the Projecteur output diameter from the grid size
 * and reinitialises GizmoSelect's materials.
 */
using System.Collections.Generic;
using UnityEngine;

using System;
using System.Xml.Serialization;
using System.Linq;
using UnityEngine.Networking;
using Debug = UnityEngine.Debug;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;
public class MultibeamLyre : MonoBehaviour
{
    
    /// <summary>
    /// Init casts its taille argument to this enum. _Defaut, or any other value, leaves the spacing
    /// and scales as they were.
    /// </summary>
    public enum SizeSpot { _Petit, _Moyen, _Grand, _Defaut };
    public enum TypeProj { _Barre, _Matrix, _Other };
    public int nbColonne;
    public int nbLigne;
    public GameObject centreBras;
    public GameObject coudeBrasGauche;
    public GameObject coudeBrasDroit;
    public GameObject AvantBrasGauche;
    public GameObject AvantBrasDroit;
    public GameObject boutBrasGauche;
    public GameObject boutBrasDroit;

    public GameObject basTete;
    public GameObject hautTete;
    public GameObject gaucheTete;
    public GameObject droiteTete;
    public GameObject basGaucheTete;
    public GameObject basDroiteTete;
    public GameObject hautGaucheTete;
    public GameObject hautDroiteTete;

    public GameObject spot;
    public GameObject lentille;
    public GameObject pivotTete;
    public SizeSpot size = SizeSpot._Grand;
    public TypeProj type = TypeProj._Matrix;
    /// <summary>
    /// Distance between neighbouring spot centres, set by Init. The Y spacing is always 0.9 times
    /// the X spacing.
    /// </summary>
    public float sizeSpotX;
    public float sizeSpotY;
    public GameObject gaoTete;
    public GameObject gaoLentille;
    public List<GameObject> listeSpot;
    public List<GameObject> listeLentille;
    public GameObject gaobras;
    public Material mat;
    public Texture2D texForLight;
    public GameObject Quad;
    public Material matQuad;
    /// <summary>
    /// Once true, Init does nothing, since the parts it would lay out have already been merged and
    /// destroyed.
    /// </summary>
    public bool Fussionner=false;
    private Vector3 posDepart;
    public Projecteur proj;
    public BoxCollider coll;
    public GizmoSelect selectGizmo;
    /// <summary>
    /// Fills each missing reference from the same GameObject.
    /// </summary>
    public void Awake()
    {
        if(proj==null)
        {
            proj = GetComponent<Projecteur>();
        }
        if(coll==null)
        {
            coll = GetComponent<BoxCollider>();
        }
        if(selectGizmo==null)
        {
            selectGizmo = GetComponent<GizmoSelect>();
        }
    }

    private void calculerDiametre()
    {
        // The exit diameter is the wider side of the grid. For example, 4 columns by 3 rows at
        // _Grand gives max(0.4, 0.27) = 0.4.
        float diametre = Mathf.Max(nbColonne * sizeSpotX, nbLigne * sizeSpotY);
        proj.diametreSortie = diametre;
        proj.DeplacerSource();
    }
    public void InitMaterial()
    {
        selectGizmo.couleurParDefaut.Clear();
        selectGizmo.matParDefaut.Clear();
        selectGizmo.initmaterial();
    }
    /// <summary>
    /// Returns the X spacing for a SizeSpot value given as an int, with 0.10 for unknown values.
    /// Init sets sizes through its own switch.
    /// </summary>
    public float getSpotSize(int dim)
    {
        switch (dim)
        {
            case (int)SizeSpot._Petit:
                return 0.06f;
            case (int)SizeSpot._Moyen:
                return 0.08f;
            case (int)SizeSpot._Grand:
                return 0.10f;
            default:
                return 0.10f;
        }
    }

    public void Init(int nbx, int nby, int taille)
    {
        if (Fussionner == true)
            return;
        // fusionner bakes each part's world matrix into the merged mesh, so the root is parked at
        // the origin with no rotation while building, then restored.
        posDepart = gameObject.transform.position;
        Quaternion rotDepart = gameObject.transform.rotation;
        gameObject.transform.position = Vector3.zero;
        gameObject.transform.rotation = Quaternion.identity;
        size = (SizeSpot)taille;
        nbColonne = nbx;
        nbLigne = nby;
        switch (size)
        {
            case SizeSpot._Petit:
                sizeSpotX = 0.06f;
                sizeSpotY = 0.054f;
                if (spot != null)
                {
                    // The spot and lens scales follow the spacing ratio against _Grand: 0.6 for
                    // 0.06 and 0.8 for 0.08.
                    spot.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                }
                if (lentille)
                {
                    lentille.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                }
                break;
            case SizeSpot._Moyen:
                sizeSpotX = 0.08f;
                sizeSpotY = 0.072f;
                if (spot != null)
                {
                    spot.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                }
                if (lentille)
                {
                    lentille.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                }
                break;
            case SizeSpot._Grand:
                sizeSpotX = 0.1f;
                sizeSpotY = 0.09f;
                if (spot != null)
                {
                    spot.transform.localScale = new Vector3(1, 1, 1);
                }
                if (lentille)
                {
                    lentille.transform.localScale = new Vector3(1, 1, 1);
                }
                break;
            default:
                break;
        }

        if(type==TypeProj._Matrix)
        {                
            InitMatrixLyre();
        }
        else if (type == TypeProj._Barre)
        {
            InitBarreLed();
        }
        else if (type == TypeProj._Other)
        {
            InitOther();
        }

        // Runs after the layout step, so the diameter uses the new spacing and counts.
        calculerDiametre();

        gameObject.transform.position = posDepart;
        gameObject.transform.rotation = rotDepart;

        // Clears GizmoSelect's stored default colours and materials, then calls its initmaterial,
        // after the merged renderers have been added.
        InitMaterial();
    }

    public void InitOther()
    {
        // Only pushes the spot forward by 0.038 per column. For example, 5 columns gives z = 0.19.
        spot.transform.localPosition = new Vector3(0, 0, (nbColonne  * 0.038f));
    }
    //toujours utiliser un empty parent, pouvant etre déplacé
    public void InitMatrixLyre()
    {
        // The existing spot is slot 0. The other nbSpot-1 slots are clones parented to gaoTete,
        // stored row by row.
        int nbSpot = nbColonne * nbLigne;
        Fussionner = true;
        listeSpot = new List<GameObject>(nbSpot);
        listeSpot.Add(spot);
        for (int i = 1; i < nbSpot; ++i)
        {
            GameObject newfoc = Instantiate(spot);
            newfoc.name = "spot_" + (i);
            newfoc.transform.SetParent(gaoTete.transform);
            listeSpot.Add(newfoc);
        }
        //positionnement des spot et des lentilles associées
        float _posx = -1f * (((float)nbColonne - 1) / 2f) * sizeSpotX;
        float _posy = (((float)nbLigne - 1) / 2f) * sizeSpotY;
        Vector3 pos = new Vector3(_posx, _posy, 0);
        Vector3 posToAdd = Vector3.zero;
        for (int ligne = 0; ligne < nbLigne; ++ligne)
        {
            for (int col = 0; col < nbColonne; ++col)
            {
                listeSpot[ligne * nbColonne + col].transform.localPosition = pos + posToAdd;
                posToAdd.x += sizeSpotX;

            }
            posToAdd.y -= sizeSpotY;
            posToAdd.x = 0;

        }

        //dimensionner la tete       
        _posx = -1f * (nbColonne / 2f) * sizeSpotX;
        _posy = (nbLigne / 2f) * sizeSpotY;
        basTete.transform.localPosition = new Vector3(0f, -_posy, 0f);
        hautTete.transform.localPosition = new Vector3(0f, _posy, 0f);
        gaucheTete.transform.localPosition = new Vector3(-_posx, 0f, 0f);
        droiteTete.transform.localPosition = new Vector3(_posx, 0f, 0f);
        basTete.transform.localScale = new Vector3(nbColonne * spot.transform.localScale.x, 1, 1);
        hautTete.transform.localScale = new Vector3(nbColonne * spot.transform.localScale.x, 1, 1);
        gaucheTete.transform.localScale = new Vector3(1, nbLigne * spot.transform.localScale.y, 1);
        droiteTete.transform.localScale = new Vector3(1, nbLigne * spot.transform.localScale.y, 1);
        basGaucheTete.transform.localPosition = new Vector3(-_posx, -_posy, 0f);
        basDroiteTete.transform.localPosition = new Vector3(_posx, -_posy, 0f);
        hautGaucheTete.transform.localPosition = new Vector3(-_posx, _posy, 0f);
        hautDroiteTete.transform.localPosition = new Vector3(_posx, _posy, 0f);

        //dimensionner les bras selon le nb de line
        centreBras.transform.localScale = new Vector3(nbColonne * spot.transform.localScale.x, 1f, 1f);
        centreBras.transform.localPosition = new Vector3(0f, 0.16f, 0f);
        // Forearm length grows by 0.92 per extra scaled row. For example, 3 rows at scale 1 gives
        // 1 + 2 × 0.92 = 2.84.
        float toAdd = (1f + (nbLigne * spot.transform.localScale.y - 1f) * 0.92f);
        AvantBrasGauche.transform.localScale = new Vector3(1f, toAdd, 1f);
        AvantBrasDroit.transform.localScale = new Vector3(1f, toAdd, 1f);
        // Elbow height for 3 rows at scale 1 is 0.05027 × 2 × 1 / 2 + 0.17 ≈ 0.2203. Exactly two
        // rows add a further 0.03.
        float hauteurCoude = 0.05027f * (nbLigne - 1) * spot.transform.localScale.y / 2f + 0.17f;
        float toAddLeft = 0.017f;
        if (nbColonne == 2)
            toAddLeft = 0.0f;
        if (nbLigne == 2)
            hauteurCoude += 0.03f;
        // Horizontal arm offset sits half a spot beyond the outer column plus 0.017, or plus 0 for
        // two columns. For example, 3 columns at _Grand gives 2 × 0.1 + 0.017 = 0.217.
        float offx = ((nbColonne + 1) / 2.0f) * sizeSpotX + toAddLeft;
        AvantBrasGauche.transform.localPosition = new Vector3(-offx, hauteurCoude, 0f);
        AvantBrasDroit.transform.localPosition = new Vector3(offx, hauteurCoude, 0f);
        boutBrasGauche.transform.localPosition = new Vector3(offx, (((float)nbLigne + 1) / 2.0f) * sizeSpotY + 0.16f, 0f);
        boutBrasDroit.transform.localPosition = new Vector3(-offx, (((float)nbLigne + 1) / 2.0f) * sizeSpotY + 0.16f, 0f);
        coudeBrasGauche.transform.localPosition = new Vector3(offx, 0.16f, 0f);
        coudeBrasDroit.transform.localPosition = new Vector3(-offx, 0.16f, 0f);
        // The head is merged first, then gaoTete is raised by half the grid height plus 0.16,
        // which carries the merged mesh with it. For example, 2 rows at _Grand gives 1.5 × 0.09 +
        // 0.16 = 0.295.
        fusionTete();
        gaoTete.transform.localPosition = new Vector3(0, 0, ((((float)nbLigne + 1) / 2f) * sizeSpotY+0.16f));
        if (pivotTete)
        {
            pivotTete.transform.rotation = Quaternion.Euler(-90, 0, 0);
        }
        
        fusionBras();        
        if (Quad)
        {
            Quad.transform.localScale = new Vector3(sizeSpotX * nbColonne, sizeSpotY * nbLigne, 1f);
        }

        // The collider grows by one spacing per extra column and row. For example, 3 × 2 at _Grand
        // adds (0.2, 0.09, 0).
        coll.size += new Vector3(sizeSpotX * (nbColonne-1), sizeSpotY * (nbLigne-1), 0f);
    }

    //initialisation pour les barres a led
    public void InitBarreLed()
    {
        Fussionner = true;
        // A bar is a single row of nbColonne spots. nbLigne is used here only for the Quad and
        // collider sizes.
        listeSpot = new List<GameObject>(nbColonne);
        listeSpot.Add(spot);
        if (spot != null)
        {
            // texForLight goes on the spot's second material slot before cloning, so every clone
            // starts with it.
            spot.GetComponent<Renderer>().materials[1].SetTexture("_MainTex", texForLight);
            for (int i = 1; i < nbColonne; ++i)
            {
                GameObject newfoc = Instantiate(spot);
                newfoc.name = "spot_" + (i);
                newfoc.transform.SetParent(gaoTete.transform);
                listeSpot.Add(newfoc);
            }
        }
        // Bar spots are spaced 1.23 times sizeSpotX. For example, 4 columns at _Grand gives a
        // spacing of 0.123 and a first x of -1.5 × 0.123 = -0.1845.
        float scaleX = 1.23f * sizeSpotX;
        float pos = -1f * (((float)nbColonne - 1) / 2) * scaleX;
        Vector3 newpos = new Vector3(pos, 0, 0);
        Vector3 posToAdd = Vector3.zero;
        for (int i = 0; i < nbColonne; ++i)
        {
            // Clones exist only when spot was set, so indices past the list are skipped.
            if (listeSpot.Count > i && listeSpot[i] != null)
            {
                listeSpot[i].transform.localPosition = newpos + posToAdd;
                posToAdd.x += scaleX;
            }
        }

        if (centreBras == null)
            Debug.Log(" centre bras est null dans initbarreled");
        // The centre arm starts at scale 1 and grows by 0.8 per extra column.
        centreBras.transform.localScale = new Vector3(1f + (nbColonne - 1) * 0.8f, 1f, 1f);
        coudeBrasGauche.transform.localPosition = new Vector3(((nbColonne - 1) / 2f * (scaleX)), 0, 0);
        coudeBrasDroit.transform.localPosition = new Vector3(-((nbColonne - 1) / 2f * (scaleX)), 0, 0);
        gaucheTete.transform.localPosition = new Vector3(-pos, 0f, 0f);
        droiteTete.transform.localPosition = new Vector3(pos, 0f, 0f);

        float vOffset = 0;
        // Each spot shows its own horizontal slice of the texture. For example, 4 spots get
        // offsets 0, 0.25, 0.5 and 0.75, each with a width of 0.25.
        float squareSize = (1.0f / listeSpot.Count);
        for (int i = 0; i < listeSpot.Count; ++i)
        {
            // Renderer.materials returns per-renderer instances, so each spot keeps its own offset
            // and scale.
            Material vMat = listeSpot[i].GetComponent<Renderer>().materials[1];
            vMat.mainTextureOffset = new Vector2(vOffset, 0);
            vMat.mainTextureScale = new Vector2(squareSize, 1f);
            vOffset += squareSize;
        }
        MeshFilter[] filtersBras = new MeshFilter[3];
        filtersBras[0] = centreBras.GetComponent<MeshFilter>();
        filtersBras[1] = coudeBrasGauche.GetComponent<MeshFilter>();
        filtersBras[2] = coudeBrasDroit.GetComponent<MeshFilter>();

        // The centre and both elbows become one arm mesh on gaobras, with its own copy of mat and
        // no shadows.
        fusionner(gaobras, filtersBras);
        MeshRenderer mr = gaobras.AddComponent<MeshRenderer>();
        mr.materials = new Material[] { new Material(mat) };
        mr.materials[0].shader = mat.shader;
        mr.materials[0].CopyPropertiesFromMaterial(mat);

        mr.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        mr.receiveShadows = false;
        // Two side pieces plus every spot make up the merged head.
        MeshFilter[] filters = new MeshFilter[2+listeSpot.Count];
        filters[0] = gaucheTete.GetComponent<MeshFilter>();
        filters[1] = droiteTete.GetComponent<MeshFilter>();
        for (int i = 0; i < listeSpot.Count; ++i)
        {
            filters[2+i] = listeSpot[i].GetComponent<MeshFilter>();
        }
        fusionner(gaoTete, filters);
        mr = gaoTete.AddComponent<MeshRenderer>();
        mr.materials = new Material[] { new Material(mat) };
        mr.materials[0].shader = mat.shader;
        mr.materials[0].CopyPropertiesFromMaterial(mat);
        mr.sharedMaterial = mat;
        mr.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        mr.receiveShadows = false;
        if (Quad)
        {
            Quad.transform.localScale = new Vector3(scaleX * nbColonne, sizeSpotY * nbLigne, 1f);
        }

        coll.size += new Vector3(scaleX * (nbColonne - 1), sizeSpotY * (nbLigne - 1), 0f);

    }


    //d'abord positionner tous les element, ensuite merge tous les mesh
    public void fusionner(GameObject objet, MeshFilter[] filters)
    {
        // Combines each filter's shared mesh, placed by its world matrix, into one new mesh on a
        // MeshFilter added to objet. Each call adds another MeshFilter and the callers add a
        // MeshRenderer, so each target is merged once.
        CombineInstance[] combine = new CombineInstance[filters.Length];
        //boucle pour combine


        for (int i = 0; i < filters.Length; i++)
        {
            combine[i].mesh = filters[i].sharedMesh;
            combine[i].transform = filters[i].transform.localToWorldMatrix;
            // Each source is deactivated at once because Destroy only takes effect at the end of
            // the frame, which keeps the parts from showing beside the merged mesh until then.
            filters[i].gameObject.SetActive(false);
            Destroy(filters[i].gameObject);
        }

        MeshFilter filter = objet.AddComponent<MeshFilter>();
        filter.mesh = new Mesh();

        // CombineMeshes merges everything into a single submesh by default, so one material covers
        // the whole result.
        filter.mesh.CombineMeshes(combine);
        filter.mesh.Optimize();
        filter.mesh.RecalculateNormals();
        objet.SetActive(true);
    }

    //fusionner bras
    public void fusionBras()
    {
        // All seven arm pieces are merged into gaobras with a copy of mat and no shadows.
        MeshFilter[] filtersBras = new MeshFilter[7];
        filtersBras[0] = centreBras.GetComponent<MeshFilter>();
        filtersBras[1] = coudeBrasGauche.GetComponent<MeshFilter>();
        filtersBras[2] = coudeBrasDroit.GetComponent<MeshFilter>();
        filtersBras[3] = AvantBrasGauche.GetComponent<MeshFilter>();
        filtersBras[4] = AvantBrasDroit.GetComponent<MeshFilter>();
        filtersBras[5] = boutBrasGauche.GetComponent<MeshFilter>();
        filtersBras[6] = boutBrasDroit.GetComponent<MeshFilter>();

        fusionner(gaobras, filtersBras);
        MeshRenderer mr = gaobras.AddComponent<MeshRenderer>();
        mr.material = new Material(mat);
        mr.materials[0].shader = mat.shader;
        mr.materials[0].CopyPropertiesFromMaterial(mat);

        mr.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        mr.receiveShadows = false;
    }

    public void fusionTete()
    {
        // The eight frame pieces come first, followed by every spot in listeSpot order.
        MeshFilter[] filters = new MeshFilter[8+listeSpot.Count];
        filters[0] = basTete.GetComponent<MeshFilter>();
        filters[1] = hautTete.GetComponent<MeshFilter>();
        filters[2] = gaucheTete.GetComponent<MeshFilter>();
        filters[3] = droiteTete.GetComponent<MeshFilter>();
        filters[4] = basGaucheTete.GetComponent<MeshFilter>();
        filters[5] = basDroiteTete.GetComponent<MeshFilter>();
        filters[6] = hautGaucheTete.GetComponent<MeshFilter>();
        filters[7] = hautDroiteTete.GetComponent<MeshFilter>();
        for (int i = 0; i < listeSpot.Count; ++i)
        {
            filters[8 + i] = listeSpot[i].GetComponent<MeshFilter>();
        }
        fusionner(gaoTete, filters);

        MeshRenderer mr = gaoTete.AddComponent<MeshRenderer>();
        mr.material = new Material(mat);
        mr.materials[0].shader = mat.shader;
        mr.materials[0].CopyPropertiesFromMaterial(mat);
        mr.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        mr.receiveShadows = false;
    }

    public void fusionLentille()
    {
        // Merges every object in listeLentille into gaoLentille, with a copy of mat's properties.
        MeshFilter[] filters = new MeshFilter[listeLentille.Count];
        for (int i = 0; i < listeLentille.Count; ++i)
        {
            filters[i] = listeLentille[i].GetComponent<MeshFilter>();
        }
        fusionner(gaoLentille, filters);
        MeshRenderer mr = gaoLentille.AddComponent<MeshRenderer>();
        mr.materials = new Material[] { new Material(mat) };
        mr.materials[0].CopyPropertiesFromMaterial(mat);
    }

}
