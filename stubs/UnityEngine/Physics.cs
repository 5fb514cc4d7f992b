// Stands in for Unity's physics: box colliders, and bodies moved by their velocity alone.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            (this.x, this.y, this.z) = (x, y, z);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public enum ForceMode
    {
        Force,
        VelocityChange
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        internal HashSet<Collider> touching = new();
        public Vector3 position => transform.position;

        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force)
        {
            Vector3 force = new Vector3(x, y, z);
            velocity += mode == ForceMode.Force ? force * Time.deltaTime : force;
        }

        internal void MoveAndSendCollisions()
        {
            // There is no gravity or drag: unlike a Unity body, this one moves only by its
            // velocity.
            transform.position += velocity * Time.deltaTime;
            Collider box = gameObject.components.OfType<Collider>().First();
            foreach (Collider other in FindObjectsOfType<Collider>())
            {
                if (other == box || !box.Overlaps(other))
                {
                    touching.Remove(other);
                }
                else if (touching.Add(other))
                {
                    SendEnterMessages(box, other);
                }
            }
        }

        void SendEnterMessages(Collider box, Collider other)
        {
            if (box.isTrigger || other.isTrigger)
            {
                gameObject.SendMessage("OnTriggerEnter", other);
                other.gameObject.SendMessage("OnTriggerEnter", box);
                return;
            }
            // Any solid contact zeroes all velocity here, unlike Unity's collision response.
            velocity = new Vector3();
            gameObject.SendMessage("OnCollisionEnter", new Collision { collider = other });
            other.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = box });
        }
    }

    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;

        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            // Boxes stay aligned to the axes and ignore rotation, unlike Unity's box colliders,
            // which turn with their transform; touching faces count as overlap.
            return Math.Abs(a.x - b.x) <= (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) <= (size.y + other.size.y) / 2 && Math.Abs(a.z - b.z) <= (size.z + other.size.z) / 2;
        }
    }

    public class Collision
    {
        public Collider collider;
    }
}
