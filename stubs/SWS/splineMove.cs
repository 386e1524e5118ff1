// Stand-in for Simple Waypoint System's movers (the asset cannot be had here): it takes its
// object along a list of world points at a speed; its tween plays while it moves.
using DG.Tweening;
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Vector3[] waypoints;
        public float speed = 2;
        public bool onStart = true;
        public Tween tween;
        int next;

        void Start()
        {
            if (onStart) StartMove();
        }

        public void StartMove()
        {
            next = 0;
            tween = new Tween { playing = true };
        }

        public void Stop()
        {
            if (tween != null) tween.playing = false;
        }

        void Update()
        {
            if (tween == null || !tween.playing) return;
            if (waypoints == null || next >= waypoints.Length)
            {
                tween.playing = false;
                return;
            }
            Vector3 toPoint = waypoints[next] - transform.position;
            float step = speed * Time.deltaTime;
            if (toPoint.magnitude > step)
            {
                transform.position = transform.position + toPoint * (step / toPoint.magnitude);
                return;
            }
            transform.position = waypoints[next++];
            tween.playing = next < waypoints.Length;
        }
    }

    // Its path is a bezier in the asset; here it goes through the points as splineMove does.
    public class bezierMove : splineMove { }
}
