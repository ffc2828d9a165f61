// Stand-in for the Unity engine (headless): the 2D physics step behind Physics2D. Once per frame
// (after FixedUpdate) it moves bodies by velocity with drag, finds overlapping collider pairs,
// pushes dynamic bodies out of solid colliders and sends OnTrigger*2D / OnCollision*2D.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class PhysicsWorld
    {
        internal static readonly bool[,] Ignore = new bool[32, 32];
        internal static readonly List<Collider2D> Colliders = new List<Collider2D>();
        internal static readonly List<Rigidbody2D> Bodies = new List<Rigidbody2D>();
        private const float ContactSkin = 0.01f;

        private sealed class Pair
        {
            public Collider2D A, B;
            public bool Trigger;
        }

        private static Dictionary<long, Pair> _contacts = new Dictionary<long, Pair>();

        internal static void Reset()
        {
            Array.Clear(Ignore, 0, Ignore.Length);
            Colliders.Clear();
            Bodies.Clear();
            _contacts.Clear();
            Physics2D.queriesHitTriggers = true;
        }

        internal static void Compact()
        {
            Colliders.RemoveAll(c => c._destroyed);
            Bodies.RemoveAll(b => b._destroyed);
        }

        private static bool Live(Collider2D c)
        {
            return !c._destroyed && c.enabled && c.gameObject.activeInHierarchy;
        }

        internal static List<Collider2D> LiveColliders()
        {
            List<Collider2D> list = new List<Collider2D>();
            foreach (Collider2D c in Colliders) if (Live(c)) list.Add(c);
            return list;
        }

        // ---------------- step ----------------
        internal static void Step(float dt)
        {
            foreach (Rigidbody2D rb in Bodies.ToArray())
            {
                if (rb._destroyed || !rb.gameObject.activeInHierarchy) continue;
                // Only drag changes a Dynamic body's velocity here. No gravity is added, where
                // Unity speeds Dynamic bodies up by the project's gravity times gravityScale.
                if (rb.bodyType == RigidbodyType2D.Dynamic) rb.velocity = rb.velocity * (1f / (1f + rb.drag * dt));
                Vector2 v = rb.velocity;
                if (v.x != 0f || v.y != 0f)
                {
                    Transform t = rb.transform;
                    Vector3 p = t.position;
                    t.position = new Vector3(p.x + v.x * dt, p.y + v.y * dt, p.z);
                }
            }

            List<Collider2D> live = LiveColliders();
            Dictionary<Collider2D, Rigidbody2D> bodyOf = new Dictionary<Collider2D, Rigidbody2D>();
            foreach (Collider2D c in live) bodyOf[c] = c.attachedRigidbody;

            // broad phase: sweep along x over the colliders' boxes (with a margin for the contact skin)
            int count = live.Count;
            float[] minX = new float[count], maxX = new float[count], minY = new float[count], maxY = new float[count];
            Collider2D[] sorted = live.ToArray();
            for (int i = 0; i < count; i++)
            {
                Vector2 c = sorted[i].WorldCenter, h = sorted[i].HalfExtents;
                minX[i] = c.x - h.x; maxX[i] = c.x + h.x; minY[i] = c.y - h.y; maxY[i] = c.y + h.y;
            }
            int[] order = new int[count];
            for (int i = 0; i < count; i++) order[i] = i;
            Array.Sort(order, (x, y) => minX[x].CompareTo(minX[y]) != 0 ? minX[x].CompareTo(minX[y]) : x.CompareTo(y));
            const float margin = 0.5f;

            Dictionary<long, Pair> now = new Dictionary<long, Pair>();
            for (int oi = 0; oi < count; oi++)
            {
                int i = order[oi];
                for (int oj = oi + 1; oj < count; oj++)
                {
                    int j = order[oj];
                    if (minX[j] > maxX[i] + margin) break;
                    if (minY[j] > maxY[i] + margin || minY[i] > maxY[j] + margin) continue;
                    Collider2D a = sorted[Math.Min(i, j)], b = sorted[Math.Max(i, j)];
                    Rigidbody2D ba = bodyOf[a], bb = bodyOf[b];
                    if (ba != null && ReferenceEquals(ba, bb)) continue;
                    if (ReferenceEquals(a.gameObject, b.gameObject) && ba == null) continue;
                    if (Ignore[a.gameObject.layer & 31, b.gameObject.layer & 31]) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    bool da = ba != null && ba.bodyType == RigidbodyType2D.Dynamic;
                    bool db = bb != null && bb.bodyType == RigidbodyType2D.Dynamic;
                    if (trigger) { if (ba == null && bb == null) continue; }
                    else if (!da && !db) continue;

                    if (!Test(a, b, out Vector2 n, out float depth)) continue;
                    if (trigger ? depth <= 0f : depth <= -ContactSkin) continue;
                    long key = Key(a, b);
                    now[key] = new Pair { A = a, B = b, Trigger = trigger };
                    if (!trigger && depth > 0f) Resolve(a, ba, da, b, bb, db, n, depth);
                }
            }

            Dictionary<long, Pair> before = _contacts;
            _contacts = now;
            foreach (KeyValuePair<long, Pair> kv in before)
            {
                if (now.TryGetValue(kv.Key, out Pair p) && p.Trigger == kv.Value.Trigger) continue;
                SendPair(kv.Value, "Exit");
            }
            foreach (KeyValuePair<long, Pair> kv in now)
            {
                bool had = before.TryGetValue(kv.Key, out Pair p) && p.Trigger == kv.Value.Trigger;
                SendPair(kv.Value, had ? "Stay" : "Enter");
            }
        }

        private static long Key(Collider2D a, Collider2D b)
        {
            long x = a.GetInstanceID(), y = b.GetInstanceID();
            if (x > y) { long t = x; x = y; y = t; }
            return (x << 32) ^ (y & 0xffffffffL);
        }

        /// <summary>
        /// Solid contacts are settled by moving positions apart and cancelling the velocity that
        /// points into the surface. There is no friction, bounciness or impulse, unlike Unity's
        /// solver. Two dynamic bodies of mass 1 and 3 with depth 0.4 move 0.3 and 0.1.
        /// </summary>
        private static void Resolve(Collider2D a, Rigidbody2D ba, bool da, Collider2D b, Rigidbody2D bb, bool db, Vector2 n, float depth)
        {
            float shareA = da && db ? bb.mass / (ba.mass + bb.mass) : (da ? 1f : 0f);
            float shareB = da && db ? 1f - shareA : (db ? 1f : 0f);
            if (da)
            {
                Move(ba, n * (depth * shareA));
                float vn = Vector2.Dot(ba.velocity, n);
                if (vn < 0f) ba.velocity = ba.velocity - n * vn;
            }
            if (db)
            {
                Move(bb, -n * (depth * shareB));
                float vn = Vector2.Dot(bb.velocity, -n);
                if (vn < 0f) bb.velocity = bb.velocity + n * vn;
            }
        }

        private static void Move(Rigidbody2D rb, Vector2 d)
        {
            Transform t = rb.transform;
            Vector3 p = t.position;
            t.position = new Vector3(p.x + d.x, p.y + d.y, p.z);
        }

        private static void SendPair(Pair p, string phase)
        {
            if (p.Trigger)
            {
                Send(p.A, "OnTrigger" + phase + "2D", p.B);
                Send(p.B, "OnTrigger" + phase + "2D", p.A);
            }
            else
            {
                Vector2 n = Vector2.zero;
                bool exit = phase == "Exit";
                if (!exit && Test(p.A, p.B, out Vector2 nn, out float _)) n = nn;
                Send(p.A, "OnCollision" + phase + "2D", MakeCollision(p.B, n, exit));
                Send(p.B, "OnCollision" + phase + "2D", MakeCollision(p.A, -n, exit));
            }
        }

        private static Collision2D MakeCollision(Collider2D other, Vector2 normal, bool exit)
        {
            Collision2D c = new Collision2D { _collider = other };
            if (!exit)
                c._contacts = new[] { new ContactPoint2D { _normal = normal } };
            return c;
        }

        private static void Send(Collider2D self, string message, object arg)
        {
            if (self._destroyed || self.gameObject == null || !self.gameObject.activeInHierarchy) return;
            GameObject go = self.gameObject;
            Engine.SendMessageToObject(go, message, arg);
            Rigidbody2D rb = self.attachedRigidbody;
            if (rb != null && !ReferenceEquals(rb.gameObject, go) && rb.gameObject.activeInHierarchy)
                Engine.SendMessageToObject(rb.gameObject, message, arg);
        }

        // ---------------- geometry ----------------
        // Overlap of a and b; n points from b towards a (the way a must move to get out), depth > 0 when overlapping.
        internal static bool Test(Collider2D a, Collider2D b, out Vector2 n, out float depth)
        {
            Vector2 ca = a.WorldCenter, cb = b.WorldCenter;
            if (a.IsCircle && b.IsCircle)
            {
                Vector2 d = ca - cb;
                float dist = d.magnitude;
                depth = a.WorldRadius + b.WorldRadius - dist;
                n = dist > 1e-6f ? d / dist : Vector2.up;
                return true;
            }
            if (!a.IsCircle && !b.IsCircle) return BoxBox(ca, a.HalfExtents, cb, b.HalfExtents, out n, out depth);
            if (a.IsCircle) return CircleBox(ca, a.WorldRadius, cb, b.HalfExtents, out n, out depth);
            bool r = CircleBox(cb, b.WorldRadius, ca, a.HalfExtents, out n, out depth);
            n = -n;
            return r;
        }

        private static bool BoxBox(Vector2 ca, Vector2 ha, Vector2 cb, Vector2 hb, out Vector2 n, out float depth)
        {
            float dx = ca.x - cb.x, dy = ca.y - cb.y;
            float px = ha.x + hb.x - Math.Abs(dx);
            float py = ha.y + hb.y - Math.Abs(dy);
            if (px < py) { n = new Vector2(dx < 0 ? -1f : 1f, 0f); depth = px; }
            else { n = new Vector2(0f, dy < 0 ? -1f : 1f); depth = py; }
            if (px < 0f || py < 0f) depth = Math.Min(px, py);
            return true;
        }

        // circle (c, r) against box (bc, h); n from box to circle.
        private static bool CircleBox(Vector2 c, float r, Vector2 bc, Vector2 h, out Vector2 n, out float depth)
        {
            Vector2 min = bc - h, max = bc + h;
            bool inside = c.x > min.x && c.x < max.x && c.y > min.y && c.y < max.y;
            if (!inside)
            {
                Vector2 q = new Vector2(Mathf.Clamp(c.x, min.x, max.x), Mathf.Clamp(c.y, min.y, max.y));
                Vector2 d = c - q;
                float dist = d.magnitude;
                depth = r - dist;
                n = dist > 1e-6f ? d / dist : Vector2.up;
                return true;
            }
            float dx = c.x - bc.x, dy = c.y - bc.y;
            float px = h.x + r - Math.Abs(dx), py = h.y + r - Math.Abs(dy);
            if (px < py) { n = new Vector2(dx < 0 ? -1f : 1f, 0f); depth = px; }
            else { n = new Vector2(0f, dy < 0 ? -1f : 1f); depth = py; }
            return true;
        }

        internal static bool CircleTouches(Collider2D c, Vector2 p, float r)
        {
            if (c.IsCircle) return (c.WorldCenter - p).magnitude <= c.WorldRadius + r;
            Vector2 bc = c.WorldCenter, h = c.HalfExtents;
            Vector2 q = new Vector2(Mathf.Clamp(p.x, bc.x - h.x, bc.x + h.x), Mathf.Clamp(p.y, bc.y - h.y, bc.y + h.y));
            return (p - q).magnitude <= r;
        }

        private static bool Queryable(Collider2D c, int layerMask)
        {
            if ((layerMask & (1 << (c.gameObject.layer & 31))) == 0) return false;
            if (c.isTrigger && !Physics2D.queriesHitTriggers) return false;
            return true;
        }

        internal static List<Collider2D> Overlap(int layerMask, Func<Collider2D, bool> touches)
        {
            List<Collider2D> result = new List<Collider2D>();
            foreach (Collider2D c in LiveColliders())
                if (Queryable(c, layerMask) && touches(c)) result.Add(c);
            return result;
        }

        internal static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D best = default(RaycastHit2D);
            Vector2 dir = direction.normalized;
            if (dir == Vector2.zero) return best;
            if (distance < 0f) distance = float.PositiveInfinity;
            float bestT = float.PositiveInfinity;
            foreach (Collider2D c in LiveColliders())
            {
                if (!Queryable(c, layerMask)) continue;
                if (!RayHit(c, origin, dir, out float t)) continue;
                if (t > distance || t >= bestT) continue;
                bestT = t;
                best._collider = c;
                best._point = origin + dir * t;
            }
            return best;
        }

        private static bool RayHit(Collider2D c, Vector2 o, Vector2 d, out float t)
        {
            t = 0f;
            if (c.IsCircle)
            {
                Vector2 cc = c.WorldCenter;
                float r = c.WorldRadius;
                Vector2 m = o - cc;
                float cq = Vector2.Dot(m, m) - r * r;
                if (cq <= 0f) return true;
                float bq = Vector2.Dot(m, d);
                if (bq > 0f) return false;
                float disc = bq * bq - cq;
                if (disc < 0f) return false;
                t = -bq - (float)Math.Sqrt(disc);
                if (t < 0f) t = 0f;
                return true;
            }
            Vector2 bc = c.WorldCenter, h = c.HalfExtents;
            Vector2 min = bc - h, max = bc + h;
            if (o.x >= min.x && o.x <= max.x && o.y >= min.y && o.y <= max.y) return true;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            for (int axis = 0; axis < 2; axis++)
            {
                float oa = axis == 0 ? o.x : o.y, da = axis == 0 ? d.x : d.y;
                float lo = axis == 0 ? min.x : min.y, hi = axis == 0 ? max.x : max.y;
                if (Math.Abs(da) < 1e-9f)
                {
                    if (oa < lo || oa > hi) return false;
                    continue;
                }
                float t1 = (lo - oa) / da, t2 = (hi - oa) / da;
                if (t1 > t2) { float tt = t1; t1 = t2; t2 = tt; }
                if (t1 > tmin) tmin = t1;
                if (t2 < tmax) tmax = t2;
                if (tmin > tmax) return false;
            }
            if (tmax < 0f) return false;
            t = Math.Max(0f, tmin);
            return true;
        }
    }
}
