/*
 * Drives the league rank-up display, which is made of a rank icon, a level label and two Spine
 * effect layers, all bound by child index when the component is built from its package. Awake
 * hides the label and icon so that PlayLevelAnimation and PlayIconAnimation can fade them in, and
 * Reload picks the icon for the player's current cup count. PlayUI1 starts the lower effect, and
 * when it completes it chains into the looping ui2down and ui2up layers. PlayTouchAnimation later
 * plays ui3 on the lower skeleton, so PlayUI1 must have run first. Every tween is targeted at this
 * node.
 */
using FairyGUI;
using DG.Tweening;
using UnityEngine;
using Spine.Unity;
using Spine;

namespace BattlePrepareUI
{
    /// <summary>
    /// class : LeagueRankUpNode
    /// </summary>
    public class LeagueRankUpNode : GComponent
    {
        #region default

private SkeletonAnimation _ui1Sa;
private SkeletonAnimation _ui2Sa;
public bool PlayTouchIng;

        public GGraph effectSaDownGraph;
        public GTextField levelLabel;
        public GLabel iconNode;
        public GGraph effectSaUpGraph;
        public const string URL = "ui://0zlwsuklqwojj4i";

        public LeagueRankUpNode()
        {
        }

        /// <summary>
        /// Awake runs after the base has built the component, so the child fields it touches are
        /// already bound.
        /// </summary>
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            this.Awake();
        }

        /// <summary>
        /// Clears the skeleton references before the base tears the component down.
        /// </summary>
        public override void Dispose()
        {
            OnDestroy();
            base.Dispose();
        }
        #endregion

        void Awake(){
            levelLabel.alpha = 0;
            iconNode.alpha = 0;
        }

        /// <summary>
        /// Looks up the rank entry for the cup count and shows its resource as the icon; call it
        /// before the icon animation so the fade-in shows the right rank.
        /// </summary>
        public void Reload()
        {
            int cup = DataHandler<UserDataHandler>.Instance.GameUserData.cup;
            var rankData = DataHandler<LeagueRankDataHandler>.Instance.GetLeagueRankData (cup);
            this.iconNode.icon = rankData.ResourceUrl;
        }

        public void PlayLevelAnimation(){
            // The label pops in: scale 2 shrinks to 0.95 in 5/30 s, bounces to 1.05 in 1/30 s and
            // settles at 1 in another 1/30 s, 7/30 s in all. A separate sequence fades alpha from
            // 0 to 1 over the first 5/30 s.
            levelLabel.alpha = 0;
            levelLabel.scale = new Vector2 (2f, 2f);
            var ss = DOTween.Sequence ();
            ss.Append(levelLabel.TweenScale (new Vector2 (0.95f, 0.95f), 5f / 30f)
                .setCurveEase(0.77f,0f,1f,0.2f));
            ss.Append(levelLabel.TweenScale (new Vector2 (1.05f, 1.05f), 1f / 30f)
                .setCurveEase(0.23f,0f,75f,1f));
            ss.Append(levelLabel.TweenScale (new Vector2 (1f, 1f), 1f / 30f)
                .setCurveEase(0.23f,0f,75f,1f));
            // Targeting this node ties the sequence to it, so its tweens can be looked up or
            // killed by target.
            ss.SetTarget (this);
            var ss2 = DOTween.Sequence ();
            ss2.Append(levelLabel.TweenFade(1f, 5f / 30f)
                .setCurveEase(0.69f,0f,0.75f,1f));
            ss2.SetTarget (this);
        }

        public void PlayIconAnimation(){
            // The icon grows from 0.78 to 1.2 in 4/30 s and stays at 1.2 while it fades in over a
            // longer 11/30 s; PlayTouchAnimation starts from that same 1.2 scale.
            iconNode.alpha = 0;
            iconNode.scale = new Vector2 (0.78f, 0.78f);
            var ss = DOTween.Sequence ();
            ss.Append(iconNode.TweenScale (new Vector2 (1.2f, 1.2f), 4f / 30f)
                .setCurveEase(0.23f,0f,0.3f,1f));
            ss.SetTarget (this);
            var ss2 = DOTween.Sequence ();
            ss2.Append(iconNode.TweenFade (1f,11f / 30f)
                .setCurveEase(0f,0.65f,0.34f,1f));
            ss2.SetTarget (this);
        }

