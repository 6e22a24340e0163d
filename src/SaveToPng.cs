using System;
using System.IO;
using UnityEngine;

public class SaveToPng : MonoBehaviour
{
    public RenderTexture inputTex;

    public void save()
    {
        SaveRenderToPng(inputTex, "test", "png");
    }

    /// <summary>
    /// Copies a RenderTexture into a new Texture2D and writes it as PNG under c:/folderName,
    /// creating the folder if needed. It returns the texture. save() passes "test" and "png", so
    /// files land as c:/test/png followed by the time digits and ".png".
    /// </summary>
    public static Texture2D SaveRenderToPng(RenderTexture renderT, string folderName, string name)
    {
        int width = renderT.width;
        int height = renderT.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.ARGB32, false);
        // ReadPixels reads from the active render texture, so this must be set before the copy. It
        // is left set afterwards.
        RenderTexture.active = renderT;
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();
        byte[] bytes = tex.EncodeToPNG();
        string path = "c:/" + folderName;
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        FileStream file = File.Open(path + "/" + name + GetTimeName() + ".png", FileMode.Create);
        BinaryWriter writer = new BinaryWriter(file);
        writer.Write(bytes);
        file.Close();
        return tex;
    }

    public static string GetTimeName()
    {
        // Joins the parts of the current local time down to milliseconds, each without padding, so
        // the file name changes with every save time.
        return DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString();
    }
}
