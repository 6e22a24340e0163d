using UnityEngine;
using UnityEngine.UI;
public class rencinkt : MonoBehaviour
{
    public Button ChangeViewButton;
    public Text ViewModeText;
    // Start is called before the first frame update
    void Start()
    {
        // A missing key reads as 0, so the view defaults to 3. changerc only toggles between 3 and
        // 1.
        if (PlayerPrefs.GetInt("rc")==0){
            PlayerPrefs.SetInt("rc",3);
        }
        ViewModeText.text="现在是第"+PlayerPrefs.GetInt("rc").ToString()+"人称";
    }

    // Update is called once per frame
    void Update()
    {
        ViewModeText.text="现在是第"+PlayerPrefs.GetInt("rc").ToString()+"人称";
    }
    public void changerc()
    {
        if (PlayerPrefs.GetInt("rc")==3){
            PlayerPrefs.SetInt("rc",1);
        }
        else
        {
            PlayerPrefs.SetInt("rc",3);
        }
    }
}
