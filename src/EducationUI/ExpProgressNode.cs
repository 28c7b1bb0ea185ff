/*
 * Shows an experience bar whose level-up plays two Spine effects. Awake builds both effects inside
 * the graph placeholders and finds a bone in the star skeleton. PlayLevelUpAnimation starts both
 * tracks and the level-up sound, and lowers music to 0.7 until the sound's length has passed. Each
 * frame it copies that bone's scale onto the level label until the star animation's duration has
 * counted down. It returns that duration so the caller can wait for the effect.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using Spine;
using Spine.Unity;

namespace EducationUI
{
    public class ExpProgressNode:GComponent
    {
        private SkeletonAnimation _levelUpProgressAnimation;
        private SkeletonAnimation _levelUpStarAnimation;
        private Bone bone;
        /// <summary>
        /// Seconds left for the label to follow the bone, counted down each frame by BoneUpdate.
        /// </summary>
        private float _delay = 0;

        public GImage arrow;
        public GImage bg;
        public GProgressBar expProgress;
        public GTextField expCount;
        public GGraph progressEffectGraph;
        public GImage levelBg;
        public GGraph starEffectGraph;
        public GTextField levelLabel;
        public const string URL = "ui://i5c3g3lsnxpeadide";
        
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            Awake();
        }
        /// <summary>
        /// 特效加载
        /// </summary>
        private void Awake()
        {
            // Both effects load the same asset into the graphs that ConstructFromXML assigns, so
            // they must exist before this runs.
            _levelUpProgressAnimation = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_219", 2, progressEffectGraph);
            _levelUpStarAnimation = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_219", 2, starEffectGraph);

            // The scale of this bone is what BoneUpdate copies onto levelLabel.
            bone = _levelUpStarAnimation.skeleton.FindBone("15");
        }
        
        public override void Dispose()
        {
            OnDestroy();
            base.Dispose();
        }
        private void OnDestroy()
        {
            // Both callbacks touch the label or the music volume, so they are removed on disposal;
            // music still lowered for the level-up sound is restored first.
            FairyGUI.Timers.inst.Remove(BoneUpdate);
            if (FairyGUI.Timers.inst.Exists(ResetBgmVol))
                ResetBgmVol();
            FairyGUI.Timers.inst.Remove(ResetBgmVol);
        }

        /// <summary>
        /// 播放经验条动画
        /// </summary>
        public float PlayLevelUpAnimation()
        {
            Timers.inst.AddUpdate(BoneUpdate);
            GameSoundManager.playSFX(CommonDefine.LevelUpSFX);
            // The music restore below is scheduled for this length, so volume comes back when the
            // sound ends.
            float delay = SoundManager.getAudioLength(CommonDefine.LevelUpSFX, (int) CommonDefine.SoundTypeName.SFX);
            AudioController.SetCategoryVolume("Music", 0.7f);
            // A repeat count of 1 makes ResetBgmVol fire once.
            FairyGUI.Timers.inst.Add(delay, 1, ResetBgmVol);
            _levelUpProgressAnimation.setAnimationForTrack(0, "ui1", false);
            TrackEntry starTrack = _levelUpStarAnimation.setAnimationForTrack(0, "ui2", false);

            // Example: a 1.5 s star animation makes the label track the bone for about 1.5 s, and
            // the caller gets 1.5.
            _delay = starTrack.Animation.Duration;

            //返还延迟时间
            return _delay;
        }
        
        private void ResetBgmVol(object param = null)
        {
            AudioController.SetCategoryVolume("Music", 1f);
        }

        private void BoneUpdate(object param = null)
        {
            // Because the test is >=, a countdown that lands exactly on 0 still gets one more
            // scaled frame.
            if (_delay >= 0)
            { 
                levelLabel.SetScale(bone.ScaleX,bone.ScaleY);
                _delay -= Time.deltaTime;
            }
            else
            {
                // The callback removes itself once the countdown goes negative.
                Timers.inst.Remove(BoneUpdate);
            }
        }

        public static ExpProgressNode CreateInstance()
        {
            return (ExpProgressNode)UIPackage.CreateObject("EducationUI", "ExpProgressNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The indices follow the child order in the package layout, so reordering children
            // there breaks these casts.
            arrow = (GImage)GetChildAt(0);
            bg = (GImage)GetChildAt(1);
            expProgress = (GProgressBar)GetChildAt(2);
            expCount = (GTextField)GetChildAt(3);
            progressEffectGraph = (GGraph)GetChildAt(4);
            levelBg = (GImage)GetChildAt(5);
            starEffectGraph = (GGraph)GetChildAt(6);
            levelLabel = (GTextField)GetChildAt(7);
        }
    }
}
