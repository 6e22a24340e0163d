/*
 * Shows a splash screen. A camera script draws a white star polygon in screen space after each
 * render, animates its vertex count, skip and draw mode on a physics-step timer, labels the
 * bottom-right corner, and loads scene "kt" while the mouse is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class songbbgltry1 : MonoBehaviour
{
    [Range(0.0f, 30.0f)]
    public int polysbsphere1;
    public int chayi;
    public float Circle_r_xt = 0.4f;

    public float Circle_r_yt = 0.4f;

    static Material lineMaterial;
    public int LoopTimer;
    public int LoopIncrement;
    public int LoopReset;
    public int bianhua;
    public int bianhuak;
    public int min;
    public int max;
    public int lorq;
    public int chayic;
    /// <summary>
    /// One material is shared by all instances, built once from a built-in colour shader.
    /// HideAndDontSave keeps it out of the hierarchy and out of saved scenes.
    /// </summary>
    static void CreateLineMaterial()
    {
        if (!lineMaterial)
        {
            lineMaterial = new Material(Shader.Find("Hidden/Internal-Colored"));
            lineMaterial.hideFlags = HideFlags.HideAndDontSave;
        }
    }
    void FixedUpdate()
    {
        if (Input.GetMouseButton(0))
        {
            SceneManager.LoadScene("kt");
        }
        // The pattern advances only when LoopTimer lands exactly on 0. With LoopReset -10 and
        // LoopIncrement 1, it advances every 10 steps.
        if (LoopTimer == 0)
        {
            // At each peak the count turns back down, lorq toggles between quads and lines, and
            // the vertex skip chayi grows by 5 on every third peak, since chayic counts 0, 1, 2
            // and then resets.
            if (polysbsphere1 >= max)
            {
                bianhua = -bianhuak;
                if (chayic > 1)
                {
                    chayi += 5;
                    chayic = 0;
                }
                else { chayic += 1; }
                if (lorq == 0)
                {
                    lorq = 1;
                }
                else { lorq = 0; }
            }
            if (polysbsphere1 <= min)
            {
                bianhua = bianhuak;
            }
            polysbsphere1 += bianhua;
            LoopTimer = LoopReset;
        }
        LoopTimer += LoopIncrement;
    }
    void OnPostRender()
    {
        CreateLineMaterial();
        lineMaterial.SetPass(0);
        // LoadOrtho maps both screen axes to 0..1, so (0.5, 0.5) is the centre.
        GL.LoadOrtho();
        GL.LoadIdentity();

        if (lorq == 0)
        {
            GL.Begin(GL.QUADS);
        }
        else
        {
            GL.Begin(GL.LINES);
        }
        GL.Color(Color.white);


        Vector2 pointOfDraw = new Vector2(0.5f, 0.5f);
        float Circle_r_y = Circle_r_yt;
        // The x radius is scaled by height/width so the shape looks round: 0.4 on a 1920×1080
        // screen gives 0.225.
        float Circle_r_x = Circle_r_y * Screen.height / Screen.width;
        // n points on the ellipse each emit themselves and the point chayi steps ahead, forming
        // chords. In LINES mode each pair is one segment, and in QUADS mode two iterations make
        // one quad. With n of 0 nothing is drawn.
        for (int i = polysbsphere1, idiv = 0; idiv < i; idiv++)
        {

            GL.Vertex(new Vector2(pointOfDraw.x + Circle_r_x * Mathf.Cos(2 * Mathf.PI / i * idiv), pointOfDraw.y + Circle_r_y * Mathf.Sin(2 * Mathf.PI / i * idiv)));
            GL.Vertex(new Vector2(pointOfDraw.x + Circle_r_x * Mathf.Cos(2 * Mathf.PI / i * (idiv + chayi)), pointOfDraw.y + Circle_r_y * Mathf.Sin(2 * Mathf.PI / i * (idiv + chayi))));

        }
        GL.End();
    }

    private void OnGUI()
    {
        string str = "Made in C# by Galnorex   Press anywhere to continue...";

        var style = new GUIStyle();
        style.normal.background = null;
        style.normal.textColor = Color.white;

        style.fontSize = 24;

        Vector2 size = style.CalcSize(new GUIContent(str));

        // CalcSize measures the text in this style, so the label hugs the bottom-right corner at
        // any screen size.
        Rect rect = new Rect(Screen.width - size.x, Screen.height - size.y, size.x, size.y);

        GUI.Label(rect, str, style);
    }
}
