/*
 * Shows a thank-you mail whose body lists names from the mail's extra data under "nameList", one
 * row per name. Delete sends a request through the email data handler, and the window closes when
 * the delete notification returns. The close button closes it directly. A check notification
 * reloads the mail from the cache by id, and opening a mail flagged new reports it as read.
 */
using System.Collections.Generic;
using FairyGUI;
using EmailUI;
using GameLib.NotificationCenter;

public class EmailThankWindow : PopupWindow<EmailThanksNode>
{
    private BaseUISource _uiSource;
    private EducationUI.ResourceNode _resourceNode;
    private EmailData _emailData;

    /// <summary>
    /// Replaced in OnInit by the list read from the mail's extra data. Rows index straight into it.
    /// </summary>
    private List<object> nameList = new List<object>();

    public EmailThankWindow(EmailData emailData)
        : base()
    {
        _uiSource = new BaseUISource(splitPackage: true, names: new string[] { "EmailUI" });
        AddUISource(_uiSource);
        PackageName = "EmailUI";
        ResourceName = "EmailThanksNode";
        _emailData = emailData;
    }

    public override void Dispose()
    {
        _uiSource.RemovePackage();
        _mainNode.emailNode.deleteButton.onClick.Remove(DeleteButtonEvent);
        _mainNode.emailNode.closeButton.onClick.Remove(CloseBtnEvent);
        NotificationCenter.Default.RemoveRegister(this);

        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();

        _mainNode.emailNode.title.text = _emailData.title;
        _mainNode.emailNode.label1.text = _emailData.content;

        nameList = DictionaryConvert.listValue(_emailData.extraData, "nameList", null);

        // The renderer is set before numItems, because setting the count draws each row through
        // it.
        _mainNode.emailNode.list.itemRenderer = RenderListItem;
        _mainNode.emailNode.list.numItems = nameList.Count;

        _mainNode.emailNode.deleteButton.onClick.Add(DeleteButtonEvent);
        _mainNode.emailNode.closeButton.onClick.Add(CloseBtnEvent);

        NotificationCenter.Default.Register(EmailDataHandler.DelNotification, this, (msg) =>
        {
            CloseBtnEvent();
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

    private void DeleteButtonEvent()
    {
        DataHandler<EmailDataHandler>.Instance.WebDelMail(_emailData.mailId.ToString());
    }

    private void RenderListItem(int index, GObject obj)
    {
        NameNode rewarditem = obj as NameNode;
        // Each entry is converted to a string, with null as the fallback.
        rewarditem.nameText.text = ObjectConvert.toString(nameList[index], null);
    }
}
