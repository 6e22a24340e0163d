using UnityEngine;

/// <summary>
/// The poison zone: moves forward along z by its speed every physics step, the speed rising by
/// speedmore up to speedbreak. dx2 is the zone's length along z.
/// </summary>
public class SpeedBooster : MonoBehaviour
{
    public float speed;
    public float speedmore;
    public float speedbreak;
    public float dx2;

    void FixedUpdate()
    {
        speed += speedmore;
        if (speed > speedbreak)
        {
            speed = speedbreak;
        }
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + speed);
        transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, dx2);
    }
}
