/*
 * Outer EmailUI component whose first child, an EmailThankWindowNode, is exposed as emailNode.
 */
namespace EmailUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class EmailThanksNode : GComponent
    {
        public EmailThankWindowNode emailNode;
        public const string URL = "ui://4okvlew2i2se1b";

        public static EmailThanksNode CreateInstance()
        {
            return (EmailThanksNode) UIPackage.CreateObject("EmailUI", "EmailThanksNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Child 0 must itself be built as EmailThankWindowNode, so that class's extension has
            // to be registered too.
            this.emailNode = (EmailThankWindowNode) base.GetChildAt(0);
        }
    }
}
