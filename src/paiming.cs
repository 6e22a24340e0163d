using UnityEngine;

/// <summary>
/// The player's place in the race: 1 plus the rivals ahead of the player on z.
/// </summary>
public class paiming : MonoBehaviour
{
    public int pm = 1;
    public Transform[] Rivals;

    // Update is called once per frame
    void Update()
    {
        pm = 1;
        for (int i = 0; i < Rivals.Length; i++)
        {
            if (Rivals[i].position.z > transform.position.z)
            {
                pm += 1;
            }
        }
    }
}
