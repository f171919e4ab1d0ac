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
        // The cap is raised to 100, and the motion amount below divides by that same 100.
        m_Rigidbody.maxAngularVelocity = 100f;
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
        {
            // Up adds negative torque about local x and Down adds positive torque. Up wins if both
            // keys are held.
            m_Rigidbody.AddRelativeTorque(new Vector3(-1f * acceleration, 0f, 0f), ForceMode.Acceleration);
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3(1f * acceleration, 0f, 0f), ForceMode.Acceleration);
        }

        // Fake motion vectors on the wheels -- in a real project you'd want to calculate
        // that in a vertex shader based on the wheel radius and rigidbody velocity here.
        float motionAmount = (-m_Rigidbody.angularVelocity.x) / 100f;

        // An angular velocity x of -50 gives 0.5, which is clamped to 0.25.
        if (motionVectorRenderer)
        {
            // Clamping because there's much more velocity information available when using
            // Time.deltaTime for animation vs. FixedUpdate().
            motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(motionAmount, -0.25f, 0.25f));
        }
    }
}
