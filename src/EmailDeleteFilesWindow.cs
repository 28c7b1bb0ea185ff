/*
 * Shows a mail with claim and delete buttons. Its single reward amount comes from the common beta
 * reward config, not from the mail. Clicks send requests through the email data handler, and the
 * handler's notifications drive the rest: delete closes the window, a reward result plays the
 * dollar fly animation, and a check reloads the mail by id. Dispose removes the click handlers,
 * asks the notification center to drop this window's registrations and kills its tweens.
 */
using System;
using System.Collections.Generic;
using EmailUI;
using GameLib.NotificationCenter;
using DG.Tweening;
using UnityEngine;

public class EmailDeleteFilesWindow : PopupWindow<EmailDeleteFilesRewardNode>
{
    private BaseUISource _uiSource;
    private EducationUI.ResourceNode _resourceNode;
    /// <summary>
    /// Swapped for the cached copy by id each time a check notification arrives.
    /// </summary>
    private EmailData _emailData;

    public EmailDeleteFilesWindow(EmailData emailData)
        : base()
    {
        _uiSource = new BaseUISource(splitPackage: true, names: new string[] { "EmailUI" });
        AddUISource(_uiSource);
        PackageName = "EmailUI";
        ResourceName = "EmailDeleteFilesRewardNode";
        _emailData = emailData;

        NotificationCenter.Default.Register(EmailDataHandler.DelNotification, this, (msg) =>
        {
            CloseBtnEvent();
        });

        NotificationCenter.Default.Register(EmailDataHandler.CheckMailNotification, this, (msg) =>
        {
            _emailData = DataHandler<EmailDataHandler>.Instance.GetEmailData(_emailData.mailId);
        });

        // A mail still flagged new is reported as read, and its new flag is cleared in the cache.
        if (_emailData.isNew)
        {
            DataHandler<EmailDataHandler>.Instance.WebCheckMail(_emailData.mailId.ToString());
            DataHandler<EmailDataHandler>.Instance.UpdateNewStatus(_emailData.mailId);
        }
    }

    public override void Dispose()
    {
        _uiSource.RemovePackage();
        // These removals go through _mainNode, so Dispose expects OnInit to have built the node
        // first.
        _mainNode.grabButton.onClick.Remove(GrabButtonEvent);
        _mainNode.deleteButton.onClick.Remove(DeleteButtonEvent);
        NotificationCenter.Default.RemoveRegister(this);
        DOTween.Kill(this);

        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();

        // A false rewardStatus means the reward is already claimed, so the "delete" page is shown
        // from the start.
        if (_emailData != null && !_emailData.rewardStatus)
        {
            _mainNode.status.selectedPage = "delete";
        }

        _mainNode.title.text = _emailData.title;
        _mainNode.content.text = _emailData.content;

        _mainNode.grabButton.onClick.Add(GrabButtonEvent);
        _mainNode.deleteButton.onClick.Add(DeleteButtonEvent);

        //获取领取奖励的时候的动画
        ResourceData resourceData = DataHandler<ResourceDataHandler>.Instance.GetCacheData(ResourceType.Dollar);//获取美金公共图标数据

        _resourceNode = EducationUI.ResourceNode.CreateInstance();
        AddChild(_resourceNode);
        _resourceNode.resourceIcon.url = resourceData.Url;

        _resourceNode.ResourceData = resourceData;
        _resourceNode.SetPivot(EducationUI.EducationNode.educationNode.statusNode.dollar.pivotX, EducationUI.EducationNode.educationNode.statusNode.dollar.pivotY, EducationUI.EducationNode.educationNode.statusNode.dollar._pivotAsAnchor);
        _resourceNode.xy = EducationUI.EducationNode.dollarPos;

        _resourceNode.visible = false;

        //显示奖励内容，直接调用config来显示奖励信息
        List<object> betalist = ConfigHandler<RewardDataHandler>.Instance.GetRewardConfig(ConfigHandler<CommonDataHandler>.Instance.betaReward);
        // Reads "count" from the first entry of the beta reward config list, or 0 if it is absent.
        // A first entry with count 50 shows "X50".
        int betanum = DictionaryConvert.intValue(ListConvert.dictionaryValue(betalist,0),"count", 0);
        _mainNode.reward.rewardNumber.text = String.Format("X{0}",betanum);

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

        if (_emailData.isNew)
        {
            DataHandler<EmailDataHandler>.Instance.WebCheckMail(_emailData.mailId.ToString());
            DataHandler<EmailDataHandler>.Instance.UpdateNewStatus(_emailData.mailId);
        }
    }

    private void GrabButtonEvent()
    {
        // Turned off so the claim request is sent only once.
        _mainNode.grabButton.touchable = false;
        DataHandler<EmailDataHandler>.Instance.WebGetMailReward(_emailData.mailId.ToString());
    }

    private void GetMailRewardResults()
    {
        _mainNode.status.selectedPage = "delete";
        _resourceNode.visible = true;

        string resourceDollarUrl = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(ResourceType.dollar).Url;
        // The animation starts at the reward cell's centre in this window's coordinates. A 160 by
        // 80 cell starts at local (80, 40).
        Vector2 startPos = new Vector2(_mainNode.reward.actualWidth / 2, _mainNode.reward.actualHeight / 2);
        Vector2 start = _mainNode.reward.TransformPoint(startPos, this);
        Vector2 end = EducationUI.EducationNode.dollarPos;
        _mainNode.rewardAnimationNode.visible = true;

        float time = _mainNode.rewardAnimationNode.TradeRewardAnimation(this, start, end, resourceDollarUrl, 10);

        // The target is this window, so DOTween.Kill in Dispose stops the wait before its callback
        // hides the nodes.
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
}
