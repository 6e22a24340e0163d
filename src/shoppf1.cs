using UnityEngine;

public class shoppf1 : MonoBehaviour
{
    public int isused;
    public Material[] PreviewMaterials;
    public GameObject PreviewRenderer;
    // Start is called before the first frame update
    void Start()
    {
        // Shows the item chosen in the shop. PreviewMaterials must cover every index that can be
        // saved under "used".
        isused = PlayerPrefs.GetInt("used");
        PreviewRenderer.GetComponent<MeshRenderer>().material = PreviewMaterials[isused];
    }

    // Update is called once per frame
    void Update()
    {

    }
}
