// Stand-in for the Unity engine (not Unity): rigid bodies that turn forces into velocity and
// motion, with no gravity and no collisions; contacts come from the host through SendMessage.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Forces gathered since the last fixed step become velocity once and are then cleared. Drag
    /// 0.5 scales velocity by 1 - 0.5 × 0.02 = 0.99 a step.
    /// </summary>
    public enum ForceMode { Force, Acceleration }

    public class Collider : Component { }
    public class SphereCollider : Collider { }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float drag, mass = 1, maxAngularVelocity = 7;
        public bool isKinematic;
        Vector3 force, torque;

        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force) => force = force + (mode == ForceMode.Force ? f / mass : f);

        public void AddRelativeTorque(Vector3 t, ForceMode mode = ForceMode.Force) =>
            torque = torque + transform.rotation * (mode == ForceMode.Force ? t / mass : t);

        internal void Step(float dt)
        {
            if (!isKinematic)
            {
                velocity = (velocity + force * dt) * Math.Max(0, 1 - drag * dt);
                transform.position = transform.position + velocity * dt;
                angularVelocity = angularVelocity + torque * dt;
                var spin = (float)Math.Sqrt(angularVelocity.x * angularVelocity.x + angularVelocity.y * angularVelocity.y + angularVelocity.z * angularVelocity.z);
                if (spin > maxAngularVelocity) angularVelocity = angularVelocity * (maxAngularVelocity / spin);
                transform.rotation = Quaternion.Euler(angularVelocity * dt * Mathf.Rad2Deg) * transform.rotation;
            }
            force = torque = new Vector3(0, 0, 0);
        }
    }
}
