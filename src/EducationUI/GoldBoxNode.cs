/*
 * Shows a gold tramcar whose Spine clip follows how full gold storage is, plus a floating label
 * showing the gold added per interval. Setting LineData, or receiving a matching product-line or
 * storage notification, calls Reload. Reload stops running effects, picks a clip by comparing the
 * cached gold count with the storage limit, and starts a repeating timer. Each tick re-checks the
 * count and replays the label tween while below the limit. Once full, it plays the fill clip for
 * one tick and then switches to the looping held clip and removes the timer. Assigning
 * goldBoxNodeAnimeStatus is what plays a clip.
 */
using FairyGUI;
using FairyGUI.Utils;
using DG.Tweening;

namespace EducationUI
{
	public class GoldBoxNode : GComponent
	{
		public GGraph spine;
		public GTextField countLabel;
		public const string URL = "ui://i5c3g3lsmjoc2x";

        Spine.Unity.SkeletonAnimation _carSa;
        StorageData _storageData;
        ResourceData _resourceData;
        /// <summary>
        /// Seconds between timer ticks. Also multiplies the per-second amount shown on the label.
        /// </summary>
        public const int interval = 4;
        ProductLineData _lineData;
        /// <summary>
        /// Set after the one-shot full clip has played, so the next tick at or above the limit
        /// moves on to full_hold.
        /// </summary>
        bool isShowFull = false;

        public ProductLineData LineData
        {
            get
            {
                return _lineData;
            }
            set
            {
                _lineData = value;
                // Reload relies on Awake having run, because it reads the resource and storage
                // objects fetched there.
                Reload();
            }
        }

        public GoldBoxNodeAnimeStatus _goldBoxNodeAnimeStatus;
        public GoldBoxNodeAnimeStatus goldBoxNodeAnimeStatus
        {
            get
            {
                return _goldBoxNodeAnimeStatus;
            }
            set
            {
                _goldBoxNodeAnimeStatus = value;
                // Each listed status plays its clip on track 0. A status with no case here leaves
                // the current clip playing.
                switch (goldBoxNodeAnimeStatus)
                {
                    case GoldBoxNodeAnimeStatus.Full:
                        PlayGoldFullAction();
                        break;

                    case GoldBoxNodeAnimeStatus.Hold1:
                        PlayGoldHold1Action();
                        break;

                    case GoldBoxNodeAnimeStatus.Hold2:
                        PlayGoldHold2Action();
                        break;

                    case GoldBoxNodeAnimeStatus.Full_Hold:
                        PlayGoldFullHoldAction();
                        break;

                    case GoldBoxNodeAnimeStatus.Start:
                        PlayGoldStartAction();
                        break;
                }
            }
        }

