using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class pressgo : MonoBehaviour
{
    public RawImage FadeImage;
    // Start is called before the first frame update
    void Start()
    {
        // Scene "kt" loads after six seconds unless a click gets there first. The fade finishes at
        // 3.5 s.
        Invoke("gotoktingltry", 6f);
        FadeImage.CrossFadeAlpha(0f, 3.5f, true);
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            SceneManager.LoadScene("kt");

        }
    }
    public void gotoktingltry()
    {
        SceneManager.LoadScene("kt");
    }
}
