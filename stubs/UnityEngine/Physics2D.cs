// Stand-in for Unity: Rigidbody2D, the 2D colliders and Collision2D. No physics engine: bodies move by their
// velocity and overlapping colliders send enter messages (see SceneRunner.Step).
using System;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force = 0,
        Impulse = 1,
    }

    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public float angularDrag { get; set; } = 0.05f;

        // Linear damping: each step velocity is multiplied by 1 / (1 + step * drag).
        public float drag { get; set; }

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            float scale = mode == ForceMode2D.Impulse ? 1f : SceneRunner.FixedDeltaTime;
            velocity += force * scale;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }

        // The Rigidbody2D on this object or on the nearest ancestor that has one.
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();

        // The collider's outline in the world: a circle (radius > 0) or an axis-aligned box.
        internal virtual Shape GetShape() => default;

        internal struct Shape
        {
            public Vector2 Center;
            public float Radius;
            public Vector2 HalfSize;

            public bool Overlaps(Shape other)
            {
                if (Radius > 0f && other.Radius > 0f)
                {
                    float reach = Radius + other.Radius;
                    return (Center - other.Center).sqrMagnitude <= reach * reach;
                }
                if (Radius > 0f || other.Radius > 0f)
                {
                    Shape circle = Radius > 0f ? this : other;
                    Shape box = Radius > 0f ? other : this;
                    Vector2 d = circle.Center - box.Center;
                    var nearest = new Vector2(Mathf.Clamp(d.x, -box.HalfSize.x, box.HalfSize.x), Mathf.Clamp(d.y, -box.HalfSize.y, box.HalfSize.y));
                    return (d - nearest).sqrMagnitude <= circle.Radius * circle.Radius;
                }
                return Math.Abs(Center.x - other.Center.x) <= HalfSize.x + other.HalfSize.x
                    && Math.Abs(Center.y - other.Center.y) <= HalfSize.y + other.HalfSize.y;
            }
        }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal override Shape GetShape()
        {
            Vector3 scale = transform.lossyScale;
            float r = Math.Abs(radius) * Math.Max(Math.Abs(scale.x), Math.Abs(scale.y));
            return new Shape { Center = transform.position, Radius = Math.Max(r, 1e-6f) };
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        internal override Shape GetShape()
        {
            Vector3 scale = transform.lossyScale;
            var half = new Vector2(Math.Abs(size.x * scale.x) / 2f, Math.Abs(size.y * scale.y) / 2f);
            return new Shape { Center = transform.position, HalfSize = half };
        }
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other)
        {
            collider = other;
            Rigidbody2D body = other.attachedRigidbody;
            gameObject = body is not null ? body.gameObject : other.gameObject;
        }

        // The other side's attached rigidbody's object, else the other collider's object.
        public GameObject gameObject { get; }

        // The other collider.
        public Collider2D collider { get; }
    }
}
