// Stand-in for the Unity engine (not Unity itself): the host's side. It loads a scene, runs frames
// and calls the scripts' messages by name as Unity does; the host says when colliders meet, since
// there is no physics geometry and no renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Collider trigger, Collider other)> inside = new List<(Collider, Collider)>();
        static bool loading;
        static int frame;
        static double time, realtime;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string name;
            public bool done;
            int yieldFrame;
            double scaledUntil, realUntil;

            public void Advance()
            {
                if (!body.MoveNext())
                {
                    done = true;
                    return;
                }
                yieldFrame = frame;
                scaledUntil = realUntil = 0;
                // Null, 0 and any other value wait one frame; the epsilon absorbs float steps.
                if (body.Current is WaitForSeconds wait)
                {
                    if (wait.realtime) realUntil = realtime + wait.seconds - 1e-6;
                    else scaledUntil = time + wait.seconds - 1e-6;
                }
            }

            public void Resume()
            {
                if (!owner || !owner.gameObject.activeInHierarchy) done = true;
                if (!done && frame > yieldFrame && time >= scaledUntil && realtime >= realUntil) Advance();
            }
        }

        // Starts as a fresh program would: what an earlier start made is destroyed, clock, input, time
        // scale and cursor start over; scene creates the objects, then the active ones get Awake.
        public static void Boot(Action scene)
        {
            objects.ToList().ForEach(Object.Destroy);
            routines.Clear();
            inside.Clear();
            Input.Reset();
            Time.timeScale = 1;
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            loading = true;
            scene();
            loading = false;
            Awaken();
        }

        // One frame: input, bodies moved by velocity, trigger stays, Start, Update, then coroutines.
        public static void Frame()
        {
            frame++;
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            time += Time.deltaTime;
            realtime += Time.fixedDeltaTime;
            Input.NextFrame();
            foreach (Rigidbody body in Resources.FindObjectsOfTypeAll<Rigidbody>().Where(b => !b.isKinematic))
                body.transform.position += body.velocity * Time.deltaTime;
            inside.RemoveAll(pair => !pair.trigger || !pair.other);
            foreach (var pair in inside.ToList().Where(p => p.trigger.enabled && p.other.enabled))
                Send(pair.trigger.gameObject, "OnTriggerStay", pair.other);
            var running = Resources.FindObjectsOfTypeAll<MonoBehaviour>().Where(b => b.enabled && b.gameObject.activeInHierarchy).ToList();
            foreach (MonoBehaviour behaviour in running.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in running.Where(b => b && b.enabled && b.gameObject.activeInHierarchy))
                Call(behaviour, "Update");
            foreach (Routine routine in routines.ToList().Where(r => !r.done)) routine.Resume();
            routines.RemoveAll(r => r.done);
        }

        public static void Enter(Collider trigger, Collider other)
        {
            inside.Add((trigger, other));
            Send(trigger.gameObject, "OnTriggerEnter", other);
        }

        public static void Exit(Collider trigger, Collider other)
        {
            inside.Remove((trigger, other));
            Send(trigger.gameObject, "OnTriggerExit", other);
        }

        public static void Collide(GameObject body, GameObject other, Vector3 relativeVelocity) =>
            Send(body, "OnCollisionEnter", new Collision(other, relativeVelocity));

        internal static void Awaken()
        {
            if (loading) return;
            foreach (Component component in objects.ToList().Where(o => o.activeInHierarchy).SelectMany(o => o.components.ToList()).Where(c => !c.awoken))
            {
                component.awoken = true;
                Call(component, "Awake");
            }
        }

        static void Send(GameObject target, string message, object argument)
        {
            foreach (Component component in target.components.ToList()) Call(component, message, argument);
        }

        // Calls a message, private or not, when the component's class has one.
        internal static object Call(Component component, string method, params object[] arguments)
        {
            MethodInfo found = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return found?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, found.GetParameters().Length == 0 ? null : arguments, null);
        }
    }
}
