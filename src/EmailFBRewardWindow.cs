/*
 * Shows the follow reward mail and lets the player claim or delete it. The mail is either passed
 * in or, with the parameterless constructor, found in the mail cache by type. Only the first entry
 * of the mail's reward list is shown, with its count. Claim and delete send requests through the
 * email data handler, and the handler's notifications then close the window, play the dollar fly
 * animation or reload the mail from the cache. Dispose drops this window's notification
 * registrations and kills its tweens.
 */
using System;
using System.Collections.Generic;
using EmailUI;
using GameLib.NotificationCenter;
using DG.Tweening;
using UnityEngine;

public class EmailFBRewardWindow : PopupWindow<EmailFBRewardNode>
{
    private BaseUISource _uiSource;
    private EducationUI.ResourceNode _resourceNode;
    /// <summary>
    /// Stays null after the parameterless constructor until OnInit looks it up in the cache.
    /// </summary>
    private EmailData _emailData;

    public EmailFBRewardWindow(EmailData emailData)
        : base()
    {
        // Both constructors share MyInit, so the package and resource names are set the same way
        // whether or not a mail is given.
        MyInit();
        _emailData = emailData;
    }

    public EmailFBRewardWindow()
        : base()
    {
        MyInit();
    }

    private void MyInit()
    {
        _uiSource = new BaseUISource(splitPackage: true, names: new string[] { "EmailUI" });
        AddUISource(_uiSource);
        PackageName = "EmailUI";
        ResourceName = "EmailFBRewardNode";
    }

    public override void Dispose()
    {
        _uiSource.RemovePackage();
        NotificationCenter.Default.RemoveRegister(this);
        DOTween.Kill(this);

        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();

        //开始时判断未领奖励和已领奖励的状态
        Dictionary<string,EmailData> emailDic = DataHandler<EmailDataHandler>.Instance.GetEmailDatas();
        // With no mail passed in, scans every cached mail; if several share the follow reward type,
        // the last one found is used.
        if (_emailData == null)
        {
            foreach(EmailData edata in emailDic.Values)
            {
                // The enum value is converted to an int, with 0 as the fallback, to match the
                // stored mail type.
                if (edata.mailType == ObjectConvert.toInt(MailType.FacebookFansRewardMmail, 0))
                {
                    _emailData = edata;
                }
            }
        }

        // With no follow reward mail there is nothing to show, so the window closes at once.
        if (_emailData == null)
        {
            CloseBtnEvent();
            // Returning here skips all node wiring and notification registration.
            return;
        }

        if (_emailData != null && !_emailData.rewardStatus)
        {
            _mainNode.status.selectedPage = "delete";
        }

        int count = DictionaryConvert.intValue(_emailData.extraData, "count", 0);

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

        //目前只有一个奖励
        _mainNode.reward.visible = _emailData.rewardStatus;
        // Index 0 needs the reward list to hold at least one entry.
        ObjectKeyCount firstReward = _emailData.rewardList[0];
        ObjectData data = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(firstReward.key);

        // A count of 3 shows as "X3".
        _mainNode.reward.rewardNumber.text = String.Format("X{0}", firstReward.count);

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
        // Turned off so the claim request is sent only once. It is not turned back on here.
        _mainNode.grabButton.touchable = false;
        DataHandler<EmailDataHandler>.Instance.WebGetMailReward(_emailData.mailId.ToString());
    }

    private void GetMailRewardResults()
    {
        _mainNode.status.selectedPage = "delete";
        _resourceNode.visible = true;

        string resourceDollarUrl = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(ResourceType.dollar).Url;
        // The animation starts at the reward cell's centre, converted into this window's
        // coordinates, and ends at the status bar dollar position. A 160 by 80 cell starts at
        // local (80, 40).
        Vector2 startPos = new Vector2(_mainNode.reward.actualWidth / 2, _mainNode.reward.actualHeight / 2);
        Vector2 start = _mainNode.reward.TransformPoint(startPos, this);
        Vector2 end = EducationUI.EducationNode.dollarPos;
        _mainNode.rewardAnimationNode.visible = true;

        float time = _mainNode.rewardAnimationNode.TradeRewardAnimation(this, start, end, resourceDollarUrl, 10);

        // Tagged with this window, so DOTween.Kill in Dispose stops the wait before it hides the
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
}
