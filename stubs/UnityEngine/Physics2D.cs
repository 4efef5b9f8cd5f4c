// Stands in for the Unity engine: 2D physics with boxes only, gravity, landing on solid tops and trigger messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
    }

    public static class Physics2D
    {
        internal static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>Whether the segment from start to end meets a box whose object's layer is in layerMask.</summary>
        public static bool Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            foreach (var box in Boxes())
            {
                if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
                Vector2 c = box.transform.position;
                float enter = 0f, leave = 1f;
                if (Slab(start.x, end.x, c.x, box.size.x / 2, ref enter, ref leave)
                    && Slab(start.y, end.y, c.y, box.size.y / 2, ref enter, ref leave)) return true;
            }
            return false;
        }

        static bool Slab(float from, float to, float center, float half, ref float enter, ref float leave)
        {
            float d = to - from, lo = center - half, hi = center + half;
            if (d == 0f) return from >= lo && from <= hi;
            float t1 = (lo - from) / d, t2 = (hi - from) / d;
            enter = Math.Max(enter, Math.Min(t1, t2));
            leave = Math.Min(leave, Math.Max(t1, t2));
            return enter <= leave;
        }

        static List<BoxCollider2D> Boxes()
        {
            var boxes = new List<BoxCollider2D>();
            foreach (var o in Engine.objects)
                if (o.activeInHierarchy)
                    foreach (var c in o.components)
                        if (c is BoxCollider2D box && box.enabled) boxes.Add(box);
            return boxes;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return Math.Abs(p.x - q.x) < (a.size.x + b.size.x) / 2 && Math.Abs(p.y - q.y) < (a.size.y + b.size.y) / 2;
        }

        /// <summary>One fixed step: bodies fall and move, land on solid tops, and new trigger overlaps send OnTriggerEnter2D.</summary>
        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            var boxes = Boxes();
            foreach (var o in Engine.objects.ToArray())
            {
                var body = o.GetComponent<Rigidbody2D>();
                if (body == null || !o.activeInHierarchy) continue;
                body.velocity.y -= 9.81f * body.gravityScale * dt;
                var from = o.transform.position;
                var to = new Vector3(from.x + body.velocity.x * dt, from.y + body.velocity.y * dt, from.z);
                var own = o.GetComponent<BoxCollider2D>();
                // Bodies only land on the tops of solid boxes while falling. They pass through
                // solids from the sides and from below, unlike Unity, which blocks them.
                if (own != null && !own.isTrigger && body.velocity.y < 0)
                    foreach (var solid in boxes)
                    {
                        if (solid.gameObject == o || solid.isTrigger) continue;
                        Vector3 s = solid.transform.position;
                        float top = s.y + solid.size.y / 2, half = own.size.y / 2;
                        if (Math.Abs(to.x - s.x) < (own.size.x + solid.size.x) / 2 && from.y - half >= top - 0.001f && to.y - half < top)
                        {
                            to.y = top + half;
                            body.velocity.y = 0;
                        }
                    }
                o.transform.position = to;
            }
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            var entered = new List<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !Overlap(a, b)) continue;
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) entered.Add((a, b));
                }
            touching = now;
            foreach (var (a, b) in entered)
            {
                // Only OnTriggerEnter2D is sent. Unlike Unity, this stub sends no OnTriggerExit2D,
                // OnTriggerStay2D or collision messages.
                foreach (var script in Engine.Running(a.gameObject)) Engine.Message(script, "OnTriggerEnter2D", b);
                foreach (var script in Engine.Running(b.gameObject)) Engine.Message(script, "OnTriggerEnter2D", a);
            }
        }
    }
}
