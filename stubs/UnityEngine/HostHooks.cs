// Stand-in for the engine's physics, rendering, audio and particle passes of the player loop: the
// hooks of Host (Host.cs) that drive the plain 2-D physics, visibility, audio and particles.
namespace UnityEngine {
    public static partial class Host {
        static partial void PhysicsStep(float dt) => Physics2D.Step(dt);

        static partial void FrameEnd() {
            Renderer.UpdateVisibility();
            AudioSource.Advance(Time.deltaTime);
            ParticleSystem.Update();
        }

        static partial void Cleared() {
            Physics2D.Clear();
            Renderer.Clear();
            AudioSource.Clear();
            ParticleSystem.Clear();
        }
    }
}
