// A plain stand-in for the Unity engine, written from the scripts' calls: 2D bodies, boxes, contacts and rays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public float gravityScale = 1f;

        internal Vector2? target;

        public Vector2 position
        {
            get { return this.transform.position; }
        }

        // Taken at the next physics step, as in Unity.
        public void MovePosition(Vector2 position)
        {
            this.target = position;
        }

        // Mass is 1.
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            this.velocity = this.velocity + force;
        }
    }

    public struct Bounds
    {
        public Vector3 min;

        public Vector3 max;
    }

    public abstract class Collider2D : Component
    {
        public bool isTrigger;

        public abstract Bounds bounds { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        public override Bounds bounds
        {
            get
            {
                Vector3 p = this.transform.position;
                return new Bounds { min = new Vector3(p.x - this.size.x / 2f, p.y - this.size.y / 2f, p.z), max = new Vector3(p.x + this.size.x / 2f, p.y + this.size.y / 2f, p.z) };
            }
        }
    }

    public class BoxCollider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Collision2D
    {
        public GameObject gameObject;

        public Collider2D collider;

        public ContactPoint2D[] contacts;
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    public struct RaycastHit2D
    {
        /// <summary>
        /// Only the collider is filled in. Unity's hit also gives point, normal and distance.
        /// </summary>
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider is not null;
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);

        public static float defaultContactOffset = 0.01f;

        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        private static BoxCollider2D[] Boxes()
        {
            return Object.FindObjectsOfType<BoxCollider2D>();
        }

        // How far apart two boxes are on x and on y; negative where they overlap.
        private static Vector2 Gap(Bounds a, Bounds b, Vector3 shiftA = new Vector3())
        {
            return new Vector2(Math.Max(a.min.x + shiftA.x, b.min.x) - Math.Min(a.max.x + shiftA.x, b.max.x), Math.Max(a.min.y + shiftA.y, b.min.y) - Math.Min(a.max.y + shiftA.y, b.max.y));
        }

        // One physics step: bodies fall and move, solid boxes are pushed out of static ones, and touching
        // boxes get the contact messages.
        public static void Simulate(float step)
        {
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                BoxCollider2D box = body.GetComponent<BoxCollider2D>();
                Vector3 before = body.transform.position;
                body.velocity = body.velocity + gravity * body.gravityScale * step;
                body.transform.position = body.target ?? body.position + body.velocity * step;
                body.target = null;
                // Only boxes without a body push a body out, so two bodies pass through each other
                // in this stub. In Unity, dynamic bodies collide.
                foreach (BoxCollider2D wall in Boxes().Where(b => box && !box.isTrigger && !b.isTrigger && !b.GetComponent<Rigidbody2D>()))
                {
                    Vector2 gap = Gap(box.bounds, wall.bounds);
                    if (gap.x >= 0f || gap.y >= 0f)
                    {
                        continue;
                    }
                    // Out the way the box came in, to defaultContactOffset apart.
                    Vector3 away = before + -wall.transform.position;
                    Vector2 was = Gap(box.bounds, wall.bounds, before + -body.transform.position);
                    if (was.x > was.y)
                    {
                        body.transform.Translate(new Vector3(Math.Sign(away.x) * (defaultContactOffset - gap.x), 0f, 0f));
                        body.velocity.x = 0f;
                    }
                    else
                    {
                        body.transform.Translate(new Vector3(0f, Math.Sign(away.y) * (defaultContactOffset - gap.y), 0f));
                        body.velocity.y = 0f;
                    }
                }
            }
            BoxCollider2D[] boxes = Boxes();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Length; i++)
            {
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    Vector2 gap = Gap(boxes[i].bounds, boxes[j].bounds);
                    if (gap.x < 2f * defaultContactOffset && gap.y < 2f * defaultContactOffset && (boxes[i].GetComponent<Rigidbody2D>() || boxes[j].GetComponent<Rigidbody2D>()))
                    {
                        now.Add((boxes[i], boxes[j]));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in now)
            {
                bool trigger = a.isTrigger || b.isTrigger;
                // Triggers get only OnTriggerEnter2D in this stub. Unity also sends
                // OnTriggerStay2D on each step and OnTriggerExit2D when the overlap ends.
                if (trigger && !touching.Contains((a, b)))
                {
                    a.gameObject.SendMessage("OnTriggerEnter2D", b);
                    b.gameObject.SendMessage("OnTriggerEnter2D", a);
                }
                else if (!trigger)
                {
                    string message = touching.Contains((a, b)) ? "OnCollisionStay2D" : "OnCollisionEnter2D";
                    a.gameObject.SendMessage(message, Contact(a, b));
                    b.gameObject.SendMessage(message, Contact(b, a));
                }
            }
            foreach ((Collider2D a, Collider2D b) in touching.Where(p => !now.Contains(p) && !p.Item1.isTrigger && !p.Item2.isTrigger))
            {
                a.gameObject.SendMessage("OnCollisionExit2D", Contact(a, b));
                b.gameObject.SendMessage("OnCollisionExit2D", Contact(b, a));
            }
            touching = now;
        }

        // What self is told of other: its contact point lies on other's side that faces self.
        private static Collision2D Contact(Collider2D self, Collider2D other)
        {
            Bounds a = self.bounds;
            Bounds b = other.bounds;
            Vector2 gap = Gap(a, b);
            Vector2 middle = new Vector2((Math.Max(a.min.x, b.min.x) + Math.Min(a.max.x, b.max.x)) / 2f, (Math.Max(a.min.y, b.min.y) + Math.Min(a.max.y, b.max.y)) / 2f);
            if (gap.y >= gap.x)
            {
                middle.y = a.min.y + a.max.y > b.min.y + b.max.y ? b.max.y : b.min.y;
            }
            else
            {
                middle.x = a.min.x + a.max.x > b.min.x + b.max.x ? b.max.x : b.min.x;
            }
            return new Collision2D { gameObject = other.gameObject, collider = other, contacts = new[] { new ContactPoint2D { point = middle } } };
        }

        // The nearest box on a layer in layerMask that the ray meets within distance; a ray that starts
        // inside a box meets it at 0.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask = -1)
        {
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            RaycastHit2D nearest = new RaycastHit2D();
            foreach (BoxCollider2D box in Boxes().Where(b => (layerMask & (1 << b.gameObject.layer)) != 0))
            {
                Bounds bounds = box.bounds;
                float enter = 0f;
                float exit = distance;
                foreach ((float o, float d, float min, float max) in new[] { (origin.x, direction.x / length, bounds.min.x, bounds.max.x), (origin.y, direction.y / length, bounds.min.y, bounds.max.y) })
                {
                    if (d == 0f)
                    {
                        exit = o < min || o > max ? -1f : exit;
                        continue;
                    }
                    float t1 = (min - o) / d;
                    float t2 = (max - o) / d;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter <= exit)
                {
                    nearest.collider = box;
                    distance = enter;
                }
            }
            return nearest;
        }
    }
}
