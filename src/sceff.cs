/*
 * Hides an object hidey units below its placed spot and moves it back toward that height in eased
 * substeps. After downtime it shakes around its saved spot while sinking ever faster. The timer
 * counts a fixed 0.025 per physics step, so the default downtime of 4 takes 160 steps.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class sceff : MonoBehaviour
{
    // Start is called before the first frame update
    public float shouldy;
    public float speed = 0.5f;
    public float hidey = -30f;
    public float ElapsedTime;
    public int jingdu = 2;
    public float downtime = 4f;
    public Vector3 startt;
    public float shakefudu;
    public Transform PlayerTransform;

    void Start()
    {
        // The place it rises to, saved before it is hidden; it shakes around this and sinks with it.
        startt = transform.position;
        shouldy = transform.position.y;
        {
            transform.position = new Vector3(transform.position.x, transform.position.y + hidey, transform.position.z);
        }
        // Start needs an object named "pl" in the scene, or reading its transform throws.
        PlayerTransform = GameObject.Find("pl").transform;
    }

    void FixedUpdate()
    {
        ElapsedTime = ElapsedTime + 0.025f;
        for (int i = 0; i < jingdu; i++)
        {
            if (hidey < 0)
            {
                if (transform.position.y < shouldy)
                {
                    // Each of the jingdu substeps adds speed/jingdu·0.5 plus a fifth of the
                    // remaining gap. Example: speed 0.5, jingdu 2 and a gap of 30 give 0.125 + 6 =
                    // 6.125 on the first substep.
                    transform.position = new Vector3(transform.position.x, transform.position.y + speed /jingdu*0.5f+(shouldy-transform.position.y)*0.2f, transform.position.z);
                }
            }

        }
        for (int i = 0; i < jingdu; i++)
        {
            if (hidey > 0)
            {
                if (transform.position.y > shouldy)
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y - speed /jingdu*0.5f-(transform.position.y-shouldy)*0.2f, transform.position.z);
                }
            }
        }
        if (ElapsedTime > downtime)
        {
            // Once past downtime, this overwrites the rise each step. The drop from startt grows
            // by 0.025 a step, and startt itself falls by another 0.03. The y jitter is a quarter
            // of the x and z jitter.
            transform.position = new Vector3(startt.x + Random.Range(-shakefudu, shakefudu), startt.y+Random.Range(-shakefudu,shakefudu)/4f - (ElapsedTime - downtime), startt.z + Random.Range(-shakefudu, shakefudu));
            startt=new Vector3(startt.x,startt.y-0.03f,startt.z);
        }


    }
}
