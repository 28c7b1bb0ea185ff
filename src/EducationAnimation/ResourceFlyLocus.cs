/*
 * Plays a one-shot skeleton effect that is stretched and turned to span two points. Each Update
 * call moves obj to the effect's "locus1" bone, so obj follows the effect's path.
 * SkeletonLocusTool must run first, with root and obj already set, and it returns the run time.
 * The caller keeps calling Update while isRun is true; after that the effect is disposed and obj
 * is released.
 */
using UnityEngine;
using Spine.Unity;
using FairyGUI;
using Spine;

namespace EducationAnimation
{
    public class ResourceFlyLocus
    {
        public GObject obj;
        public GRoot root;

        private SkeletonAnimation _flyLocus;

        public bool isRun;
        private float _delay;

        public ResourceFlyLocus()
        {
        }

        public float SkeletonLocusTool(string fileName, string animationName, Vector2 startPos, Vector2 endPos, float initdistance)
        {
            _flyLocus = SkeletonAnimation_Init.getSkeletonAnimationGGraph(fileName, 1f, null);
            Vector2 direction = endPos - startPos;
            // Vector2.Angle is unsigned, from 0 to 180, so the sign of x picks which way to turn.
            // For example, a rightward direction gives an angle of 90 and adds 90 degrees.
            float angle = Vector2.Angle(direction, Vector2.up);
            root.AddChild(_flyLocus.graph);
            if (direction.x > 0f)
            {
                _flyLocus.graph.rotation += 180f - angle;
            }
            else
            {
                _flyLocus.graph.rotation -= 180f - angle;
            }
            float distance = Vector2.Distance(startPos, endPos);
            // The scale is uniform and assumes the artwork spans initdistance. For example, points
            // 400 apart with initdistance 200 give scale 2.
            _flyLocus.graph.SetScale(distance / initdistance, distance / initdistance);
            _flyLocus.graph.xy = startPos;
            TrackEntry trackEntry = _flyLocus.setAnimationForTrack(0, animationName, false, 0f);
            _delay = trackEntry.Animation.Duration + Time.deltaTime * 2f;
            isRun = true;
            return _delay;
        }

        public void Update(UnityEngine.Object n = null)
        {
            if (_delay >= 0f)
            {
                obj.xy = _flyLocus.getBonePosition(_flyLocus.graph, "locus1");
                _delay -= Time.deltaTime;
            }
            else
            {
                this.AnimationEnd();
            }
        }

        private void AnimationEnd()
        {
            isRun = false;
            _flyLocus.graph.Dispose();
            _flyLocus = null;

            obj = null;
        }
    }
}
