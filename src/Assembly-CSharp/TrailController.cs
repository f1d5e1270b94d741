/*
 * Draws a fading ribbon from a list of timed sections, each a left/right point pair, with the
 * newest at index 0. Sections age by GameManager's delta time and fade from startColor to endColor
 * over their lifetime; expired ones are dropped from the tail. CreateTrailMesh rewrites fixed-size
 * vertex, uv and color arrays and joins consecutive sections with quads. UpdateTrailTime only
 * recolors unless a section has expired. Start must run before any other method because it creates
 * the mesh, the material and the arrays.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrailController : MonoBehaviour
{
    /// <summary>
    /// time counts down from alltime. The ratio (alltime - time) / alltime rises from 0 to 1 and
    /// drives the fade color.
    /// </summary>
    class TrailSection{
        public Vector3 pointLeft;
        public Vector3 pointRight;
        public float alltime;
        public float time;

        public TrailSection(float time, Vector3 pLeft, Vector3 pRight) {
            this.alltime = this.time = time;
            this.pointLeft = pLeft;
            this.pointRight = pRight;
        }
    }
    List<TrailSection> sections = new List<TrailSection>();
    public Color startColor = new Color(1, 1, 1, 0.75f);
    public Color endColor = new Color(1, 1, 1, 0f);

    /// <summary>
    /// Cached constants used as the UV corners and for zeroing slots.
    /// </summary>
    Vector2 v2right = Vector2.right;
    Vector2 v2up = Vector2.up;
    Vector2 v2up_right = Vector2.right + Vector2.up;
    Vector2 v2zero = Vector2.zero;
    Vector3 v3zero = Vector3.zero;

    
    
    //Fields
    Color[] colors;
    TrailSection currentSection;
    Material material;
    Mesh mesh;
    int[] triangles;
    Vector2[] uv;
    Vector3[] vertices;
    
    
    
    //Methods
    public void AddTrailSection(Vector3 Point,Vector3 Point1, float time)
    {
        // Inserting at the front keeps the newest section at index 0 and the oldest at the tail.
        // The mesh is unchanged until UpdateTrail runs.
        var sec = new TrailSection(time, Point, Point1);
        sections.Insert(0, sec);
    }

    /// <summary>
    /// Moves every current section's slots to zero with endColor, clears the triangles and then
    /// empties the list. Slot layout matches CreateTrailMesh.
    /// </summary>
    public void ClearTrail()
    {
        for (var i = 0; i < sections.Count; i++)
        {
            currentSection = sections[i];
            if(i==0){
                vertices[i * 4] = v3zero;
                vertices[(i * 4) + 1] = v3zero;
                uv[i*4] = v2zero;
                uv[(i * 4) + 1] = v2up;
                colors[i * 4] = endColor;
                colors[(i * 4) + 1] = endColor;
            }
            else if (i == sections.Count - 1)
            {
                vertices[(i * 4) - 2] = v3zero;
                vertices[(i * 4) + 1 - 2] = v3zero;
                uv[(i * 4) - 2] = v2right;
                uv[(i * 4) + 1 - 2] = v2up_right;
                colors[(i * 4) - 2] = endColor;
                colors[(i * 4) + 1 - 2] = endColor;
            }
            else{
                vertices[(i * 4) - 2] = v3zero;
                vertices[(i * 4) + 1 - 2] = v3zero;
                vertices[(i * 4) + 2 - 2] = v3zero;
                vertices[(i * 4) + 3 - 2] = v3zero;
                uv[(i * 4) - 2] = v2zero;
                uv[(i * 4) + 1 - 2] = v2up;
                uv[(i * 4) + 2 - 2] = v2right;
                uv[(i * 4) + 3 - 2] = v2up_right;
                colors[(i * 4) - 2] = endColor;
                colors[(i * 4) + 1 - 2] = endColor;
                colors[(i * 4) + 2 - 2] = endColor;
                colors[(i * 4) + 3 - 2] = endColor;
            }
        }

        mesh.vertices = vertices;
        mesh.colors = colors;
        mesh.uv = uv;
        mesh.triangles = null;
        mesh.RecalculateNormals();
        sections.Clear();
    }

    /// <summary>
    /// Vertex layout: section 0 uses slots 0-1, a middle section i uses 4i-2 to 4i+1, and the last
    /// uses 4i-2 and 4i-1, so quad k owns vertices 4k to 4k+3. With 560 slots, at most 141 sections
    /// fit.
    /// </summary>
    private void CreateTrailMesh( bool updateTime )
    {
        // Expired sections are removed only from the tail, stopping at the first live one. Their
        // slots are zeroed so old geometry does not linger.
        while (sections.Count > 0)
        {
            if (sections[sections.Count - 1].time > 0)
                break;
            sections.RemoveAt(sections.Count - 1);
            var Index = sections.Count;
            if (sections.Count == 0)
            {
                vertices[0] = v3zero;
                vertices[1] = v3zero;
                uv[0] = v2zero;
                uv[1] = v2up;
                colors[0] = endColor;
                colors[1] = endColor;
            }
            else
            {
                vertices[(Index * 4) - 2] = v3zero;
                vertices[(Index * 4) + 1 - 2] = v3zero;
                vertices[(Index * 4) + 2 - 2] = v3zero;
                vertices[(Index * 4) + 3 - 2] = v3zero;
                uv[(Index * 4) - 2] = v2zero;
                uv[(Index * 4) + 1 - 2] = v2up;
                uv[(Index * 4) + 2 - 2] = v2right;
                uv[(Index * 4) + 3 - 2] = v2up_right;
                colors[(Index * 4) - 2] = endColor;
                colors[(Index * 4) + 1 - 2] = endColor;
                colors[(Index * 4) + 2 - 2] = endColor;
                colors[(Index * 4) + 3 - 2] = endColor;
            }
        }
        // At least two sections are needed to form a quad. n sections give n-1 quads of two
        // triangles, so n = 3 gives 12 indices.
        if (sections.Count >= 2)
        {
            triangles = new int[(sections.Count - 1) * 2 * 3];
            for (var i = 0; i < sections.Count; i++)
            {
                currentSection = sections[i];
                if (updateTime)
                {
                    // Aging is skipped when the caller, UpdateTrailTime, has already aged the
                    // sections this frame.
                    currentSection.time -= GameManager.GetDeltaTime();
                }
                // For example, alltime 8 and time 2 give t = 0.75, three quarters of the way to
                // endColor.
                var color = Color.Lerp(startColor, endColor, (currentSection.alltime - currentSection.time) / currentSection.alltime);
                if (i == 0)
                {
                    vertices[i * 4] = currentSection.pointLeft;
                    vertices[(i * 4) + 1] = currentSection.pointRight;
                    uv[i * 4] = v2zero;
                    uv[(i * 4) + 1] = v2up;
                    colors[i * 4] = color;
                    colors[(i * 4) + 1] = color;
                }
                else if (i == sections.Count - 1)
                {
                    vertices[(i * 4) - 2] = currentSection.pointLeft;
                    vertices[(i * 4) + 1 - 2] = currentSection.pointRight;
                    // UV u runs 0 to 1 across each quad and v runs 0 on the left point to 1 on the
                    // right, so every quad maps the whole texture.
                    uv[(i * 4) - 2] = v2right;
                    uv[(i * 4) + 1 - 2] = v2up_right;
                    colors[(i * 4) - 2] = color;
                    colors[(i * 4) + 1 - 2] = color;
                }
                else
                {
                    vertices[(i * 4) - 2] = currentSection.pointLeft;
                    vertices[(i * 4) + 1 - 2] = currentSection.pointRight;
                    vertices[(i * 4) + 2 - 2] = currentSection.pointLeft;
                    vertices[(i * 4) + 3 - 2] = currentSection.pointRight;
                    uv[(i * 4) - 2] = v2zero;
                    uv[(i * 4) + 1 - 2] = v2up;
                    uv[(i * 4) + 2 - 2] = v2right;
                    uv[(i * 4) + 3 - 2] = v2up_right;
                    colors[(i * 4) - 2] = color;
                    colors[(i * 4) + 1 - 2] = color;
                    colors[(i * 4) + 2 - 2] = color;
                    colors[(i * 4) + 3 - 2] = color;
                }
                if (i > 0)
                {
                    var TempIndex = i - 1;
                    // For quad k = 0 the triangles are (1, 2, 0) and (1, 3, 2): two triangles
                    // between one section's pair and the next.
                    triangles[TempIndex * 6] = TempIndex * 4 + 1;
                    triangles[TempIndex * 6 + 1] = TempIndex * 4 + 2;
                    triangles[TempIndex * 6 + 2] = TempIndex * 4;

                    triangles[TempIndex * 6 + 3] = TempIndex * 4 + 1;
                    triangles[TempIndex * 6 + 4] = TempIndex * 4 + 3;
                    triangles[TempIndex * 6 + 5] = TempIndex * 4 + 2;
                }
            }
            
            mesh.vertices = vertices;
            mesh.colors = colors;
            mesh.uv = uv;
            mesh.triangles = triangles;
            mesh.RecalculateNormals();
        }
        else
        {
            // With fewer than two sections the triangles are emptied, so nothing is drawn, but the
            // arrays are still pushed.
            mesh.triangles = new int[0];
            mesh.vertices = vertices;
            mesh.colors = colors;
            mesh.uv = uv;
        }
    }
    
    private void OnRenderObject()
    {
        // The pass is set before the null check. The mesh is drawn at this object's transform,
        // which for wheel trails is the origin, so the points appear at their recorded world
        // positions.
        material.SetPass(0);
        if (mesh != null)
        {
            Graphics.DrawMesh(mesh, this.transform.position, this.transform.rotation);
        }
    }
    
    private void Start()
    {
        // A MeshFilter is added here and its mesh is kept for every rebuild. Material comes from
        // Resources "Tank/trail".
        var meshFilter = gameObject.AddComponent<MeshFilter>();
        mesh = meshFilter.mesh;
        material = Resources.Load<Material>("Tank/trail");
        vertices = new Vector3[560];
        colors = new Color[560];
        uv = new Vector2[560];
        // The triangle array is replaced with a right-sized one on each rebuild, so this initial
        // size does not limit the mesh.
        triangles = new int[720];
    }

    public void UpdateTrail( bool updateTime = true )
    {
        CreateTrailMesh( updateTime );
    }

    /// <summary>
    /// Ages every section. Once any section expires, the flag stays set and later sections are not
    /// recolored. A full rebuild then runs without aging again and removes the tail. Without an
    /// expiry only the colors are pushed, and only when more than one section exists.
    /// </summary>
    public void UpdateTrailTime() {
        var hasTimeout = false;
        for (var i = 0; i < sections.Count; i++) {
            currentSection = sections[i];
            currentSection.time -= GameManager.GetDeltaTime();
            if (currentSection.time <= 0)
                hasTimeout = true;

            if (!hasTimeout) {
                var color = Color.Lerp(startColor, endColor, (currentSection.alltime - currentSection.time) / currentSection.alltime);
                if (i == 0) {
                    colors[i * 4] = color;
                    colors[(i * 4) + 1] = color;
                }
                else if (i == sections.Count - 1) {
                    colors[(i * 4) - 2] = color;
                    colors[(i * 4) + 1 - 2] = color;
                }
                else {
                    colors[(i * 4) - 2] = color;
                    colors[(i * 4) + 1 - 2] = color;
                    colors[(i * 4) + 2 - 2] = color;
                    colors[(i * 4) + 3 - 2] = color;
                }
            }
        }

        if (hasTimeout) {
            UpdateTrail(false);
        }
        else if (sections.Count > 1) {
            mesh.colors = colors;
        }

        mesh.RecalculateNormals();
    }
}
