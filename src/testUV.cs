/*
 * Builds cone meshes on this GameObject at runtime. Start calls createCone, which makes an
 * open-ended truncated cone along +Z from two rings of numVertices points, stores its arrays in
 * the public fields and adds a MeshFilter and MeshRenderer using mat. CreateCone builds a capped
 * cone along +Y with fixed sizes; its caps and sides use separate vertices so each gets its own
 * normals and UVs.
 */
using UnityEngine;

public class testUV : MonoBehaviour {


    public Vector3[] vertices;
    public Vector2[] uvs   ;
    public int[] tris ;
    public  float Angle;

    /// <summary>
    /// Points per ring and number of nested cones; together they size every array in createCone.
    /// </summary>
    int numVertices = 8  ;
    int nbCone  = 1 ;

    public Material mat;
	// Use this for initialization
	void Start () {

        // Near radius 0.1 and a 15-degree opening angle.
        createCone(0.1f , 15);

    }


    /// <summary>
    /// Vertex layout: 0 is the bottom centre, 1 to 10 the bottom ring, 11 the top centre, 12 to 21
    /// the top ring, then (top, bottom) pairs per angle from 22. With nbSides 10 the array holds
    /// 11+11+20+2 = 44 vertices.
    /// </summary>
    void CreateCone()
    {
        UnityEngine.Debug.Log(" creation cone");
        MeshFilter filter = gameObject.AddComponent<MeshFilter>();
        Mesh mesh = filter.mesh;
        mesh.Clear();

        float length = 10f;
        float bottomRadius = 10f;
        float topRadius = 0.05f;

        int nbSides = 10;
        int nbTriangles = 1;
        int nbVerticesCap = nbSides + 1;




        #region Vertices

        // bottom + top + sides
        Vector3[] vertices = new Vector3[nbVerticesCap + nbVerticesCap + nbSides * nbTriangles * 2 + 2];
       
        int vert = 0;
        float _2pi = Mathf.PI * 2f;

        // Bottom cap
        vertices[vert++] = new Vector3(0f, 0f, 0f);
        // Ring angles run from 1/10 to 10/10 of a full turn, so the last point lies in the same
        // direction as angle 0.
        while (vert <= nbSides)
        {
            float rad = (float)vert / nbSides * _2pi;
            vertices[vert] = new Vector3(Mathf.Cos(rad) * bottomRadius, 0f, Mathf.Sin(rad) * bottomRadius);
            vert++;
        }

        // Top cap
        vertices[vert++] = new Vector3(0f, length, 0f);
        while (vert <= nbSides * 2 + 1)
        {
            float rad = (float)(vert - nbSides - 1) / nbSides * _2pi;
            vertices[vert] = new Vector3(Mathf.Cos(rad) * topRadius, length, Mathf.Sin(rad) * topRadius);
            vert++;
        }

        // Sides
        int v = 0;
        while (vert <= vertices.Length - 4)
        {
            float rad = (float)v / nbSides * _2pi;
            vertices[vert] = new Vector3(Mathf.Cos(rad) * topRadius, length, Mathf.Sin(rad) * topRadius);
            vertices[vert + 1] = new Vector3(Mathf.Cos(rad) * bottomRadius, 0f, Mathf.Sin(rad) * bottomRadius);
            vert += 2;
            v++;
        }
        // The last pair copies the first side pair (indices 42, 43 copy 22, 23), which closes the
        // seam of the side strip.
        vertices[vert] = vertices[nbSides * 2 + 2];
        vertices[vert + 1] = vertices[nbSides * 2 + 3];
        #endregion
        #region Normales

        // bottom + top + sides
        Vector3[] normales = new Vector3[vertices.Length];
        vert = 0;

        // Bottom cap
        while (vert <= nbSides)
        {
            // Cap normals point straight down or up; side normals are horizontal and radial,
            // shared by the top and bottom vertex of each pair.
            normales[vert++] = Vector3.down;
        }

        // Top cap
        while (vert <= nbSides * 2 + 1)
        {
            normales[vert++] = Vector3.up;
        }

        // Sides
        v = 0;
        while (vert <= vertices.Length - 4)
        {
            float rad = (float)v / nbSides * _2pi;
            float cos = Mathf.Cos(rad);
            float sin = Mathf.Sin(rad);

            normales[vert] = new Vector3(cos, 0f, sin);
            normales[vert + 1] = normales[vert];
  

            vert += 2;
            v++;
        }
        normales[vert] = normales[nbSides * 2 + 2];
        normales[vert + 1] = normales[nbSides * 2 + 3];

        #endregion
        #region UVs

        Vector2[] uvs = new Vector2[vertices.Length];

        // Bottom cap
        int u = 0;
        uvs[u++] = new Vector2(0.5f, 0.5f);
        while (u <= nbSides)
        {
            float rad = (float)u / nbSides * _2pi;

            // Maps the cap circle into the unit UV square centred on (0.5, 0.5).
            uvs[u] = new Vector2(Mathf.Cos(rad) * 0.5f + 0.5f, Mathf.Sin(rad) * 0.5f + 0.5f);
            u++;
        }

        // Top cap
        uvs[u++] = new Vector2(0.5f, 0.5f);
        while (u <= nbSides * 2 + 1)
        {
            float rad = (float)u / nbSides * _2pi;


            uvs[u] = new Vector2(Mathf.Cos(rad) * 0.5f + 0.5f, Mathf.Sin(rad) * 0.5f + 0.5f);
            u++;
        }

        // Sides
        int u_sides = 0;
        while (u <= uvs.Length - 4)
        {
            // Side u runs from 0 to 0.9 in steps of 1/nbSides, with v 1 at the top and 0 at the
            // bottom.
            float t = (float)u_sides / nbSides;
            uvs[u] = new Vector3(t, 1f);
            uvs[u + 1] = new Vector3(t, 0f);
            u += 2;
            u_sides++;
        }
        uvs[u] = new Vector2(0f, 1f);
        uvs[u + 1] = new Vector2(0f, 0f);

        #endregion
        #region Triangles

        // 4 * nbSides = 40 faces; the index array is 40 * 3 + 3 = 123 entries.
        int nbFaces = nbSides + nbSides + nbSides * 2;
        int[] triangles = new int[nbFaces * 3 + 3];

        // Bottom cap
        int tri = 0;
        int i = 0;
        // The bottom fan is (0, k, k+1) around the ring, closed by (0, nbSides, 1), which is (0,
        // 10, 1) here.
        while (tri < nbSides - 1)
        {
            triangles[i] = 0;
            triangles[i + 1] = tri + 1;
            triangles[i + 2] = tri + 2;
            tri++;
            i += 3;
        }
        triangles[i] = 0;
        triangles[i + 1] = tri + 1;
        triangles[i + 2] = 1;
        tri++;
        i += 3;

        // Top cap
        while (tri < nbSides * 2)
        {
            triangles[i] = tri + 2;
            triangles[i + 1] = tri + 1;
            triangles[i + 2] = nbVerticesCap;
            tri++;
            i += 3;
        }
        triangles[i] = nbVerticesCap + 1;
        triangles[i + 1] = tri + 1;
        triangles[i + 2] = nbVerticesCap;
        tri++;
        i += 3;
        // The extra increment moves tri to 22, the first side vertex, so each side step covers the
        // quad tri to tri+3.
        tri++;

        // Sides
        while (tri <= nbFaces)
        {
            // For tri 22 this gives (24, 23, 22) and then, with tri 23, (24, 25, 23); the last
            // step at tri 40 uses the seam copies 42 and 43.
            triangles[i] = tri + 2;
            triangles[i + 1] = tri + 1;
            triangles[i + 2] = tri + 0;
            tri++;
            i += 3;

            triangles[i] = tri + 1;
            triangles[i + 1] = tri + 2;
            triangles[i + 2] = tri + 0;
            tri++;
            i += 3;
        }

        #endregion

        mesh.vertices = vertices;
        mesh.normals = normales;
        mesh.uv = uvs;
        mesh.triangles = triangles;

        // Bounds are recomputed after the vertices change so culling uses the new extent.
        mesh.RecalculateBounds();
        mesh.Optimize();

        MeshRenderer renderer = gameObject.AddComponent<MeshRenderer>();
        renderer.material = mat   ;
        
    }


