/*
 * Shows one mail with a reward list and lets the player claim or delete it. Clicks only send
 * requests through the email data handler. The results come back as notifications registered in
 * OnInit: a delete notice closes the window, a reward notice plays the dollar fly animation, and a
 * check notice reloads the mail from the cache by id. A true rewardStatus means the reward is
 * still unclaimed. A false one selects the "delete" page and hides the list.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using EmailUI;
using GameLib.NotificationCenter;
using DG.Tweening;
using UnityEngine;

public class EmailDailyRewardsWindow : PopupWindow<EmailDailyRewardsNode>
{
    private BaseUISource _uiSource;
    private EducationUI.ResourceNode _resourceNode;
    private List<ObjectKeyCount> _rewardList;
    /// <summary>
    /// Replaced from the handler's cache whenever a check notification arrives, so it can become a
    /// different object than the one passed in.
    /// </summary>
    private EmailData _emailData;

    public EmailDailyRewardsWindow(EmailData emailData)
        : base()
    {
        _uiSource = new BaseUISource(splitPackage:true, names: new string[] { "EmailUI"});
        AddUISource(_uiSource);
        PackageName = "EmailUI";
        ResourceName = "EmailDailyRewardsNode";
        _emailData = emailData;
    }

    public override void Dispose()
    {
        _uiSource.RemovePackage();
        // Stops the delay sequence from GetMailRewardResults, which has this window as its target,
        // so its callback cannot run after disposal.
        DOTween.Kill(this);
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();

        //开始时判断未领奖励和已领奖励的状态
        if (_emailData != null && !_emailData.rewardStatus)
        {
            _mainNode.status.selectedPage = "delete";
        }

        _mainNode.grabButton.onClick.Add(GrabButtonEvent);
        _mainNode.deleteButton.onClick.Add(DeleteButtonEvent);

        //获取领取奖励的时候的动画
        ResourceData resourceData = DataHandler<ResourceDataHandler>.Instance.GetCacheData(ResourceType.Dollar);//获取美金公共图标数据

        // The dollar icon node takes the pivot and position of the dollar counter on the education
        // status bar. It stays hidden until a claim succeeds.
        _resourceNode = EducationUI.ResourceNode.CreateInstance();
        AddChild(_resourceNode);
        _resourceNode.resourceIcon.url = resourceData.Url;

        _resourceNode.ResourceData = resourceData;
        _resourceNode.SetPivot(EducationUI.EducationNode.educationNode.statusNode.dollar.pivotX, EducationUI.EducationNode.educationNode.statusNode.dollar.pivotY, EducationUI.EducationNode.educationNode.statusNode.dollar._pivotAsAnchor);
        _resourceNode.xy = EducationUI.EducationNode.dollarPos;

        _resourceNode.visible = false;

        //将是否显示奖励列表的信息，写入游戏，就不用在开头，结尾重复判断一次是否显示该奖励列表了
        _mainNode.rewardList.visible = _emailData.rewardStatus;

        // The renderer must be set before numItems below, because setting the count renders each
        // row through it.
        _mainNode.rewardList.itemRenderer = RenderListItem;

        _mainNode.title.text = _emailData.title;
        _mainNode.content.text = _emailData.content;

        _mainNode.rewardList.numItems = _emailData.rewardList.Count;

        NotificationCenter.Default.Register(EmailDataHandler.DelNotification, this, (msg) =>
        {
            CloseBtnEvent();
        });

        NotificationCenter.Default.Register(EmailDataHandler.GetMailRewardNotification, this, (msg) =>
        {
            GetMailRewardResults();
        });

        NotificationCenter.Default.Register(EmailDataHandler.CheckMailNotification, this, (msg) =>
        {
            _emailData = DataHandler<EmailDataHandler>.Instance.GetEmailData(_emailData.mailId);
        });

        // Reports a new mail as read and clears its new flag in the cache.
        if (_emailData.isNew)
        {
            DataHandler<EmailDataHandler>.Instance.WebCheckMail(_emailData.mailId.ToString());
            DataHandler<EmailDataHandler>.Instance.UpdateNewStatus(_emailData.mailId);
        }
    }

    private void GrabButtonEvent()
    {
        // Turned off so the claim request goes out only once. Nothing in this window turns it back
        // on.
        _mainNode.grabButton.touchable = false;
        DataHandler<EmailDataHandler>.Instance.WebGetMailReward(_emailData.mailId.ToString());
    }

    private void GetMailRewardResults()
    {
        _mainNode.status.selectedPage = "delete";
        _resourceNode.visible = true;
        _emailData.rewardStatus = false;

        string resourceDollarUrl = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(ResourceType.dollar).Url;
        // The animation starts at the list's centre, converted into this window's coordinates, and
        // ends at the status bar dollar position. A 400 by 120 list starts at local (200, 60).
        Vector2 startPos = new Vector2(_mainNode.rewardList.actualWidth / 2, _mainNode.rewardList.actualHeight / 2);
        Vector2 start = _mainNode.rewardList.TransformPoint(startPos, this);
        Vector2 end = EducationUI.EducationNode.dollarPos;
        _mainNode.rewardAnimationNode.visible = true;

        float time = _mainNode.rewardAnimationNode.TradeRewardAnimation(this, start, end, resourceDollarUrl, 10);

        // The sequence only waits out the duration returned by the animation, then hides the
        // animation and icon nodes.
        Sequence seq = DOTween.Sequence();
        seq.SetTarget(this);
        seq.AppendInterval(time);
        seq.OnComplete(HideRewardAnimationNode);
    }

    private void DeleteButtonEvent()
    {
        DataHandler<EmailDataHandler>.Instance.WebDelMail(_emailData.mailId.ToString());
    }

    private void HideRewardAnimationNode()
    {
        _mainNode.rewardAnimationNode.visible = false;
        _resourceNode.visible = false;
    }

    private void RenderListItem(int index, GObject obj)
    {
        EmailReward1 rewarditem = obj as EmailReward1;
        ObjectKeyCount reward = _emailData.rewardList[index];
        ObjectData data = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(reward.key);
        // Prefers the object's display art and falls back to its plain icon when none is set.
        if (data.ShowUrl != null)
        {
            rewarditem.icon.url = data.ShowUrl;
        }
        else
        {
            rewarditem.icon.url = data.Url;
        }
        // A count of 5 shows as "X5".
        rewarditem.rewardNumber.text = String.Format("X{0}", reward.count);
    }
}
