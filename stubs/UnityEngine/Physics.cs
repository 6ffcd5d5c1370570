// Plain stand-in for Unity's camera and physics, not Unity itself: the screen is laid out in pixels,
// a camera ray goes from the mouse's pixel along +z, and colliders are boxes.
namespace UnityEngine {
    public class Camera : Behaviour {
        public RenderTexture targetTexture;

        /// <summary>
        /// The enabled camera on an active object tagged MainCamera.
        /// </summary>
        public static Camera main {
            get {
                foreach (GameObject o in EngineLoop.objects) {
                    Camera camera = o.GetComponent<Camera>();
                    if (o.tag == "MainCamera" && o.activeInHierarchy && camera != null && camera.enabled) {
                        return camera;
                    }
                }
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 position) {
            return new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
        }
    }

    public abstract class Collider : Component {
        public bool enabled = true;

        public abstract Bounds bounds { get; }
    }

    public class BoxCollider : Collider {
        public Vector3 size;

        public override Bounds bounds { get { return new Bounds(transform.position, size); } }
    }

    public static class Physics {
        /// <summary>
        /// Finds the nearest enabled collider on an active object whose box the ray passes through;
        /// hit.point is where the ray enters it.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
            hit = new RaycastHit();
            float nearest = maxDistance;
            foreach (GameObject o in EngineLoop.objects) {
                Collider collider = o.GetComponent<Collider>();
                if (collider == null || !collider.enabled || !o.activeInHierarchy) {
                    continue;
                }
                Bounds box = collider.bounds;
                float enter = 0;
                float exit = nearest;
                for (int i = 0; i < 3 && enter <= exit; i++) {
                    float origin = ray.origin[i];
                    float direction = ray.direction[i];
                    if (direction == 0) {
                        if (origin < box.min[i] || origin > box.max[i]) {
                            enter = float.PositiveInfinity;
                        }
                    } else {
                        float t1 = (box.min[i] - origin) / direction;
                        float t2 = (box.max[i] - origin) / direction;
                        enter = System.Math.Max(enter, System.Math.Min(t1, t2));
                        exit = System.Math.Min(exit, System.Math.Max(t1, t2));
                    }
                }
                if (enter <= exit && enter < nearest) {
                    nearest = enter;
                    hit.collider = collider;
                    hit.point = ray.origin + ray.direction * enter;
                }
            }
            return hit.collider != null;
        }
    }
}
