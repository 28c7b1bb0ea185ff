/*
 * Moves an object along a Spine-animated curve between two points by rotating and scaling a locus
 * skeleton so it spans them. Reload orients and scales this node from the start and end points,
 * starts the named clip and returns its length. Each Update then copies the locus bone's world
 * position onto the object until that time has passed. Stop clears the object and the timing so
 * the node can be used again.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EducationUI
{
    public class ObjectLocusNode : GComponent
    {
        /// <summary>
        /// The path length the unscaled locus clip covers. The node is scaled by the real distance
        /// divided by this value.
        /// </summary>
        const float distance = 1800;

        public ObjectNode obj;

        public bool isDone;

        Spine.Unity.SkeletonAnimation _locusSa;
        float _delay;
        float _currentDelay;
        Spine.Bone _locusBone;

        public GGraph graph;
        public const string URL = "ui://i5c3g3lsslkdadig6";

        public static ObjectLocusNode CreateInstance()
        {
            return (ObjectLocusNode)UIPackage.CreateObject("EducationUI", "ObjectLocusNode");
        }

        public float delay
        {
            get
            {
                return _delay;
            }
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            graph = (GGraph)this.GetChildAt(0);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            Awake();
        }

        public override void Dispose()
        {
            OnDestroy();
            base.Dispose();
        }

        void Awake()
        {
            _locusSa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph("locus1", 1.0f, graph);
            // Update follows this bone, so the skeleton must contain a bone with this name.
            _locusBone = _locusSa.Skeleton.FindBone("locus1");
        }

        void OnDestroy()
        {
            graph.SetNativeObject(null);
            graph = null;
        }

        public float Reload(Vector2 startPos, Vector2 endPos, string animationName)
        {
            _currentDelay = 0;
            isDone = false;
            Vector2 _moveDistance = endPos - startPos;

            // The angle to straight up has no sign (0 to 180), so the sign of x picks the side. A
            // target straight below gives angle 180 and rotation 0. One straight to the right
            // gives angle 90 and rotation 90.
            var angle = Vector2.Angle(_moveDistance, Vector2.up);
            if (_moveDistance.x > 0)
            {
                this.rotation = 180 - angle;
            }
            else
            {
                this.rotation = -(180 - angle);
            }

            var dis = Vector2.Distance(startPos, endPos);
            // Example: points 900 apart give a scale of 0.5 on both axes.
            float _scaleRate = dis / distance;

            this.SetScale(_scaleRate, _scaleRate);
            this.xy = startPos;

            _delay = _locusSa.setAnimation(animationName, false, 0);
            // Update waits for this extended time, so it keeps copying the bone position for about
            // two frames past the clip's length.
            _delay += Time.deltaTime * 2;
            return _delay;
        }

        public void Update(float dt)
        {
            if (isDone)
            {
                return;
            }
            // obj must be set before the first Update. The bone position is converted from
            // skeleton space to world space, then into the space given by obj.
            Vector3 pos = new Vector3(_locusBone.WorldX, _locusBone.WorldY);
            pos = GameObjectConvert.convertToWorldSpace(_locusSa, pos);
            pos = FairyGUIConvert.convertToNodeSpace(obj, pos);
            obj.xy = pos;

            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                isDone = true;
            }
        }

        public void Stop()
        {
            // Only resets state. The node stays in its parent and goes to no pool here.
            _currentDelay = 0;
            obj = null;
            isDone = false;
        }
    }
}