        public static GoldBoxNode CreateInstance()
        {
            return (GoldBoxNode)UIPackage.CreateObject("EducationUI", "GoldBoxNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            spine = (GGraph)this.GetChildAt(0);
            countLabel = (GTextField)this.GetChildAt(1);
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
            // Fetched once. Every Reload and tick then reads Count and Limit from these same
            // objects.
            _resourceData = DataHandler<ResourceDataHandler>.Instance.GetCacheData(ResourceType.Gold);
            _storageData = DataHandler<StorageDataHandler>.Instance.GetStorageData("resource");

            _carSa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph("Tramcar", 2.0f, spine);
            GameLib.NotificationCenter.NotificationCenter.Default.Register("ProductLineDataReload", this,
                (GameLib.NotificationCenter.NotificationMessage msg) =>
                {
                    var data = msg.UserInfo as ProductLineData;
                    // Ignores the message until a line is assigned, and ignores it for any line
                    // other than this node's.
                    if (_lineData == null || data == null)
                    {
                        return;
                    }

                    if (_lineData.Id == data.Id)
                    {
                        Reload();
                    }
                });
            GameLib.NotificationCenter.NotificationCenter.Default.Register(StorageNotification.DataReload, this,
                (GameLib.NotificationCenter.NotificationMessage msg) =>
                {
                    this.Reload();
                });
        }

        void OnDestroy()
        {
            StopAnimation();
            // The timer is removed as well, so no tick runs after disposal.
            Timers.inst.Remove(this.UpdateAnimation);
            GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister(this);
        }

        public void Reload()
        {
            // Stopping effects and removing the timer first means repeated reloads never leave two
            // timers running.
            StopAnimation();
            Timers.inst.Remove(this.UpdateAnimation);
            if (_lineData == null)
            {
                return;
            }
            int count = _resourceData.Count;
            int limit = _storageData.Limit;
            // Below the limit: fewer than 10 gives start, 10 to 19 gives hold1, and 20 or more
            // gives hold2. For example, count 15 with limit 50 plays hold1 and starts the timer.
            if (count < limit)
            {
                if (count < 10)
                {
                    goldBoxNodeAnimeStatus = GoldBoxNodeAnimeStatus.Start;
                }
                else if (count >= 10 && count < 20)
                {
                    goldBoxNodeAnimeStatus = GoldBoxNodeAnimeStatus.Hold1;
                }
                else
                {
                    goldBoxNodeAnimeStatus = GoldBoxNodeAnimeStatus.Hold2;
                }
                // A repeat count of 0 keeps the timer running until it is removed.
                Timers.inst.Add(interval, 0, this.UpdateAnimation);
                isShowFull = false;
            }
            else
            {
                // At or above the limit no timer starts, so the held clip plays directly without
                // the one-shot full clip.
                goldBoxNodeAnimeStatus = GoldBoxNodeAnimeStatus.Full_Hold;
            }
            // Integer division happens before the multiply. ObjectCount 30 and Time 10 give 3,
            // times 4 is +12. ObjectCount 5 and Time 10 give 0. A Time of zero throws a division
            // error.
            int addCount = _lineData.ObjectCount / _lineData.Time * interval;
            countLabel.text = string.Format("+{0}", addCount);
        }

        void UpdateAnimation(object param)
        {
            int count = _resourceData.Count;
            int limit = _storageData.Limit;
            if (count < limit)
            {
                // Below the limit again, so the next fill plays the one-shot clip once more.
                isShowFull = false;
                if (count < 10)
                {
                    goldBoxNodeAnimeStatus = GoldBoxNodeAnimeStatus.Start;
                }
                else if (count >= 10 && count < 20)
                {
                    goldBoxNodeAnimeStatus = GoldBoxNodeAnimeStatus.Hold1;
                }
                else
                {
                    goldBoxNodeAnimeStatus = GoldBoxNodeAnimeStatus.Hold2;
                }
                // The label tween replays only on ticks that are below the limit.
                PlayNormalAnimation();
            }
            else
            {
                // The first tick at the limit plays full once. The next tick switches to full_hold
                // and removes the timer, so the full clip shows for one interval.
                if (!isShowFull)
                {
                    goldBoxNodeAnimeStatus = GoldBoxNodeAnimeStatus.Full;
                    isShowFull = true;
                }
                else
                {
                    goldBoxNodeAnimeStatus = GoldBoxNodeAnimeStatus.Full_Hold;
                    Timers.inst.Remove(this.UpdateAnimation);
                }
            }
        }

        void PlayGoldFullAction()
        {
            // Every clip below passes false as the third argument except full_hold, which passes
            // true.
            _carSa.setAnimationForTrack(0, "full", false);
        }

        void PlayGoldFullHoldAction()
        {
            _carSa.setAnimationForTrack(0, "full_hold", true);
        }

        void PlayGoldHold1Action()
        {
            _carSa.setAnimationForTrack(0, "hold1", false);
        }

        void PlayGoldHold2Action()
        {
            _carSa.setAnimationForTrack(0, "hold2", false);
        }

        void PlayGoldStartAction()
        {
            _carSa.setAnimationForTrack(0, "start", false);
        }

        void PlayNormalAnimation()
        {
            // Resets the label to fully visible at y 85 before each run, so every tween starts
            // from the same place.
            countLabel.alpha = 1;
            countLabel.y = 85;

            // Over 2 seconds the label rises 60 to y 25 while fading out. The sequence is tagged
            // with this node as its target.
            DOTween.Sequence().Append(countLabel.TweenMoveY(countLabel.y - 60, 2f).SetEase(Ease.OutQuad))
                .Join(countLabel.TweenFade(0f, 2f).SetEase(Ease.OutQuad))
                .SetTarget(this);
        }

        void StopAnimation()
        {
            // Hides the label, which stays hidden until PlayNormalAnimation restores its alpha.
            countLabel.alpha = 0;
            FairyGUIAction.stopAllActions(this, false);
        }
    }
}
