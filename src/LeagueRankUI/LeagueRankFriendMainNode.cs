/*
 * Shows the player's friend ranking after a season and, when the player passed at least one
 * friend, plays a climb animation over it. Awake reads the exceeded counts, picks the page and
 * title text, and fills two lists from the same final data: a plain list, and an animation list
 * padded with blank rows around the player's row. ReloadList sizes both lists and sets each one's
 * starting scroll. PlayExceededAnimationPrepare expects that populated animation list, and its
 * sequence ends in ExceededAnimationEnd, which switches back to the plain list.
 */
using FairyGUI;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace LeagueRankUI
{
    public partial class LeagueRankFriendMainNode : GComponent
    {
        /// <summary>
        /// Floating copy of the player's row, added to this component by
        /// PlayExceededAnimationPrepare; it moves while the real row stays hidden.
        /// </summary>
        private LeagueRankAnimationCellNode _animationCellNode;
        private List<LeagueRankUserData> _list;
        /// <summary>
        /// Padded rows for mainNode.animationList; this list stays empty when there is no
        /// animation, so that list gets zero items.
        /// </summary>
        private List<LeagueRankUserData> _animationList;
        public int ExceededCount = 0;
        public int BeExceededCount = 0;
        public bool HadAnimation = false;
        /// <summary>
        /// Padding count set by Awake: 1 plus enough rows to bring the other players up to three.
        /// It stays 0 when no animation list is built. ReloadList reads it to pick the starting
        /// scroll.
        /// </summary>
        public int _fillCount = 0;

        public FriendMainNode mainNode;

        private void InitList ()
        {
            mainNode.list.itemRenderer = ListItemRenderer;
            mainNode.animationList.itemRenderer = AnimationListItemRenderer;
        }

        private void ReloadList ()
        {
            mainNode.list.numItems = _list.Count;
            mainNode.animationList.numItems = _animationList.Count;
            if (_list.Count > 0)
            {
                mainNode.list.ScrollToView(_list.Count - 1);
            }
            if (_animationList.Count > 0)
            {
                // With trailing blanks, the view moves down by exactly one row plus the gap, so
                // the leading blank is out of sight. For example, one other player gives the rows
                // blank, other, player, blank, blank, and the view opens on the other player.
                if (_fillCount > 1)
                {
                    LeagueRankFriendCellNode firstCellNode = mainNode.animationList.GetChildAt(0) as LeagueRankFriendCellNode;
                    mainNode.animationList.scrollPane.SetPosY(firstCellNode.actualHeight + mainNode.animationList.lineGap, false, true);
                }
                else
                {
                    // With no trailing blanks the player's own row is last, so scrolling to the
                    // last index shows it.
                    mainNode.animationList.ScrollToView(_animationList.Count - 1);
                }
            }
        }

        private void ListItemRenderer (int index, GObject obj)
        {
            LeagueRankUserData data = _list[index];
            LeagueRankFriendCellNode node = obj as LeagueRankFriendCellNode;
            node.RankUserData = data;
        }

        private void AnimationListItemRenderer (int index, GObject obj)
        {
            LeagueRankUserData data = _animationList[index];
            LeagueRankFriendCellNode node = obj as LeagueRankFriendCellNode;
            node.RankUserData = data;
        }

        /// <summary>
        /// Compares each current child's userId with the signed-in user and returns the first
        /// match, or null if none matches. Every child is cast to LeagueRankFriendCellNode.
        /// </summary>
        private LeagueRankFriendCellNode GetMySelfCellNode (GList list)
        {
            GObject[] cellList = list.GetChildren();
            for (int i = 0; i < cellList.Length; i++)
            {
                LeagueRankFriendCellNode cellNode = (LeagueRankFriendCellNode)cellList[i];
                if (cellNode.RankUserData.PlayerData.userId == DataHandler<UserDataHandler>.Instance.GameUserData.userId)
                {
                    return cellNode;
                }
            }
            return null;
        }

        /// <summary>
        /// Turns input off, puts the floating copy over the player's cell, hides that cell, and
        /// builds one DOTween sequence. The sequence turns input back on in ExceededAnimationEnd.
        /// </summary>
        public void PlayExceededAnimationPrepare ()
        {
            touchable = false;
            GList list = mainNode.animationList;
            _animationCellNode = LeagueRankAnimationCellNode.CreateInstance();
            AddChild(_animationCellNode);
            LeagueRankFriendCellNode myCellNode = GetMySelfCellNode(list);
            _animationCellNode.cellNode.RankUserData = myCellNode.RankUserData;
            // Both points are taken in this component's space, where the copy is added, so the
            // copy lands exactly over the real row.
            Vector2 startPos = myCellNode.TransformPoint(Vector2.zero, this);
            Vector2 listPos = list.TransformPoint(Vector2.zero, this);
            _animationCellNode.xy = startPos;
            myCellNode.visible = false;

            Sequence allTween = DOTween.Sequence();
            allTween.AppendInterval(0.16666667f);
            Sequence moveTween = DOTween.Sequence();
            // After a 0.167 s pause, the copy dips 84 px while growing to 1.03 scale over 0.333 s.
            // It then rises to the list's top edge in another 0.333 s. UI1 plays during the move
            // and UI2 starts on arrival.
            moveTween.AppendCallback(() =>
            {
                _animationCellNode.PlayUI1();
            }).Append(FairyGUIAction.setCurveEase(_animationCellNode.TweenMoveY(startPos.y + 84, 0.33333334f), 0.23f, 0, 0.19f, 1f))
            .Join(_animationCellNode.TweenScale(new Vector2(1.03f, 1.03f), 0.33333334f).SetEase(Ease.InOutSine))
            .Append((_animationCellNode.TweenMoveY(listPos.y, 0.33333334f).SetEase(Ease.InOutSine)))
            .AppendCallback(() =>
            {
                _animationCellNode.StopPlayUI1();
                _animationCellNode.PlayUI2();
            });
            allTween.Append(moveTween);
            // A climb past more than five friends stretches the scroll from 0.5 s to 0.833 s.
            float scrToZeroDuration = 0.5f;
            if (ExceededCount > 5)
            {
                scrToZeroDuration = 0.8333333f;
            }

            // Joined, so it starts together with moveTween: it waits 0.333 s, then scrolls the
            // animation list to the top. The next step waits for the longer branch, which is 0.667
            // s of movement against 0.833 s or 1.167 s of scrolling.
            Sequence scrollTween = DOTween.Sequence();
            scrollTween.AppendInterval(0.33333334f)
            .Append(FairyGUIAction.setCurveEase(DOTween.To(() =>
            {
                return list.scrollPane.posY;
            }, (x) =>
            {
                list.scrollPane.posY = x;
            }, 0f, scrToZeroDuration), 0.23f, 0, 0.75f, 1f));
            allTween.Join(scrollTween);

            // Once both branches are done, UI2 gives way to UI3 and the copy shrinks back to 1.0
            // in 0.167 s.
            allTween.AppendCallback(() =>
            {
                _animationCellNode.StopPlayUI2();
                _animationCellNode.PlayUI3();
            }).Append((_animationCellNode.TweenScale(new Vector2(1f, 1f), 0.16666667f).SetEase(Ease.Linear)));
            // UI4 and the title drop start together. The 0.6 s hold lets them play before the end
            // step.
            allTween.AppendCallback(() =>
            {
                _animationCellNode.PlayUI4();
                this.PlayTitleLabelAnimation();
            }).AppendInterval(0.6f)
            .OnComplete(() =>
            {
                ExceededAnimationEnd();
            })
            .SetTarget(this);
        }

        /// <summary>
        /// Places the title at titleTempNode1 and shows it. Over 0.833 s it lifts to 86 px above
        /// titleTempNode while scaling to 1.6. It then drops onto titleTempNode at 0.9 scale in 0.1
        /// s, and bounces to 1.05 and back to 1.0 over 0.067 s each.
        /// </summary>
        private void PlayTitleLabelAnimation ()
        {
            LeagueRankFriendTitleNode titleNode = mainNode.titleNode;
            titleNode.xy = mainNode.titleTempNode1.xy;
            titleNode.scale = new Vector2(1, 1);
            titleNode.visible = true;
            Sequence titleTween = DOTween.Sequence();
            titleTween.Append(FairyGUIAction.setCurveEase(titleNode.TweenMoveY(mainNode.titleTempNode.y - 86, 0.8333333f), 0f, 0.65f, 0.15f, 1f))
            .Join(FairyGUIAction.setCurveEase(titleNode.TweenScale(new Vector2(1.6f, 1.6f), 0.8333333f), 0f, 0.65f, 0.15f, 1f))
            .Append(FairyGUIAction.setCurveEase(titleNode.TweenMoveY(mainNode.titleTempNode.y, 0.1f), 0.92f, 0, 1, 0.8f))
            .Join(FairyGUIAction.setCurveEase(titleNode.TweenScale(new Vector2(0.9f, 0.9f), 0.1f), 0.92f, 0, 1, 0.8f))
            .Append(FairyGUIAction.setCurveEase(titleNode.TweenScale(new Vector2(1.05f, 1.05f), 0.06666667f), 0.23f, 0, 0.75f, 1f))
            .Append(FairyGUIAction.setCurveEase(titleNode.TweenScale(new Vector2(1f, 1f), 0.06666667f), 0.23f, 0, 0.75f, 1f))
                    .SetTarget(this);
        }

        private void ExceededAnimationEnd ()
        {
            touchable = true;
            _animationCellNode.cellNode.visible = false;
            _animationCellNode.touchable = false;
            mainNode.animationList.visible = false;
            mainNode.animationList.touchable = false;
            mainNode.list.visible = true;
            mainNode.list.ScrollToView(0);
        }

        /// <summary>
        /// Awake runs after the base build because it reads mainNode, which ConstructFromXML binds.
        /// </summary>
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();

            Awake();
        }

        public override void Dispose ()
        {
            OnDestroy();

            base.Dispose();
        }

        private void Awake ()
        {
            InitList();

            ExceededCount = DataHandler<LeagueRankDataHandler>.Instance.GetExceededCount();
            BeExceededCount = DataHandler<LeagueRankDataHandler>.Instance.GetBeExceededCount();

            // Any positive ExceededCount selects the exceed page and hides the title until the
            // animation drops it in. Otherwise the be-exceeded text shows at once with
            // BeExceededCount, even when that count is zero.
            if (ExceededCount > 0)
            {
                HadAnimation = true;
                mainNode.status.selectedPage = "exceed";
                mainNode.titleNode.tipsLabel.text = string.Format(Common.LocalizedStringForKey("EXCEEDED {0} FRIENDS LAST SEASON!", true), ExceededCount);
                mainNode.titleNode.visible = false;
            }
            else
            {
                HadAnimation = false;
                mainNode.status.selectedPage = "beExceeded";
                mainNode.titleNode.tipsLabel.text = string.Format(Common.LocalizedStringForKey("{0} FRIENDS EXCEEDED YOU IN THE LAST SEASON!", true), BeExceededCount);
                mainNode.titleNode.visible = true;
            }

            _list = DataHandler<LeagueRankDataHandler>.Instance.GetFinalDataList();
            if (HadAnimation)
            {
                // Rows are split by userId, so the player's rows always follow all other players.
                // Example: two others give _fillCount 2 and the rows blank, other, other, player,
                // blank; four others give _fillCount 1 and no trailing blank.
                List<LeagueRankUserData> otherList = _list.FindAll(x => x.PlayerData.userId != DataHandler<UserDataHandler>.Instance.GameUserData.userId);
                List<LeagueRankUserData> selfList = _list.FindAll(x => x.PlayerData.userId == DataHandler<UserDataHandler>.Instance.GameUserData.userId);
                List<LeagueRankUserData> paddedList = new List<LeagueRankUserData>();
                _fillCount = 1;
                if (otherList.Count < 3)
                {
                    _fillCount += 3 - otherList.Count;
                }
                for (int i = 1; i <= 1; i++)
                {
                    paddedList.Add(new LeagueRankUserData());
                }
                paddedList.AddRange(otherList);
                paddedList.AddRange(selfList);
                if (_fillCount - 1 > 0)
                {
                    for (int i = 1; i <= _fillCount - 1; i++)
                    {
                        paddedList.Add(new LeagueRankUserData());
                    }
                }
                _animationList = paddedList;
                mainNode.list.visible = false;
                mainNode.animationList.visible = true;
            }
            else
            {
                _animationList = new List<LeagueRankUserData>();
                mainNode.list.visible = true;
                mainNode.animationList.visible = false;
            }
            ReloadList();
        }

        private void OnDestroy ()
        {
        }

        public static LeagueRankFriendMainNode CreateInstance ()
        {
            return (LeagueRankFriendMainNode)UIPackage.CreateObject("LeagueRankUI", "LeagueRankFriendMainNode");
        }

        public const string URL = "ui://m27vcfavtqm0nr";

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            mainNode = (FriendMainNode)this.GetChildAt(0);
        }
    }
}