        public void PlayUI1(){
            // Builds the lower effect skeleton at scale 2 inside effectSaDownGraph and plays ui1
            // once; the Complete handler takes over when it ends.
            _ui1Sa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_224", 2f, this.effectSaDownGraph);
            SkeletonAnimation_Extension.setAnimationForTrack (_ui1Sa, 0, "ui1", false);
            _ui1Sa.state.Complete += (TrackEntry trackEntry) => {
                UI1Complete(trackEntry);
            };
            float scale = GlobalController.Instance.FullScreenSaScale;
            // For any full-screen scale other than 1, the graph is rescaled, centered and placed
            // at the bottom edge. With a root width of 1000 and an actual width of 800, x becomes
            // (1000 - 800) / 2 = 100.
            if(scale != 1){
                effectSaDownGraph.scale = new Vector2 (scale, scale);
                effectSaDownGraph.x = (GRoot.inst.width - effectSaDownGraph.actualWidth) / 2f;
                effectSaDownGraph.y = GRoot.inst.height;
            }
        }

        /// <summary>
        /// Complete fires for every finished loop, including the looping ui2down, so only the end
        /// of ui1 switches animations and starts the upper layer. The null check drops events that
        /// arrive after OnDestroy cleared the reference.
        /// </summary>
        void UI1Complete(TrackEntry trackEntry){
            if(_ui1Sa == null){
                return;
            }
            var aniName = trackEntry.Animation.Name;
            if(aniName == null){
                return;
            }
            if(aniName == "ui1"){
                _ui1Sa.setAnimationForTrack (0, "ui2down", true);
                this.PlayUI2 ();
            }
        }

        public void PlayUI2(){
            // The upper effect layer runs in effectSaUpGraph and loops ui2up on its own skeleton.
            _ui2Sa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_224", 2f, this.effectSaUpGraph);
            SkeletonAnimation_Extension.setAnimationForTrack (_ui2Sa, 0, "ui2up", true);
        }

        void OnDestroy(){
            _ui1Sa = null;
            _ui2Sa = null;
        }

        public void PlayTouchAnimation(TweenCallback callback = null){
            // Forces the fully shown state first, so the animation starts correctly even if the
            // entry animations were skipped or cut short.
            iconNode.scale = new Vector2 (1.2f,1.2f);
            iconNode.alpha = 1;
            levelLabel.alpha = 1;
            effectSaUpGraph.alpha = 1;
            float duration = 0f;
            var ss = DOTween.Sequence ();
            // The icon swells from 1.2 to 1.37 in 10/30 s, then shrinks to 1 in 4/30 s. Join runs
            // the fade-out alongside that shrink, so ss lasts 14/30 s.
            ss.Append(iconNode.TweenScale (new Vector2 (1.37f, 1.37f), 10f / 30f)
                .setCurveEase(0f, 0.59f, 0.23f, 1f)
            );
            ss.Append(iconNode.TweenScale (new Vector2 (1f, 1f), 4f / 30f)
                .setCurveEase(0.55f, 0.59f, 0.63f, 1f)
            );
            ss.Join(iconNode.TweenFade(0, 4f / 30f)
                .setCurveEase(0f, 0.59f, 0.23f, 1f)
            );
            ss.SetTarget (this);
            duration = ss.Duration (true);
            var ss2 = DOTween.Sequence ();
            // The label and the upper effect fade out together, linearly, over 10/30 s, which
            // falls inside the span of ss.
            ss2.Append(levelLabel.TweenFade(0,10f / 30f)
                .SetEase(Ease.Linear)
            );
            ss2.Join(effectSaUpGraph.TweenFade(0,10f / 30f)
                .SetEase(Ease.Linear)
            );
            ss2.SetTarget (this);
            // Plays ui3 on the lower skeleton and takes its length. The wait below lasts the
            // longer of that length and the icon sequence, so the callback fires only after both
            // are done.
            var ui3Duration = _ui1Sa.setAnimation ("ui3", false);
            duration = Mathf.Max(duration, ui3Duration);
            var ss3 = DOTween.Sequence ();
            ss3.AppendInterval (duration);
            ss3.SetTarget (this);
            if (null != callback) {
                ss3.OnComplete (callback);
            }
        }

        public static LeagueRankUpNode CreateInstance()
        {
            return (LeagueRankUpNode)UIPackage.CreateObject("BattlePrepareUI", "LeagueRankUpNode");
        }
        
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            this.effectSaDownGraph = (FairyGUI.GGraph)this.GetChildAt(0);
            this.levelLabel = (FairyGUI.GTextField)this.GetChildAt(1);
            this.iconNode = (FairyGUI.GLabel)this.GetChildAt(2);
            this.effectSaUpGraph = (FairyGUI.GGraph)this.GetChildAt(3);
        }
    }
}
