/*
 * Sets and stores a quality level chosen from UI buttons. Each level is saved under the "hz"
 * preference, and post-processing on the main camera is enabled only at level 5. The camera tagged
 * main must carry a PostProcessingBehaviour, or each Apply method throws.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.PostProcessing;
public class QualityMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // An unset key reads as 0, so only a first run applies level 4. A stored level is not
        // reapplied here.
        if (PlayerPrefs.GetInt("hz") == 0) { ApplyQualityLevel4(); }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ApplyQualityLevel1()
    {
        // The true argument also applies the expensive changes, such as anti-aliasing, at once.
        QualitySettings.SetQualityLevel(1, true);
        PlayerPrefs.SetInt("hz", 1);
        Camera.main.gameObject.GetComponent<PostProcessingBehaviour>().enabled = false;
    }
    public void ApplyQualityLevel2()
    {
        QualitySettings.SetQualityLevel(2, true);
        PlayerPrefs.SetInt("hz", 2);
        Camera.main.gameObject.GetComponent<PostProcessingBehaviour>().enabled = false;
    }
    public void ApplyQualityLevel3()
    {
        QualitySettings.SetQualityLevel(3, true);
        PlayerPrefs.SetInt("hz", 3);
        Camera.main.gameObject.GetComponent<PostProcessingBehaviour>().enabled = false;
    }
    public void ApplyQualityLevel4()
    {
        QualitySettings.SetQualityLevel(4, true);
        PlayerPrefs.SetInt("hz", 4);
        Camera.main.gameObject.GetComponent<PostProcessingBehaviour>().enabled = false;
    }
    public void ApplyQualityLevel5()
    {
        QualitySettings.SetQualityLevel(5, true);
        PlayerPrefs.SetInt("hz", 5);
        Camera.main.gameObject.GetComponent<PostProcessingBehaviour>().enabled = true;
    }

}
