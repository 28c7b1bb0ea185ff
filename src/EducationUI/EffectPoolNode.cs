/*
 * Wraps a pooled, one-shot Spine effect that is drawn into a graph child, and tracks when its clip
 * has finished. Setting fileName builds the skeleton animation. Reload starts a clip and stores
 * its length. Update adds up frame time until that length is reached. Stop hands the node back to
 * its pool and detaches it from its parent.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
    public class EffectPoolNode : GComponent
    {
        public IObjectPool objectPool;

        public bool isDone;

        public float delay
        {
            get
            {
                return _delay;
            }
        }
        public string _fileName;
        public string fileName
        {
            set
            {
                _fileName = value;
                // Set this after construction, because it draws into graph, and before Reload,
                // which plays on the animation built here.
                _sa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph(_fileName, 2.0f, graph);
            }
        }
        Spine.Unity.SkeletonAnimation _sa;
        float _delay;
        float _currentDelay;

        public GGraph graph;
        public const string URL = "ui://i5c3g3lsslkdadig7";

        public static EffectPoolNode CreateInstance()
        {
            return (EffectPoolNode)UIPackage.CreateObject("EducationUI", "EffectPoolNode");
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
        }

        void OnDestroy()
        {
            // Clears the graph's native object before the reference is dropped.
            graph.SetNativeObject(null);
            graph = null;
        }

        public float Reload(string animationName)
        {
            isDone = false;
            // The length returned by setAnimation becomes the time Update waits for. _currentDelay
            // is reset only in Stop, not here.
            _delay = _sa.setAnimation(animationName, false, 0);
            return _delay;
        }

        public void Update(float dt)
        {
            if (isDone)
            {
                return;
            }
            _currentDelay += dt;
            // Example: with a delay of 1.5 and frames of 0.5, isDone turns true on the third call.
            if (_currentDelay >= _delay)
            {
                isDone = true;
            }
        }

        public void Stop()
        {
            // Requires objectPool to be set. It is cleared below, so the node must be given a pool
            // again before its next Stop.
            objectPool.ReturnToPool(this);

            _currentDelay = 0;
            objectPool = null;
            isDone = false;
            base.RemoveFromParent();
        }
    }
}
