/*
 * Spins this object's Rigidbody about its local x axis while an arrow key is held. Each frame it
 * turns the spin rate into a clamped amount and sends it to an optional renderer's material.
 */
using UnityEngine;

public class ExampleWheelController : MonoBehaviour
{
    public float acceleration;
    public Renderer motionVectorRenderer;

    Rigidbody m_Rigidbody;

    static class Uniforms
    {
        internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
    }

    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        // Update divides the x spin by this same 100, so a wheel at the cap maps to ±1 before the
        // ±0.25 clamp.
        m_Rigidbody.maxAngularVelocity = 100f;
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
            m_Rigidbody.AddRelativeTorque(Vector3.left * acceleration, ForceMode.Acceleration);
        else if (Input.GetKey(KeyCode.DownArrow))
            m_Rigidbody.AddRelativeTorque(Vector3.right * acceleration, ForceMode.Acceleration);

        // Example: an x spin of -20 rad/s gives 0.2, while -40 gives 0.4, which the clamp cuts to
        // 0.25.
        float motion = -m_Rigidbody.angularVelocity.x / 100f;

        if (motionVectorRenderer)
            motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(motion, -0.25f, 0.25f));
    }
}