    public void createCone(float rayonHaut,float openingAngle)
    {
        UnityEngine.Debug.LogWarning(" ====> CREATION DU CONE TRONQUE" + rayonHaut + " angle : " + openingAngle);
        float length = 80;

        // The far radius widens the near one by length * tan(half angle); for 15 degrees that is
        // 80 * 0.1317 + 0.1, about 10.63.
        float radius = length * Mathf.Tan (openingAngle * Mathf.Deg2Rad/ 2) + rayonHaut   ;
        Mesh mesh = new Mesh();
        // With 8 vertices per ring and one cone this gives 16 vertices and 2 * 8 * 3 = 48 indices,
        // that is 8 quads of two triangles each.
        int totalVertices = (numVertices + numVertices) * nbCone;
        UnityEngine.Debug.Log(" nbCone : "+ nbCone+ "  nbvErtices : "+totalVertices);
        // cone troncaté 
        vertices = new Vector3[totalVertices];
        uvs = new Vector2[totalVertices];
        Color[] colors = new Color[totalVertices];
        tris = new int[2 * numVertices * 3*nbCone];
        Angle = openingAngle;

        // Per-cone shrink steps for nested cones; both radii are reduced after each cone is built.
        float deltaRayon = (rayonHaut-0.1f) / nbCone;
        float deltaRadius = (radius-0.1f) / nbCone;

        float u = 0.0f;
        float v = 0.0f;
        int nbp = 0;
        for (int j = 0; j < nbCone; j++)
        {
            


            // Cone j uses vertices from 2 * j * numVertices: the near ring at z = 0 first, then
            // the far ring at z = length.
            for (int i = 0; i < numVertices; i++)
            {

                // Points are evenly spaced around the circle, 45 degrees apart for 8 points; UVs
                // place them on a circle in the unit square.
                float angle = Mathf.PI * 2.0f * i / numVertices;
                float sin = Mathf.Sin(angle);
                float cos = Mathf.Cos(angle);
                u = cos * 0.5f + 0.5f;
                v = sin * 0.5f + 0.5f;
               
                uvs[2 * j * numVertices + i] = new Vector2(u, v);
                nbp += 1;
                vertices[2*j *numVertices + i] = new Vector3(rayonHaut * cos, rayonHaut * sin , 0);

                colors[2 * j * numVertices + i] = new Color(1, 1, 1, 1);
            }

            for (int i = 0; i < numVertices; i++)
            {

                float angle = Mathf.PI * 2.0f * i / numVertices;
                float sin = Mathf.Sin(angle );
                float cos = Mathf.Cos(angle );
                u = cos * 0.5f + 0.5f;
                v = sin * 0.5f + 0.5f;
                nbp += 1;

                uvs[numVertices + 2*j * numVertices + i] = new Vector2(u, v);

                vertices[numVertices + 2*j * numVertices + i] = new Vector3(radius *cos, radius * sin ,  length );
                colors[numVertices + 2*j * numVertices + i] = new Color(1, 1, 1, 1);

            }

       

            radius -= deltaRadius;
            rayonHaut -= deltaRayon;
        }

        int idx = 0;
        int cnt = 0;
        for  (int jj = 0; jj < nbCone; jj++)
        {
            // Each quad joins ring points idx and idx+1 across both rings; for jj 0 and 8 points
            // the first is (0, 1, 8) and (1, 9, 8).
            for (int i = 0; i < numVertices - 1; i++)
            {
                tris[cnt] = jj * numVertices + idx;
                cnt++;
                tris[cnt] = jj * numVertices + idx + 1;
                cnt++;
                tris[cnt] = jj * numVertices + numVertices + idx;
                cnt++;
                tris[cnt] = jj * numVertices + idx + 1;
                cnt++;
                tris[cnt] = jj * numVertices + numVertices + idx + 1;
                cnt++;
                tris[cnt] = jj * numVertices + numVertices + idx;
                cnt++;
                idx++;
            }

            // Closing quad between the last and first ring points; for jj 0 it is (7, 0, 15) and
            // (0, 8, 15).
            tris[cnt] = jj * numVertices + (jj + 1) * numVertices - 1;
            cnt++;
            tris[cnt] = jj * numVertices + jj * numVertices;
            cnt++;
            tris[cnt] = jj * numVertices + (jj + 2) * numVertices - 1;
            cnt++;
            tris[cnt] = jj * numVertices + jj * numVertices;
            cnt++;
            tris[cnt] = jj * numVertices + (jj + 1) * numVertices;
            cnt++;
            tris[cnt] = jj * numVertices + (jj + 2) * numVertices - 1;
            idx++;
            cnt++;

        }

    
       
        mesh.vertices = vertices;
        mesh.colors = colors;
        mesh.uv = uvs;
        mesh.triangles = tris;
      MeshFilter filter = gameObject.AddComponent<MeshFilter>();
        filter.mesh = mesh;
        MeshRenderer renderer = gameObject.AddComponent<MeshRenderer>();
        renderer.material = mat;
    }


    // Update is called once per frame
    void Update()
    {
    }

}
